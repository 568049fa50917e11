/*
 * Carries a list of alliance board items plus a badge sync difference as a record whose fields are
 * read and written by index. The static constructor registers the type with TypeRepository,
 * mapping index 0 to "items" and 1 to "badges", and the Get and Set switches must keep that same
 * numbering. Once the response is filled, the two SetRepository calls store each repository and
 * pass it on to the current Items array. The ISyncDifferenceResponse view exposes only Badges,
 * under the name "Badges".
 */
using System.Linq;

using System.Collections.Generic;
using GeneratedCommon.Reflection;
using GeneratedCommon.Dependency;

namespace Belsavio.DataModels
{
    public class GetAllianceBoardItemsResponse : GeneratedCommon.Reflection.IRecordAccessor
        , GeneratedCommon.IDependent<MasterRepository>
        , GeneratedCommon.IDependent<SyncRepository>
        , GeneratedCommon.Repository.ISyncDifferenceResponse
    {
        /// <summary>
        /// Set only through the explicit SetRepository members, so both fields stay null until
        /// those are called.
        /// </summary>
        protected MasterRepository _masters;
        protected SyncRepository _inventories;
        public AllianceBoardItem[] Items { get; set; }
        public SyncDifference<Badge> Badges { get; set; }
        public GetAllianceBoardItemsResponse() { }
        public GetAllianceBoardItemsResponse( System.Collections.Generic.IEnumerable<AllianceBoardItem> items , SyncDifference<Badge> badges)
        {
            // A null sequence leaves Items null rather than empty; otherwise Items holds a
            // DeepClone of each element in input order, not the caller's objects.
            if (items != null) this.Items = items.Select(a => a.DeepClone()).ToArray();
            if (badges != null) this.Badges = badges.DeepClone();
        }
        /// <summary>
        /// The cast selects the sequence overload, so the copy clones each item and the badges
        /// again; passing a null x throws NullReferenceException.
        /// </summary>
        public GetAllianceBoardItemsResponse(GetAllianceBoardItemsResponse x) : this((IEnumerable<AllianceBoardItem>)x.Items, x.Badges) { }
        static GetAllianceBoardItemsResponse()
        {
            GeneratedCommon.Reflection.TypeRepository.Register(typeof(GetAllianceBoardItemsResponse), new GeneratedCommon.Reflection.ComplexTypeInfo(typeof(GetAllianceBoardItemsResponse), new[] {
                new GeneratedCommon.Reflection.RecordFieldInfo(typeof(AllianceBoardItem[]), "items", 0),
                new GeneratedCommon.Reflection.RecordFieldInfo(typeof(SyncDifference<Badge>), "badges", 1),
            }, 828043495, New));
        }
        static GetAllianceBoardItemsResponse New() => new GetAllianceBoardItemsResponse();
        object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Items;
                case 1: return Badges;
                // An unknown index returns null, which looks the same as a field that is unset.
                default: return null;
            }
        }
        void GeneratedCommon.Reflection.IRecordAccessor.Set(int index , object value)
        {
            switch (index)
            {
                // A value of the wrong type throws InvalidCastException, and null clears the
                // field; Set ignores unknown indexes.
                case 0: Items = (AllianceBoardItem[])value; break;
                case 1: Badges = (SyncDifference<Badge>)value; break;
            }
        }
        void GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            this._masters = repository;
            // Only the array present at call time receives the repository, so items assigned later
            // must be given it again; Badges is not passed on.
            if (this.Items != null) this.Items.SetRepository(repository);
        }
        void GeneratedCommon.IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            this._inventories = repository;
            if (this.Items != null) this.Items.SetRepository(repository);
        }
        /// <summary>
        /// This explicit member is separate from the public Items array and lists only sync
        /// differences.
        /// </summary>
        IEnumerable<GeneratedCommon.Repository.SyncDifferenceItem> GeneratedCommon.Repository.ISyncDifferenceResponse.Items
        {
            get
            {
                    // The iterator is lazy, so Badges is checked when the sequence is enumerated;
                    // null yields an empty sequence.
                    if (this.Badges != null) yield return new GeneratedCommon.Repository.SyncDifferenceItem("Badges" , this.Badges);
            }
        }
    }
}
