/*
 * Wraps one city place master with live views of the building standing there and of any building
 * job on it, both taken from a SyncRepository. Create turns a sequence of masters into places, and
 * each constructor call binds a holder that tracks the building outline by place id and another
 * that tracks a JobBuilding for that place. The status properties read those holders: IsUpgrading
 * and IsDeleting split a present job by its deleting flag, and Movability combines the building's
 * type with job presence. A static table says which place ids receive a post-war effect and how
 * large it is.
 */
using GeneratedCommon.Reflection;
using System;
using System.Collections.Generic;
using System.Linq;

using WelneLio.Inventories;
using GeneratedCommon.Dependency;

namespace Belsavio.DataModels
{
    public class CityPlace
    {
        public enum PostWarEffectSize
        {
            Normal,
            Big
        }

        /// <summary>
        /// Only the ids listed get an effect: place 1 is Big, place 3 is Normal, and an unlisted
        /// place such as 2 gets none.
        /// </summary>
        static Dictionary<int, PostWarEffectSize> PostWarTargets = new Dictionary<int, PostWarEffectSize>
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

        public static IEnumerable<CityPlace> Create(IEnumerable<CityPlaceMaster> masters, SyncRepository repository)
        {
            // Select is deferred, so each enumeration of the result builds new CityPlace objects;
            // materialise it to keep stable instances.
            return masters.Select(m => new CityPlace(m, repository));
        }

        public CityPlace(CityPlaceMaster master, SyncRepository repository)
        {
            this.JobRepository = repository.JobRepository;
            this.BuildingOutline = InventoryItemHolder.GetItemHolder(repository.BuildingOutlines, master.Id);
            // The predicate admits only building jobs on this place, so the cast to JobBuilding in
            // the selector cannot fail for matched jobs.
            this.RelatedJob = InventoryItemHolder.GetItemHolder(repository.Jobs, j => IsRelated(j, master.Id), j => (JobBuilding)j);
            this.CityPlaceMaster = master;
            this.PostWarHolder = repository.JobRepository.PostWarHolder;
            // The post-war holder and capture-change stream come from the shared job repository,
            // so every place sees the same ones.
            this.HasCapturingJobChanged = repository.JobRepository.HasCapturingJobChanged;
        }

        static bool IsRelated(Job job, int placeId)
        {
            var jb = job as JobBuilding;
            if (jb == null)
            {
                return false;
            }
            return jb.PlaceId == placeId;
        }

        public int PlaceId
        {
            get { return CityPlaceMaster.Id; }
        }

        JobRepository JobRepository { get; }
        public InventoryItemHolder<BuildingOutline> BuildingOutline { get; }
        public InventoryItemHolder<JobBuilding> RelatedJob { get; }

        public CityPlaceMaster CityPlaceMaster { get; }

        public bool IsUpgrading
        {
            get
            { 
                var job = this.RelatedJob.Item;
                // IsDeleting is nullable, and != true treats an unset flag as not deleting, so
                // such a job counts as upgrading.
                return job != null && job.IsDeleting != true;
            }
        }

        public bool IsDeleting
        {
            get
            {
                var job = this.RelatedJob.Item;
                // Only an explicit true counts; a null flag does not.
                return job != null && job.IsDeleting == true;
            }
        }

        public InventoryItemHolder<JobPostwar> PostWarHolder { get; }
        public IObservable<bool> HasCapturingJobChanged { get; }

        public bool HasCapturingJob
        {
            // Asks the shared job repository, so the answer is the same for every place.
            get { return JobRepository.HasCapturingJob; }
        }

        /// <returns>対象ではない場合は<code>null</code></returns>
        public PostWarEffectSize? GetPostWarEffectSize()
        {
            PostWarEffectSize value;
            // For example PlaceId 28 yields Big, while an id missing from the table yields null.
            if (PostWarTargets.TryGetValue(PlaceId, out value))
            {
                return value;
            }
            return null;
        }

        public BuildingMovability Movability
        {
            get
            {
                var map = BuildingOutline?.Item;
                // The building type is checked first, so a fixed building reports Immovable even
                // while a job runs on it; an empty place skips this check.
                if (map != null && !map.BuildingMaster.Discriminator.CanMove())
                {
                    return BuildingMovability.Immovable;
                }
                // A movable building, or an empty place, with a job on it reports HasJob.
                if (RelatedJob.Item != null)
                {
                    return BuildingMovability.HasJob;
                }

                // Reached with no fixed building and no job, which includes a place with no
                // building at all.
                return BuildingMovability.Movable;
            }
        }
    }
}
