/*
 * Describes a group of SKUs as an eighteen-field record covering identity, order, images, purchase
 * limits, sales period, staging, lottery weight, SKU ids and a world filter. The static
 * constructor registers fields 0 to 17, and the accessors map those indices to properties.
 * Fourteen fields flagged numeric can also be reached through the number accessors, while Name,
 * SalesPeriod, GameSkuIds and WorldFilterCondition go only through Get and Set. Repository
 * injection stores each repository and passes it on to SalesPeriod, and IIdentifiable exposes Id
 * as an Identity.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;
using WelneLio.Inventories;
using Serialization = GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public class SkuGroupMaster : IRecordAccessor, IRecordNumberAccessor, IIdentifiable, IDependent<SyncRepository>, IDependent<MasterRepository>
    {
        /// <summary>
        /// Set by the SyncRepository injection and readable by subclasses; it stays null until that
        /// injection runs.
        /// </summary>
        protected SyncRepository _inventories;
        /// <summary>
        /// Set by the MasterRepository injection and returned by the private MasterRepository
        /// property; it stays null until then.
        /// </summary>
        protected MasterRepository _masters;

        public int Id { get; set; }

        public string Name { get; set; }

        public int Order { get; set; }

        public int? IconImageId { get; set; }

        public bool? IsRecommended { get; set; }

        public int BannerImageId { get; set; }

        public long? RequiredTotalAmountOfPaidGold { get; set; }

        public SalesPeriod SalesPeriod { get; set; }

        public int? MaxPurchaseCount { get; set; }

        public bool IsResetPurchaseCount { get; set; }

        public int? PrecedingGroupId { get; set; }

        public int? Stage { get; set; }

        public bool? IsStagePromoted { get; set; }

        public int? LotteryWeight { get; set; }

        public bool? IsForcePickup { get; set; }

        /// <summary>
        /// Stored as passed, so the caller's array and this record share the same elements.
        /// </summary>
        public int[] GameSkuIds { get; set; }

        public WorldFilterCondition WorldFilterCondition { get; set; }

        public bool? DoNotResetPurchaseCountAtTransmigrate { get; set; }


        /// <summary>
        /// The registered factory calls this constructor, which leaves every property at its
        /// default (null references, zero, false) until the accessors fill them.
        /// </summary>
        public SkuGroupMaster()
        {
        }

        public SkuGroupMaster(int id, string name, int order, int? iconImageId, bool? isRecommended, int bannerImageId, long? requiredTotalAmountOfPaidGold, SalesPeriod salesPeriod, int? maxPurchaseCount, bool isResetPurchaseCount, int? precedingGroupId, int? stage, bool? isStagePromoted, int? lotteryWeight, bool? isForcePickup, int[] gameSkuIds, WorldFilterCondition worldFilterCondition, bool? doNotResetPurchaseCountAtTransmigrate)
        {
            Id = id;
            Name = name;
            Order = order;
            IconImageId = iconImageId;
            IsRecommended = isRecommended;
            BannerImageId = bannerImageId;
            RequiredTotalAmountOfPaidGold = requiredTotalAmountOfPaidGold;
            this.SalesPeriod = salesPeriod;
            MaxPurchaseCount = maxPurchaseCount;
            IsResetPurchaseCount = isResetPurchaseCount;
            PrecedingGroupId = precedingGroupId;
            Stage = stage;
            IsStagePromoted = isStagePromoted;
            LotteryWeight = lotteryWeight;
            IsForcePickup = isForcePickup;
            GameSkuIds = gameSkuIds;
            this.WorldFilterCondition = worldFilterCondition;
            DoNotResetPurchaseCountAtTransmigrate = doNotResetPurchaseCountAtTransmigrate;
        }

        /// <summary>
        /// The fourth argument of each entry is true for exactly the indices handled by GetNumber
        /// and SetNumber (0, 2 to 6, 8 to 14 and 17) and false for 1, 7, 15 and 16. Adding a field
        /// means updating this table and all four switches together.
        /// </summary>
        static SkuGroupMaster()
        {
            TypeRepository.Register(typeof(SkuGroupMaster), new ComplexTypeInfo(typeof(SkuGroupMaster), new RecordFieldInfo[]{
                new RecordFieldInfo(typeof(int), "id", 0, true),
                new RecordFieldInfo(typeof(string), "name", 1, false),
                new RecordFieldInfo(typeof(int), "order", 2, true),
                new RecordFieldInfo(typeof(int?), "icon_image_id", 3, true),
                new RecordFieldInfo(typeof(bool?), "is_recommended", 4, true),
                new RecordFieldInfo(typeof(int), "banner_image_id", 5, true),
                new RecordFieldInfo(typeof(long?), "required_total_amount_of_paid_gold", 6, true),
                new RecordFieldInfo(typeof(SalesPeriod), "sales_period", 7, false),
                new RecordFieldInfo(typeof(int?), "max_purchase_count", 8, true),
                new RecordFieldInfo(typeof(bool), "is_reset_purchase_count", 9, true),
                new RecordFieldInfo(typeof(int?), "preceding_group_id", 10, true),
                new RecordFieldInfo(typeof(int?), "stage", 11, true),
                new RecordFieldInfo(typeof(bool?), "is_stage_promoted", 12, true),
                new RecordFieldInfo(typeof(int?), "lottery_weight", 13, true),
                new RecordFieldInfo(typeof(bool?), "is_force_pickup", 14, true),
                new RecordFieldInfo(typeof(int[]), "game_sku_ids", 15, false),
                new RecordFieldInfo(typeof(WorldFilterCondition), "world_filter_condition", 16, false),
                new RecordFieldInfo(typeof(bool?), "do_not_reset_purchase_count_at_transmigrate", 17, true)
            }, 1929338097, () => new SkuGroupMaster(), null));
        }

        /// <summary>
        /// Value-typed properties come back boxed. A nullable property with no value, such as
        /// IconImageId, comes back as null, the same as an unknown index.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Id;
                case 1: return Name;
                case 2: return Order;
                case 3: return IconImageId;
                case 4: return IsRecommended;
                case 5: return BannerImageId;
                case 6: return RequiredTotalAmountOfPaidGold;
                case 7: return SalesPeriod;
                case 8: return MaxPurchaseCount;
                case 9: return IsResetPurchaseCount;
                case 10: return PrecedingGroupId;
                case 11: return Stage;
                case 12: return IsStagePromoted;
                case 13: return LotteryWeight;
                case 14: return IsForcePickup;
                case 15: return GameSkuIds;
                case 16: return WorldFilterCondition;
                case 17: return DoNotResetPurchaseCountAtTransmigrate;
            }
            return null;
        }

        /// <summary>
        /// Index 1 (Name) has no case, so GetNumber(1) falls through to a default Number rather
        /// than failing. The nullable properties rely on conversions from int?, long? and bool? to
        /// Number.
        /// </summary>
        Serialization.Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0: return Id;
                case 2: return Order;
                case 3: return IconImageId;
                case 4: return IsRecommended;
                case 5: return BannerImageId;
                case 6: return RequiredTotalAmountOfPaidGold;
                case 8: return MaxPurchaseCount;
                case 9: return IsResetPurchaseCount;
                case 10: return PrecedingGroupId;
                case 11: return Stage;
                case 12: return IsStagePromoted;
                case 13: return LotteryWeight;
                case 14: return IsForcePickup;
                case 17: return DoNotResetPurchaseCountAtTransmigrate;
            }
            return new Serialization.Number();
        }

        /// <summary>
        /// Unboxing needs the exact type. Set(6, 5) throws InvalidCastException because 5 is boxed
        /// as int, while Set(6, 5L) stores 5 in RequiredTotalAmountOfPaidGold. A null value clears
        /// a nullable property such as IconImageId, but throws NullReferenceException for Id,
        /// Order, BannerImageId or IsResetPurchaseCount.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Id = (int)value; break;
                case 1: Name = (string)value; break;
                case 2: Order = (int)value; break;
                case 3: IconImageId = (int?)value; break;
                case 4: IsRecommended = (bool?)value; break;
                case 5: BannerImageId = (int)value; break;
                case 6: RequiredTotalAmountOfPaidGold = (long?)value; break;
                case 7: SalesPeriod = (SalesPeriod)value; break;
                case 8: MaxPurchaseCount = (int?)value; break;
                case 9: IsResetPurchaseCount = (bool)value; break;
                case 10: PrecedingGroupId = (int?)value; break;
                case 11: Stage = (int?)value; break;
                case 12: IsStagePromoted = (bool?)value; break;
                case 13: LotteryWeight = (int?)value; break;
                case 14: IsForcePickup = (bool?)value; break;
                case 15: GameSkuIds = (int[])value; break;
                case 16: WorldFilterCondition = (WorldFilterCondition)value; break;
                case 17: DoNotResetPurchaseCountAtTransmigrate = (bool?)value; break;
            }
        }

        /// <summary>
        /// Uses the same index set as GetNumber, so a number sent to index 1, 7, 15 or 16 is
        /// silently dropped. Each case depends on an explicit conversion from Number to the
        /// property's type.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Serialization.Number value)
        {
            switch (index)
            {
                case 0: Id = (int)value; break;
                case 2: Order = (int)value; break;
                case 3: IconImageId = (int?)value; break;
                case 4: IsRecommended = (bool?)value; break;
                case 5: BannerImageId = (int)value; break;
                case 6: RequiredTotalAmountOfPaidGold = (long?)value; break;
                case 8: MaxPurchaseCount = (int?)value; break;
                case 9: IsResetPurchaseCount = (bool)value; break;
                case 10: PrecedingGroupId = (int?)value; break;
                case 11: Stage = (int?)value; break;
                case 12: IsStagePromoted = (bool?)value; break;
                case 13: LotteryWeight = (int?)value; break;
                case 14: IsForcePickup = (bool?)value; break;
                case 17: DoNotResetPurchaseCountAtTransmigrate = (bool?)value; break;
            }
        }


        /// <summary>
        /// Computed from Id on every read, so a later change to Id changes the identity too.
        /// </summary>
        Identity IIdentifiable.Id
        {
            get
            {
                return Id.ToIdentity();
            }
        }

        /// <summary>
        /// Stores the repository, then passes it to SalesPeriod only if SalesPeriod is non-null at
        /// that moment. A SalesPeriod assigned afterward is not given the repository, so fill the
        /// record before injecting.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            if (SalesPeriod != null) DependentExtensions.SetRepository<SyncRepository>(SalesPeriod, repository);
        }

        /// <summary>
        /// Private accessor over _masters; it returns null if the MasterRepository injection has
        /// not run.
        /// </summary>
        MasterRepository MasterRepository
        {
            get
            {
                return _masters;
            }
        }

        /// <summary>
        /// Mirrors the SyncRepository injection: it stores the repository first, then forwards it
        /// to a non-null SalesPeriod. No other field is given the repository.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (SalesPeriod != null) DependentExtensions.SetRepository<MasterRepository>(SalesPeriod, repository);
        }
    }
}
