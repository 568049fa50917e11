/*
 * Holds the result of a forced SKU item purchase with the same three record fields as
 * BuySkuItemResponse: a SkuItemMaster, an error message and a SyncDifferences value. It implements
 * the same IBuySkuItemResponse interface. The fields are exposed by position through
 * IRecordAccessor and described to TypeRepository in the static constructor together with the New
 * factory, so an instance can be built empty and then filled by index. Repositories given to
 * SetRepository are stored and handed to the child objects present at the time, and Items yields
 * whatever Sync reports.
 */
using OcInv = WelneLio.Inventories;
using Game = Belsavio.DataModels;

using global::GeneratedCommon;
using global::GeneratedCommon.Reflection;
using global::GeneratedCommon.Repository;
using global::GeneratedCommon.Dependency;

#pragma warning disable 612, 618, 1591

namespace Belsavio.DataModels
{
    /// <summary>
    /// ForceBuySkuItemResponse
    /// </summary>
    public class ForceBuySkuItemResponse
        : global::Belsavio.DataModels.IBuySkuItemResponse
        , global::GeneratedCommon.Reflection.IRecordAccessor
        , global::GeneratedCommon.IDependent<global::Belsavio.DataModels.MasterRepository>
        , global::GeneratedCommon.IDependent<global::Belsavio.DataModels.SyncRepository>
        , global::GeneratedCommon.Repository.ISyncDifferenceResponse
    {
        /// <summary>
        /// Remains null until the MasterRepository SetRepository method assigns it.
        /// </summary>
        protected global::Belsavio.DataModels.MasterRepository _masters;

        /// <summary>
        /// Remains null until the SyncRepository SetRepository method assigns it.
        /// </summary>
        protected global::Belsavio.DataModels.SyncRepository _inventories;

        /// <summary>
        /// SkuItemMaster
        /// </summary>
        public global::Belsavio.DataModels.SkuItemMaster SkuItemMaster { get; set; }

        /// <summary>
        /// ErrorMessage
        /// </summary>
        public string ErrorMessage { get; set; }

        /// <summary>
        /// Sync
        /// </summary>
        public global::Belsavio.DataModels.SyncDifferences Sync { get; set; }

        /// <summary>
        ///  Default constructor.
        /// </summary>
        public ForceBuySkuItemResponse()
        {
        }

        /// <summary>
        /// Constructor for all fields.
        /// </summary>
        /// <param name="skuItemMaster">SkuItemMaster</param>
        /// <param name="errorMessage">ErrorMessage</param>
        /// <param name="sync">Sync</param>
        public ForceBuySkuItemResponse(
            global::Belsavio.DataModels.SkuItemMaster skuItemMaster,
            string errorMessage,
            global::Belsavio.DataModels.SyncDifferences sync)
        {
            // With a non-null argument, the property takes the result of DeepClone instead of the
            // argument; with null, the property is left null.
            if(skuItemMaster != null) this.SkuItemMaster = skuItemMaster.DeepClone();
            this.ErrorMessage = errorMessage;
            // The message string is stored as passed, and Sync gets the same null check and
            // DeepClone treatment as SkuItemMaster.
            if(sync != null) this.Sync = sync.DeepClone();
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="x">copy source</param>
        public ForceBuySkuItemResponse(global::Belsavio.DataModels.ForceBuySkuItemResponse x)
            : this(x.SkuItemMaster, x.ErrorMessage, x.Sync)
        { }

        /// <summary>
        /// Passed to TypeRepository as this type's factory; the result starts with every field
        /// null.
        /// </summary>
        private static global::Belsavio.DataModels.ForceBuySkuItemResponse New() => new global::Belsavio.DataModels.ForceBuySkuItemResponse();

        /// <summary>
        /// The switch indices are the positions given to RecordFieldInfo in the static constructor.
        /// </summary>
        object global::GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return this.SkuItemMaster;
                case 1: return this.ErrorMessage;
                case 2: return this.Sync;
                // Unknown indices yield null rather than an exception.
                default: return default;
            }
        }

        /// <summary>
        /// A boxed value of the wrong type makes its cast throw InvalidCastException, while null
        /// casts cleanly to any of the three fields. Indices other than 0, 1 and 2 fall through and
        /// leave the object unchanged.
        /// </summary>
        void global::GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: this.SkuItemMaster = (global::Belsavio.DataModels.SkuItemMaster)value; return;
                case 1: this.ErrorMessage = (string)value; return;
                case 2: this.Sync = (global::Belsavio.DataModels.SyncDifferences)value; return;
            }
        }

        /// <summary>
        /// Only children that are non-null at call time receive the repository; replacing
        /// SkuItemMaster or Sync afterwards requires calling this again.
        /// </summary>
        void global::GeneratedCommon.IDependent<global::Belsavio.DataModels.MasterRepository>.SetRepository(global::Belsavio.DataModels.MasterRepository repository)
        {
            _masters = repository;
            if (SkuItemMaster != null) this.SkuItemMaster.SetRepository(repository);
            if (Sync != null) this.Sync.SetRepository(repository);
        }

        /// <summary>
        /// SkuItemMaster is left out here, and only Sync is handed the SyncRepository.
        /// </summary>
        void global::GeneratedCommon.IDependent<global::Belsavio.DataModels.SyncRepository>.SetRepository(global::Belsavio.DataModels.SyncRepository repository)
        {
            _inventories = repository;
            if (Sync != null) this.Sync.SetRepository(repository);
        }

        /// <summary>
        /// As an iterator it reads Sync lazily when enumeration begins. It yields nothing when Sync
        /// is null, and otherwise forwards each item from Sync's ISyncDifferenceResponse.Items in
        /// order.
        /// </summary>
        System.Collections.Generic.IEnumerable<GeneratedCommon.Repository.SyncDifferenceItem> GeneratedCommon.Repository.ISyncDifferenceResponse.Items
        {
            get
            {
                if (Sync != null)
                {
                    foreach (var item in ((ISyncDifferenceResponse)Sync).Items)
                    {
                        yield return item;
                    }
                }
            }
        }

        /// <summary>
        /// Executes before the first use of the type. The names and positions registered here have
        /// to stay aligned with the cases in Get and Set, or values will be read from and written
        /// to the wrong fields.
        /// </summary>
        static ForceBuySkuItemResponse()
        {
            global::GeneratedCommon.Reflection.TypeRepository.Register(
                typeof(global::Belsavio.DataModels.ForceBuySkuItemResponse),
                new global::GeneratedCommon.Reflection.ComplexTypeInfo(
                typeof(global::Belsavio.DataModels.ForceBuySkuItemResponse),
                new global::GeneratedCommon.Reflection.RecordFieldInfo[] {
                    new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::Belsavio.DataModels.SkuItemMaster), "sku_item_master", 0),
                    new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(string), "error_message", 1),
                    new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::Belsavio.DataModels.SyncDifferences), "sync", 2),
                },
                1639874944,
                New, null));
        }
    }
}
#pragma warning restore 612, 618, 1591
