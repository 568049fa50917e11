/*
 * Describes one purchasable group of store items with an optional sale window, and answers
 * availability and exchange questions through two repositories. After the record fields are filled
 * by index, SetRepository must be called for both SyncRepository and MasterRepository. Time checks
 * read server time from the first, and exchange lookups query the second. Exchange data is looked
 * up once on first use and cached in a tuple whose first element records that the lookup has run.
 * Items receives the master repository when this group does.
 */
using System;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    public class SkuGroup :
        IExpiration,
        IRecordAccessor,
        IRecordNumberAccessor,
        IIdentifiable,
        IDependent<SyncRepository>,
        IDependent<MasterRepository>
    {
        /// <summary>
        /// Lazy exchange cache. Item1 records that the lookup has run, Item2 holds the chosen
        /// exchange master and Item3 the cost built from it. Item2 and Item3 stay null when the
        /// repository has no masters for this Id.
        /// </summary>
        private (bool, SkuItemExchangeMaster, Consumable) _exchangeMasterCache;
        protected SyncRepository _inventories;
        protected MasterRepository _masters;

        #region EXP

        /// <summary>
        /// A group without an end date is reported as eternal, so the expiration helpers never
        /// treat it as expired.
        /// </summary>
        DateTimeOffset IExpiration.ExpiredDate =>
            EndDate ?? ExpirationExtensions.Eternal;

        public bool IsAvailable {
            get {
                var now = _inventories.Time.CurrentServerTime;
                // The window is half-open. With BeginDate 10:00 and EndDate 12:00, the group is
                // available at 10:00 but not at 12:00. A null bound leaves that side of the window
                // open.
                if (BeginDate != null && now < BeginDate) return false;
                if (EndDate != null && now >= EndDate) return false;
                return true;
            }
        }

        public bool IsExpired => ExpirationExtensions.IsExpired(this, _inventories.Time.CurrentServerTime);

        public TimeSpan? RemainderTime {
            get {
                if (!EndDate.HasValue) return null;
                // Past deadlines are clamped to zero. With EndDate 12:00, the result is 30 minutes
                // at 11:30 and TimeSpan.Zero at 12:10.
                var remainder = EndDate.Value - _inventories.Time.CurrentServerTime;
                return remainder.Ticks > 0 ? remainder : TimeSpan.Zero;
            }
        }

        #region FROM SkuItemMaster

        /// <summary>
        /// 大概常に Items.First() と等しい。
        /// </summary>
        public SkuItemMaster Item => Items[0];

        private (bool, SkuItemExchangeMaster, Consumable) ExchangeMasterCache {
            get {
                if (!_exchangeMasterCache.Item1) {
                    // The flag is set before the lookup, so a null result is cached too and the
                    // repository is not queried again. The cache is never reset, so later changes
                    // to Id or to the repository do not refresh it.
                    _exchangeMasterCache.Item1 = true;
                    var masters = _masters.GetSkuItemExchangeMasters(Id);
                    if (masters == null) return _exchangeMasterCache;
                    // When several exchange masters exist, the one whose consumable master has the
                    // lowest Order is chosen.
                    _exchangeMasterCache.Item2 = masters
                        .OrderBy(x => x.ConsumableMaster.Order)
                        .First();
                    // The cost pairs that consumable's id with the required quantity, and With
                    // attaches the master repository to it.
                    _exchangeMasterCache.Item3 =
                        new Consumable(_exchangeMasterCache.Item2.ConsumableMaster.Id, _exchangeMasterCache.Item2.RequiredQuantity)
                            .With(_masters);
                }
                return _exchangeMasterCache;
            }
        }

        /// <summary>
        /// 交換時に必要となるリソース。
        /// </summary>
        public Consumable ExchangeCost => ExchangeMasterCache.Item3;

        /// <summary>
        /// When there is no exchange cost, this passes a null master id to the holder lookup.
        /// </summary>
        public INotifyItemChangedItem<Consumable> ConsumableInventoryItemForExchange =>
                _inventories.Consumables.GetItemHolder(ExchangeCost?.MasterId);

        /// <summary>
        /// The null-lifted comparison returns false both for a missing cost and for a consumable
        /// the inventory does not hold. Holding 3 against a required 5 also gives false.
        /// </summary>
        public bool CanExchange => ExchangeCost != null &&
                _inventories.ConsumableRepository.GetConsumable(ExchangeCost.MasterId)?.Quantity >=
                    ExchangeCost.Quantity;

        /// <summary>
        /// 交換時に使う候補。
        /// </summary>
        public SkuItemExchangeCandidate SkuItemExchangeCandidate =>
            ExchangeMasterCache.Item2
                ?.Candidates.First(x => x.SkuGroupMasterId == Id);

        #endregion

        #endregion

        #region MASTER

        public int Id { get; set; }
        public int Order { get; set; }
        public DateTimeOffset? BeginDate { get; set; }
        public DateTimeOffset? EndDate { get; set; }
        public int? RemainingCount { get; set; }
        public bool? IsRecommended { get; set; }
        public int BannerImageId { get; set; }

        /// <summary>
        /// Filled from the record's items field; Item reads its first element.
        /// </summary>
        internal SkuItemMaster[] Items { get; set; }

        #endregion

        #region CONSTRUCTOR

        public SkuGroup()
        {
        }

        public SkuGroup(
            int id, int order, DateTimeOffset? beginDate, DateTimeOffset? endDate,
            int? remainingCount, bool? isRecommended, int bannerImageId, SkuItemMaster[] items)
        {
            Id = id;
            Order = order;
            BeginDate = beginDate;
            EndDate = endDate;
            RemainingCount = remainingCount;
            IsRecommended = isRecommended;
            BannerImageId = bannerImageId;
            Items = items;
        }

        static SkuGroup()
        {
            TypeRepository.Register(typeof(SkuGroup), new ComplexTypeInfo(
                typeof(SkuGroup),
                new[]
                    {
                    new RecordFieldInfo( typeof(int), "id", 0, true),
                    new RecordFieldInfo( typeof(int), "order", 1, true),
                    new RecordFieldInfo( typeof(DateTimeOffset?), "begin_date", 2, false),
                    new RecordFieldInfo( typeof(DateTimeOffset?), "end_date", 3, false),
                    new RecordFieldInfo( typeof(int?), "remaining_count", 4, true),
                    new RecordFieldInfo( typeof(bool?), "is_recommended", 5, true),
                    new RecordFieldInfo( typeof(int), "banner_image_id", 6, true),
                    new RecordFieldInfo( typeof(SkuItemMaster[]), "items", 7, false)
                },
                799535561,
                () => new SkuGroup(),
                null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Id;
                case 1: return Order;
                case 2: return BeginDate;
                case 3: return EndDate;
                case 4: return RemainingCount;
                case 5: return IsRecommended;
                case 6: return BannerImageId;
                case 7: return Items;
                default: return null;
            }
        }

        /// <summary>
        /// Only the fields registered with true as the fourth argument (indexes 0, 1, 4, 5 and 6)
        /// are served as Number. Dates and Items fall through to the default.
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0: return Id;
                case 1: return Order;
                case 4: return RemainingCount;
                case 5: return IsRecommended;
                case 6: return BannerImageId;
                default: return default(Number);
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Id = (int)value; break;
                case 1: Order = (int)value; break;
                case 2: BeginDate = (DateTimeOffset?)value; break;
                case 3: EndDate = (DateTimeOffset?)value; break;
                case 4: RemainingCount = (int?)value; break;
                case 5: IsRecommended = (bool?)value; break;
                case 6: BannerImageId = (int)value; break;
                case 7: Items = (SkuItemMaster[])value; break;
                default: break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0: Id = (int)value; break;
                case 1: Order = (int)value; break;
                case 4: RemainingCount = (int?)value; break;
                case 5: IsRecommended = (bool?)value; break;
                case 6: BannerImageId = (int)value; break;
                default: break;
            }
        }

        #endregion

        #region METHOD

        Identity IIdentifiable.Id => Id.ToIdentity();

        /// <summary>
        /// Only stores the repository; unlike the master repository, it is not passed on to Items.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
        }

        private MasterRepository MasterRepository => _masters;

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            // Items may still be null here. When it is present, each item receives the same master
            // repository and passes it on to its rewards.
            Items?.SetRepository(repository);
        }

        #endregion
    }
}
