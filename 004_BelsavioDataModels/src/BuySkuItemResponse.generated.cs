/*
 * Carries the result of a SKU item purchase as three record fields: a SkuItemMaster, an error
 * message string and a SyncDifferences value, each readable and writable by position through
 * IRecordAccessor. The static constructor registers the field names, types and positions with
 * TypeRepository along with a factory. Code that knows only the type can therefore create an empty
 * instance with New and fill it with Set. Repositories passed to the two SetRepository methods are
 * kept in fields and passed down to whichever child objects are present at that moment. The Items
 * property passes through the sync differences held in Sync.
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
    /// BuySkuItemResponse
    /// </summary>
    public class BuySkuItemResponse
        : global::Belsavio.DataModels.IBuySkuItemResponse
        , global::GeneratedCommon.Reflection.IRecordAccessor
        , global::GeneratedCommon.IDependent<global::Belsavio.DataModels.MasterRepository>
        , global::GeneratedCommon.IDependent<global::Belsavio.DataModels.SyncRepository>
        , global::GeneratedCommon.Repository.ISyncDifferenceResponse
    {
        /// <summary>
        /// Holds the repository last passed to the MasterRepository SetRepository method and stays
        /// null until that method is called.
        /// </summary>
        protected global::Belsavio.DataModels.MasterRepository _masters;

        /// <summary>
        /// Holds the repository last passed to the SyncRepository SetRepository method and stays
        /// null until that method is called.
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
        public BuySkuItemResponse()
        {
        }

        /// <summary>
        /// Constructor for all fields.
        /// </summary>
        /// <param name="skuItemMaster">SkuItemMaster</param>
        /// <param name="errorMessage">ErrorMessage</param>
        /// <param name="sync">Sync</param>
        public BuySkuItemResponse(
            global::Belsavio.DataModels.SkuItemMaster skuItemMaster,
            string errorMessage,
            global::Belsavio.DataModels.SyncDifferences sync)
        {
            // A null argument leaves the property null; otherwise the property receives the object
            // returned by DeepClone rather than the argument itself.
            if(skuItemMaster != null) this.SkuItemMaster = skuItemMaster.DeepClone();
            this.ErrorMessage = errorMessage;
            // Sync follows the same rule as SkuItemMaster, while the string on the line before is
            // assigned as given, including null.
            if(sync != null) this.Sync = sync.DeepClone();
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="x">copy source</param>
        public BuySkuItemResponse(global::Belsavio.DataModels.BuySkuItemResponse x)
            : this(x.SkuItemMaster, x.ErrorMessage, x.Sync)
        { }

        /// <summary>
        /// Factory registered with TypeRepository in the static constructor; the instance it
        /// returns has all three fields null until they are set by index.
        /// </summary>
        private static global::Belsavio.DataModels.BuySkuItemResponse New() => new global::Belsavio.DataModels.BuySkuItemResponse();

        /// <summary>
        /// Positions 0, 1 and 2 match the indices registered in the static constructor.
        /// </summary>
        object global::GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return this.SkuItemMaster;
                case 1: return this.ErrorMessage;
                case 2: return this.Sync;
                // An index outside 0 to 2 returns null instead of throwing.
                default: return default;
            }
        }

        /// <summary>
        /// Each case casts the boxed value to the field's type, so a value of the wrong type throws
        /// InvalidCastException while null is accepted for all three fields; an index outside 0 to
        /// 2 changes nothing and raises no error.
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
        /// The repository reaches SkuItemMaster and Sync only if they are non-null when this runs,
        /// so a child assigned afterwards gets no repository unless this method is called again.
        /// </summary>
        void global::GeneratedCommon.IDependent<global::Belsavio.DataModels.MasterRepository>.SetRepository(global::Belsavio.DataModels.MasterRepository repository)
        {
            _masters = repository;
            if (SkuItemMaster != null) this.SkuItemMaster.SetRepository(repository);
            if (Sync != null) this.Sync.SetRepository(repository);
        }

        /// <summary>
        /// Unlike the MasterRepository overload, only Sync receives this repository; SkuItemMaster
        /// is not given it.
        /// </summary>
        void global::GeneratedCommon.IDependent<global::Belsavio.DataModels.SyncRepository>.SetRepository(global::Belsavio.DataModels.SyncRepository repository)
        {
            _inventories = repository;
            if (Sync != null) this.Sync.SetRepository(repository);
        }

        /// <summary>
        /// This is an iterator, so Sync is read when enumeration starts, not when the property is
        /// fetched. A null Sync gives an empty sequence; otherwise Sync's own
        /// ISyncDifferenceResponse.Items are yielded in their order.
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
        /// Runs once before the type is first used, registering sku_item_master, error_message and
        /// sync at the same indices that Get and Set switch on, so an index changed here without
        /// the same change in Get and Set would send values to the wrong field.
        /// </summary>
        static BuySkuItemResponse()
        {
            global::GeneratedCommon.Reflection.TypeRepository.Register(
                typeof(global::Belsavio.DataModels.BuySkuItemResponse),
                new global::GeneratedCommon.Reflection.ComplexTypeInfo(
                typeof(global::Belsavio.DataModels.BuySkuItemResponse),
                new global::GeneratedCommon.Reflection.RecordFieldInfo[] {
                    new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::Belsavio.DataModels.SkuItemMaster), "sku_item_master", 0),
                    new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(string), "error_message", 1),
                    new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::Belsavio.DataModels.SyncDifferences), "sync", 2),
                },
                -2131998505,
                New, null));
        }
    }
}
#pragma warning restore 612, 618, 1591
