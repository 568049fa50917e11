/*
 * Describes one store item: record fields read from master data, platform pricing filled in later
 * through Resolve, and reward breakdowns derived on demand. The first read of FreeGold,
 * RewardsWithoutAllianceGift or AllianceGifts runs Invalidate. Invalidate sorts Rewards once into
 * coin quantities, alliance gifts and everything else, and caches all three. Because that cache is
 * built only once, Rewards must be final before any of those properties is read. The master
 * repository given through SetRepository is passed on to every reward.
 */
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    public class SkuItemMaster :
        IRecordAccessor, IRecordNumberAccessor,
        IIdentifiable,
        IDependent<MasterRepository>
    {
        /// <summary>
        /// These fields cache the results of Invalidate and are meaningful only once _invalidated
        /// is true.
        /// </summary>
        private int _freeGold;
        private IEnumerable<RewardPlan> _rewardsWithoutAllianceGift;
        private IEnumerable<RewardPlan> _allianceGifts;
        private bool _invalidated;

        protected MasterRepository _masters;

        #region PLATFORM

        /// <summary>
        /// These platform values have private setters and change only through Resolve.
        /// </summary>
        public string Currency { get; private set; }
        public string LocalizedDescription { get; private set; }
        public string LocalizedPrice { get; private set; }
        public string LocalizedTitle { get; private set; }
        public double Price { get; private set; }

        #endregion

        #region INVALIDATED

        public int FreeGold {
            get {
                // Whichever derived property is read first computes all three cached values at
                // once.
                if (!_invalidated) Invalidate();
                return _freeGold;
            }
        }

        public IEnumerable<RewardPlan> RewardsWithoutAllianceGift {
            get {
                if (!_invalidated) Invalidate();
                return _rewardsWithoutAllianceGift;
            }
        }

        public IEnumerable<RewardPlan> AllianceGifts {
            get {
                if (!_invalidated) Invalidate();
                return _allianceGifts;
            }
        }

        private void Invalidate()
        {
            // The coin total restarts at zero. With null Rewards it stays zero, and both lists
            // keep their prior values, which are null on a fresh object.
            _freeGold = 0;
            if (Rewards != null)
            {
                var withoutGifts = new List<RewardPlan>();
                var onlyAllianceGifts = new List<RewardPlan>();
                foreach (var reward in Rewards)
                {
                    // Alliance gifts go straight to their own list without the coin check.
                    if (reward.Discriminator == RewardPlanType.AllianceGift)
                    {
                        onlyAllianceGifts.Add(reward);
                    }
                    else
                    {
                        // A ChargeCoin resource is added to FreeGold and left out of the list. For
                        // example, rewards of ChargeCoin 100, ChargeCoin 50, an alliance gift g
                        // and some other reward r give FreeGold 150, RewardsWithoutAllianceGift
                        // [r], and AllianceGifts built from [g].
                        var gold = GetGold(reward);
                        if (gold != null)
                            _freeGold += gold.Value;
                        else
                            withoutGifts.Add(reward);
                    }
                }

                _rewardsWithoutAllianceGift =
                    withoutGifts.ToArray();

                _allianceGifts =
                    onlyAllianceGifts.Unfold().ToArray();
            }
            // Set even when Rewards is null, so the work is never repeated for this object.
            _invalidated = true;
        }

        private int? GetGold(RewardPlan reward)
        {
            // Only Resource rewards with the ChargeCoin parameter code count as coins, and their
            // quantity is cast to int. Other resources return null and stay in the reward list.
            if (reward.Discriminator == RewardPlanType.Resource)
            {
                var plan = (RewardPlanResource)reward;
                if (plan.ParameterCode == ParameterCode.ChargeCoin)
                    return (int)plan.Quantity;
            }
            return null;
        }

        #endregion

        /// <summary>
        /// Fills in the platform-side pricing and text, which are kept separate from the master
        /// Title, Description and Value.
        /// </summary>
        public void Resolve(
            string currency, string localizedDescription,
            string localizedPrice, string localizedTitle, double price)
        {
            Currency = currency;
            LocalizedDescription = localizedDescription;
            LocalizedPrice = localizedPrice;
            LocalizedTitle = localizedTitle;
            Price = price;
        }

        #region MASTER

        public int Id { get; set; }
        public string IosPlatformSkuId { get; set; }
        public string AndroidPlatformSkuId { get; set; }
        public int Value { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public RewardPlan[] Rewards { get; set; }

        /// <summary>
        /// Returns the rewards that implement IValiantDependency, or an empty sequence when Rewards
        /// is null.
        /// </summary>
        public IEnumerable<IValiantDependency> ValiantDependencies => Rewards?.OfType<IValiantDependency>() ?? new IValiantDependency[0];

        #endregion

        #region CONSTRUCTOR

        public SkuItemMaster()
        {
        }

        public SkuItemMaster(
            int id, string iosPlatformSkuId, string androidPlatformSkuId,
            int value, string title, string description, RewardPlan[] rewards)
        {
            Id = id;
            IosPlatformSkuId = iosPlatformSkuId;
            AndroidPlatformSkuId = androidPlatformSkuId;
            Value = value;
            Title = title;
            Description = description;
            Rewards = rewards;
        }

        static SkuItemMaster()
        {
            // Field indexes 0 to 6 match the switch cases below. Only id and value are flagged
            // true, and they are the only fields the Number accessors handle.
            TypeRepository.Register(typeof(SkuItemMaster), new ComplexTypeInfo(
                typeof(SkuItemMaster),
                new[]
                    {
                    new RecordFieldInfo( typeof(int), "id", 0, true),
                    new RecordFieldInfo( typeof(string), "ios_platform_sku_id", 1, false),
                    new RecordFieldInfo( typeof(string), "android_platform_sku_id", 2, false),
                    new RecordFieldInfo( typeof(int), "value", 3, true),
                    new RecordFieldInfo( typeof(string), "title", 4, false),
                    new RecordFieldInfo( typeof(string), "description", 5, false),
                    new RecordFieldInfo( typeof(RewardPlan[]), "rewards", 6, false)
                },
                -383385426,
                () => new SkuItemMaster(),
                null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Id;
                case 1: return IosPlatformSkuId; 
                case 2: return AndroidPlatformSkuId; 
                case 3: return Value;
                case 4: return Title;
                case 5: return Description;
                case 6: return Rewards;
                default: return null;
            }
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0: return Id;
                case 3: return Value;
                default: return default(Number);
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Id = (int)value; break;
                case 1: IosPlatformSkuId = (string)value; break;
                case 2: AndroidPlatformSkuId = (string)value; break;
                case 3: Value = (int)value; break;
                case 4: Title = (string)value; break;
                case 5: Description = (string)value; break;
                case 6: Rewards = (RewardPlan[])value; break;
                default: break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value)
        {
            switch (index)
            {
                case 0: Id = (int)value; break;
                case 3: Value = (int)value; break;
                default: break;
            }
        }

        #endregion

        #region METHOD

        Identity IIdentifiable.Id => Id.ToIdentity();

        private MasterRepository MasterRepository => _masters;

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            // Passes the repository to each reward when Rewards is set.
            Rewards?.SetRepository(repository);
        }

        #endregion

        /// <summary>
        /// An item of coins alone: no reward beside the coins and no alliance gift.
        /// </summary>
        public bool IsCoinItem => !(RewardsWithoutAllianceGift ?? Enumerable.Empty<RewardPlan>()).Any() && !(AllianceGifts ?? Enumerable.Empty<RewardPlan>()).Any();
    }
}
