/*
 * Carries the outcome of buying a SKU item as a value type: the purchased item master, an error
 * message and the sync differences. The static constructor registers the three fields under their
 * wire names at indexes 0 to 2, so generic serialization code can read and write them through the
 * index-based accessors. Repository injection is only passed on to the non-null children, and the
 * sync difference items come from Sync.
 */
using System.Collections.Generic;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public struct BuySkuItemResponse : IBuySkuItemResponse, IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>, ISyncDifferenceResponse
    {
        public SkuItemMaster SkuItemMaster { get; set; }
        public string ErrorMessage { get; set; }
        public SyncDifferences Sync { get; set; }

        public BuySkuItemResponse(SkuItemMaster skuItemMaster, string errorMessage, SyncDifferences sync)
            : this()
        {
            SkuItemMaster = skuItemMaster;
            ErrorMessage = errorMessage;
            Sync = sync;
        }

        static BuySkuItemResponse()
        {
            TypeRepository.Register(typeof(BuySkuItemResponse), new ComplexTypeInfo(
                typeof(BuySkuItemResponse),
                new RecordFieldInfo[]
                {
                    new RecordFieldInfo(typeof(SkuItemMaster), "sku_item_master", 0, false),
                    new RecordFieldInfo(typeof(string), "error_message", 1, false),
                    new RecordFieldInfo(typeof(SyncDifferences), "sync", 2, false),
                },
                510404523,
                () => default(BuySkuItemResponse),
                null));
        }

        object IRecordAccessor.Get(int index)
        {
            // Indexes follow the registration order, and any other index returns null.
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
            // None of the registered fields is flagged numeric, so every index yields the default
            // Number.
            return default(Number);
        }

        void IRecordAccessor.Set(int index, object value)
        {
            // When called through the interface, this changes the boxed copy and not a caller's
            // unboxed variable. Unknown indexes are ignored, and a value of the wrong type throws
            // on the cast.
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
            // The struct stores no repository of its own; it only passes this one on to Sync when
            // Sync is set.
            if (Sync != null) DependentExtensions.SetRepository<SyncRepository>(Sync, repository);
        }

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            if (SkuItemMaster != null) DependentExtensions.SetRepository<MasterRepository>(SkuItemMaster, repository);
            if (Sync != null) DependentExtensions.SetRepository<MasterRepository>(Sync, repository);
        }

        IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
        {
            get
            {
                // Items are yielded lazily, so a null Sync gives an empty sequence rather than an
                // error.
                if (Sync != null)
                {
                    foreach (var item in ((ISyncDifferenceResponse)Sync).GetSyncDifferenceItems())
                        yield return item;
                }
            }
        }
    }
} // namespace Belsavio.DataModels
