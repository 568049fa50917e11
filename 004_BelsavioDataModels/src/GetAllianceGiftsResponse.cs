/*
 * Carries an alliance gift collection with a badge sync difference as an index-addressed record,
 * registering index 0 as "collection" and 1 as "badges". Each SetRepository call stores its
 * repository and passes it on to Collection when it is set, while Badges is reached only through
 * the ISyncDifferenceResponse view, which reports it under the name "Badges".
 */
using System.Collections.Generic;
using GeneratedCommon.Reflection;
using GeneratedCommon.Dependency;

namespace Belsavio.DataModels
{
    public class GetAllianceGiftsResponse : GeneratedCommon.Reflection.IRecordAccessor
        , GeneratedCommon.IDependent<MasterRepository>
        , GeneratedCommon.IDependent<SyncRepository>
        , GeneratedCommon.Repository.ISyncDifferenceResponse
    {
        /// <summary>
        /// Both fields stay null until the matching SetRepository is called.
        /// </summary>
        protected MasterRepository _masters;
        protected SyncRepository _inventories;
        public AllianceGiftCollection Collection { get; set; }
        public SyncDifference<Badge> Badges { get; set; }
        public GetAllianceGiftsResponse() { }
        public GetAllianceGiftsResponse(AllianceGiftCollection collection , SyncDifference<Badge> badges)
        {
            // Each argument is DeepCloned only when non-null, so null leaves the property null.
            if (collection != null) this.Collection = collection.DeepClone();
            if (badges != null) this.Badges = badges.DeepClone();
        }
        /// <summary>
        /// Routing through the main constructor clones both members again; a null x throws
        /// NullReferenceException.
        /// </summary>
        public GetAllianceGiftsResponse(GetAllianceGiftsResponse x) : this((AllianceGiftCollection)x.Collection , x.Badges) { }
        static GetAllianceGiftsResponse()
        {
            GeneratedCommon.Reflection.TypeRepository.Register(typeof(GetAllianceGiftsResponse), new GeneratedCommon.Reflection.ComplexTypeInfo(typeof(GetAllianceGiftsResponse), new[] {
                new GeneratedCommon.Reflection.RecordFieldInfo(typeof(AllianceGiftCollection), "collection", 0),
                new GeneratedCommon.Reflection.RecordFieldInfo(typeof(SyncDifference<Badge>), "badges", 1),
            }, 1050091683, New));
        }
        static GetAllianceGiftsResponse New() => new GetAllianceGiftsResponse();
        object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Collection;
                case 1: return Badges;
                // An unknown index returns null, so callers cannot tell it from an unset field.
                default: return null;
            }
        }
        void GeneratedCommon.Reflection.IRecordAccessor.Set(int index , object value)
        {
            switch (index)
            {
                // A wrong-typed value throws InvalidCastException; unknown indexes are ignored.
                case 0: Collection = (AllianceGiftCollection)value; break;
                case 1: Badges = (SyncDifference<Badge>)value; break;
            }
        }
        void GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            this._masters = repository;
            // Only the Collection set at call time receives the repository; Badges is not passed
            // on.
            if (this.Collection != null) this.Collection.SetRepository(repository);
        }
        void GeneratedCommon.IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            this._inventories = repository;
            if (this.Collection != null) this.Collection.SetRepository(repository);
        }
        /// <summary>
        /// This explicit member is separate from Collection and lists only sync differences.
        /// </summary>
        IEnumerable<GeneratedCommon.Repository.SyncDifferenceItem> GeneratedCommon.Repository.ISyncDifferenceResponse.Items
        {
            get
            {
                    // Evaluated lazily at enumeration; with Badges null the sequence is empty,
                    // otherwise it holds one entry.
                    if (this.Badges != null) yield return new GeneratedCommon.Repository.SyncDifferenceItem("Badges" , this.Badges);
            }
        }
    }
}
