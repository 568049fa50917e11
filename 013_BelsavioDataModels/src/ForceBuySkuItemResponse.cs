/*
 * Holds the outcome of a forced SKU item purchase: the item master, an error message and the sync
 * differences, with the same layout as the struct response but as a reference type. The static
 * constructor registers the fields at indexes 0 to 2, along with a factory that uses the
 * parameterless constructor, so the serializer can create an instance and fill it through Set.
 * Each repository injection stores the repository in a field and passes it on to the non-null
 * children. The properties must therefore be filled before SetRepository is called if the children
 * are to receive it.
 */
using System.Collections.Generic;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using WelneLio;
using GeneratedCommon.Repository;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public class ForceBuySkuItemResponse : IBuySkuItemResponse, IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>, ISyncDifferenceResponse
    {
        /// <summary>
        /// Assigned only by the SyncRepository injection below, and null until that runs.
        /// </summary>
        protected SyncRepository _inventories;
        /// <summary>
        /// Assigned only by the MasterRepository injection below, and null until that runs.
        /// </summary>
        protected MasterRepository _masters;

        public SkuItemMaster SkuItemMaster { get; set; }
        public string ErrorMessage { get; set; }
        public SyncDifferences Sync { get; set; }

        public ForceBuySkuItemResponse()
        {
        }

        public ForceBuySkuItemResponse(SkuItemMaster skuItemMaster, string errorMessage, SyncDifferences sync)
        {
            SkuItemMaster = skuItemMaster;
            ErrorMessage = errorMessage;
            Sync = sync;
        }

        static ForceBuySkuItemResponse()
        {
            TypeRepository.Register(typeof(ForceBuySkuItemResponse), new ComplexTypeInfo(
                typeof(ForceBuySkuItemResponse),
                new RecordFieldInfo[]
                {
                    new RecordFieldInfo(typeof(SkuItemMaster), "sku_item_master", 0, false),
                    new RecordFieldInfo(typeof(string), "error_message", 1, false),
                    new RecordFieldInfo(typeof(SyncDifferences), "sync", 2, false),
                },
                -2088452654,
                () => new ForceBuySkuItemResponse(),
                null));
        }

        object IRecordAccessor.Get(int index)
        {
            // Indexes follow the registration order, and other indexes return null.
            switch (index)
            {
                case 0: return SkuItemMaster;
                case 1: return ErrorMessage;
                case 2: return Sync;
                default: return null;
            }
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            // None of the three fields is flagged numeric in the registration, so this returns the
            // default Number for every index.
            return default(Number);
        }

        void IRecordAccessor.Set(int index, object value)
        {
            // Unknown indexes are ignored, and a value of the wrong type throws
            // InvalidCastException.
            switch (index)
            {
                case 0: SkuItemMaster = (SkuItemMaster)value; break;
                case 1: ErrorMessage = (string)value; break;
                case 2: Sync = (SyncDifferences)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
        }

        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            // Sync gets the repository only if it is already set; a Sync assigned later does not
            // receive it.
            if (Sync != null) DependentExtensions.SetRepository<SyncRepository>(Sync, repository);
        }

        private MasterRepository MasterRepository
        {
            get { return _masters; }
        }

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (SkuItemMaster != null) DependentExtensions.SetRepository<MasterRepository>(SkuItemMaster, repository);
            // Sync receives this MasterRepository in addition to the SyncRepository, while
            // SkuItemMaster receives only this one.
            if (Sync != null) DependentExtensions.SetRepository<MasterRepository>(Sync, repository);
        }

        IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
        {
            get
            {
                if (Sync != null)
                {
                    // Enumeration is deferred and comes from Sync's own difference items; a null
                    // Sync yields nothing.
                    foreach (var item in ((ISyncDifferenceResponse)Sync).GetSyncDifferenceItems())
                        yield return item;
                }
            }
        }
    }
} // namespace Belsavio.DataModels
