/*
 * Reply to using a consumable, carrying the quantity used, a set of sync differences and a base
 * URL. Besides registering its layout for the serializer, it receives SyncRepository and
 * MasterRepository through IDependent and passes each one on to Sync. Sync has to be assigned
 * before the repositories are injected, because a Sync assigned later does not receive them. The
 * sync differences are exposed as ISyncDifferenceResponse.Items, which gives an empty sequence
 * when Sync is null.
 */
using System.Collections.Generic;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    /*- Specification -*/
    public class UseConsumableResponse : GeneratedCommon.IBaseUrlResponse, IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>, ISyncDifferenceResponse
    {
        /*- Repository code placeholder for Specification -*/
        protected SyncRepository _inventories;
        /// <summary>
        /// The two repository fields hold whatever was injected last and stay null until injection
        /// happens.
        /// </summary>
        protected MasterRepository _masters;

        /*- Repository accessor placeholder for Specification -*/

        /*- Accessor -*/
        public int UsedQuantity { get; set; }
        /// <summary>
        /// Sync may be null; injection and Items both check for that case.
        /// </summary>
        public SyncDifferences Sync { get; set; }
        public string BaseUrl { get; set; }

        /*- Constructor -*/
        public UseConsumableResponse()
        {
        }

        public UseConsumableResponse(int usedQuantity, SyncDifferences sync, string baseUrl)
        {
            UsedQuantity = usedQuantity;
            Sync = sync;
            BaseUrl = baseUrl;
        }

        static UseConsumableResponse()
        {
            // Index 1 holds the nested SyncDifferences record; only index 0 is numeric.
            TypeRepository.Register(typeof(UseConsumableResponse), new ComplexTypeInfo(typeof(UseConsumableResponse), new[]
            {
                new RecordFieldInfo(typeof(int), "used_quantity", 0, true),
                new RecordFieldInfo(typeof(SyncDifferences), "sync", 1, false),
                new RecordFieldInfo(typeof(string), "base_url", 2, false),
            }, -922927968, () => new UseConsumableResponse(), null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return UsedQuantity;
                case 1: return Sync;
                case 2: return BaseUrl;
                default: return null;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: UsedQuantity = (int)value; break;
                // Replacing Sync here does not pass on repositories that were already injected.
                case 1: Sync = (SyncDifferences)value; break;
                case 2: BaseUrl = (string)value; break;
            }
        }

        /// <summary>
        /// Only UsedQuantity (index 0) is numeric; every other index gives default.
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0: return (Number)UsedQuantity;
                default: return default;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0: UsedQuantity = (int)value; break;
            }
        }

        /*- Repository code placeholder for Accessor -*/
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            // The repository is stored first and then passed to Sync, so this object and Sync end
            // up sharing the same instance.
            _inventories = repository;
            if (Sync != null) DependentExtensions.SetRepository<SyncRepository>(Sync, repository);
        }

        private MasterRepository MasterRepository => _masters;

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            // If Sync is null at this point, it never receives the master repository unless this
            // method is called again.
            if (Sync != null) DependentExtensions.SetRepository<MasterRepository>(Sync, repository);
        }

        /// <summary>
        /// This is an iterator, so Sync is read when enumeration starts, not when the property is
        /// read.
        /// </summary>
        IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
        {
            get
            {
                if (Sync != null)
                {
                    foreach (var item in Sync.GetSyncDifferenceItems())
                        yield return item;
                }
            }
        }
    }
}
