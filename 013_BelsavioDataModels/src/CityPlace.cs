/*
 * Wraps one city place master together with live holders for the building on that place and for
 * any building job there, both taken from the sync repository. Create makes one wrapper per
 * master, built lazily as the sequence is enumerated, so each enumeration makes new wrappers.
 * Upgrade and delete state come from the related job's IsDeleting flag. Movability combines the
 * building type with whether a job exists. A fixed table gives a post-war effect size for some
 * place ids.
 */
namespace Belsavio.DataModels
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reactive.Disposables;
    using System.Reactive.Linq;
    using System.Reactive.Subjects;
    using WelneLio.Inventories;

    public class CityPlace
    {
        public static IEnumerable<CityPlace> Create(IEnumerable<CityPlaceMaster> masters, SyncRepository repository)
        {
            return masters.Select(m => new CityPlace(m, repository));
        }

        public CityPlace(CityPlaceMaster master, SyncRepository repository)
        {
            this.JobRepository = repository.JobRepository;
            // Keyed by the master's id, which is also the place id that BuildingOutline uses as
            // its identity.
            this.BuildingOutline = InventoryItemHolder.GetItemHolder<BuildingOutline>(repository.BuildingOutlines, master.Id);
            // Jobs are filtered with IsRelated before the projection casts them, so the cast only
            // sees building jobs for this place.
            this.RelatedJob = InventoryItemHolder.GetItemHolder<Job, JobBuilding>(
                repository.Jobs,
                j => IsRelated(j, master.Id),
                j => (JobBuilding)j);
            this.CityPlaceMaster = master;
            this.PostWarHolder = repository.JobRepository.PostWarHolder;
            this.HasCapturingJobChanged = repository.JobRepository.HasCapturingJobChanged;
        }

        private static bool IsRelated(Job job, int placeId)
        {
            // Jobs that are not building jobs are never related to a place.
            var building = job as JobBuilding;
            if (building == null)
            {
                return false;
            }
            return building.PlaceId == placeId;
        }

        /// <summary>敷地ID</summary>
        public int PlaceId => this.CityPlaceMaster.Id;

        private JobRepository JobRepository { get; }

        /// <summary>建物</summary>
        public InventoryItemHolder<BuildingOutline> BuildingOutline { get; }

        /// <summary>建設中の場合、工事情報が入る。<see cref="RelatedJob.Item"/></summary>
        public InventoryItemHolder<JobBuilding> RelatedJob { get; }

        /// <summary>建物マスタ</summary>
        public CityPlaceMaster CityPlaceMaster { get; }

        /// <summary>
        /// A related job counts as upgrading unless its IsDeleting is true. With no job, both this
        /// and IsDeleting are false.
        /// </summary>
        public bool IsUpgrading => this.RelatedJob.Item is { IsDeleting: not true };

        public bool IsDeleting => this.RelatedJob.Item is { IsDeleting: true };

        public InventoryItemHolder<JobPostwar> PostWarHolder { get; }

        public IObservable<bool> HasCapturingJobChanged { get; }

        public bool HasCapturingJob => this.JobRepository.HasCapturingJob;

        public enum PostWarEffectSize
        {
            Normal,
            Big,
        }
        
        /// <summary>
        /// Only the listed place ids have an effect size. GetPostWarEffectSize returns null for
        /// every other id.
        /// </summary>
        private static Dictionary<int, PostWarEffectSize> PostWarTargets = new()
        {
            { 1, PostWarEffectSize.Big },
            { 3, PostWarEffectSize.Normal },
            { 6, PostWarEffectSize.Normal },
            { 8, PostWarEffectSize.Normal },
            { 9, PostWarEffectSize.Normal },
            { 11, PostWarEffectSize.Normal },
            { 15, PostWarEffectSize.Normal },
            { 16, PostWarEffectSize.Normal },
            { 18, PostWarEffectSize.Normal },
            { 21, PostWarEffectSize.Normal },
            { 22, PostWarEffectSize.Normal },
            { 24, PostWarEffectSize.Normal },
            { 27, PostWarEffectSize.Normal },
            { 28, PostWarEffectSize.Big },
            { 29, PostWarEffectSize.Normal },
            { 31, PostWarEffectSize.Normal },
            { 38, PostWarEffectSize.Normal },
            { 42, PostWarEffectSize.Normal },
            { 45, PostWarEffectSize.Normal },
            { 47, PostWarEffectSize.Normal },
        };

        public PostWarEffectSize? GetPostWarEffectSize()
        {
            if (PostWarTargets.TryGetValue(PlaceId, out var size)) return size;
            return null;
        }

        public BuildingMovability Movability
        {
            get
            {
                var original = this.BuildingOutline?.Item;
                // The building type is checked first, so an immovable building reports Immovable
                // even while a job runs. With no building on the place, only the job decides.
                if (original is not null && !this.BuildingOutline.Item.BuildingMaster.Discriminator.CanMove())
                {
                    return BuildingMovability.Immovable;
                }

                // Any related job, whether it is upgrading or deleting, blocks a move.
                if (this.RelatedJob.Item != null)
                {
                    return BuildingMovability.HasJob;
                }

                return BuildingMovability.Movable;
            }
        }
    }
}
