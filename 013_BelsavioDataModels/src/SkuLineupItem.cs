/*
 * Pairs a store group with follow-up groups and builds display items for exchanging that group.
 * ExchangeSkuItemMasters gathers the main group's item plus the items of any extra groups named by
 * its exchange candidate. The two Create methods split those items' rewards into the ones the
 * exchange gives and the ones it excludes. Both repositories set on this object are passed down to
 * SkuGroup and SubsequentSkuGroups, and this must happen before the exchange members are used.
 */
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    public class SkuLineupItem :
        IRecordAccessor, IRecordNumberAccessor,
        IDependent<SyncRepository>,
        IDependent<MasterRepository>
    {
        protected SyncRepository _inventories;
        protected MasterRepository _masters;

        public SkuItemMaster[] ExchangeSkuItemMasters
        {
            get
            {
                // Returns null when the group has no exchange cost, which also means it has no
                // exchange candidate.
                if (SkuGroup.ExchangeCost == null) return null;

                // Extra ids are matched against SubsequentSkuGroups in candidate order, and
                // unmatched ids are dropped. For example, ids [7, 9] with only group 7 present
                // give [SkuGroup.Item, group 7's Item].
                return SkuGroup.SkuItemExchangeCandidate.AdditionalSkuGroupMasterIds == null
                           ? new[] { SkuGroup.Item }
                           : new[] { SkuGroup.Item }
                           .Concat(
                                SkuGroup.SkuItemExchangeCandidate.AdditionalSkuGroupMasterIds
                               .Select(x => SubsequentSkuGroups.FirstOrDefault(y => y.Id == x)?.Item)
                               .Where(x => x != null)
                               .EmptyIfNull())
                           .ToArray();
            }
        }

        public SkuItemMaster CreateExchangeResultDisplay()
        {
            var skuItemMasters = ExchangeSkuItemMasters;
            if (skuItemMasters == null) return null;

            // Gathers every reward not flagged as excluded into one synthetic item whose Value
            // stays 0. With attaches the master repository so the item's derived reward properties
            // can be computed.
            var rewardPlans = skuItemMasters.SelectMany(x => x.Rewards.Where(y => !y.IsExcludedRewardOfExchange))
                                            .ToArray();

            return new SkuItemMaster
            {
                Rewards = rewardPlans,
            }.With(_masters);
        }

        public SkuItemMaster CreateExcludedRewardsOfExchangeDisplay()
        {
            var skuItemMasters = ExchangeSkuItemMasters;
            if (skuItemMasters == null) return null;

            // Takes exactly the rewards that CreateExchangeResultDisplay leaves out.
            var rewardPlans = skuItemMasters.SelectMany(x => x.Rewards.Where(y => y.IsExcludedRewardOfExchange))
                                            .ToArray();
            // The synthetic item carries the summed Value; for example, items of 120 and 480 give
            // 600.
            var totalPrice = skuItemMasters.Sum(x => x.Value);

            return new SkuItemMaster
            {
                Rewards = rewardPlans,
                Value = totalPrice,
            }.With(_masters);
        }

        #region MASTER

        public SkuGroup SkuGroup { get; set; }
        public SkuGroup[] SubsequentSkuGroups { get; set; }

        #endregion

        #region CONSTRUCTOR

        public SkuLineupItem()
        {
        }

        public SkuLineupItem(SkuGroup skuGroup, SkuGroup[] subsequentSkuGroups)
        {
            SkuGroup = skuGroup;
            SubsequentSkuGroups = subsequentSkuGroups;
        }

        static SkuLineupItem()
        {
            TypeRepository.Register(typeof(SkuLineupItem), new ComplexTypeInfo(
                typeof(SkuLineupItem),
                new[]
                    {
                    new RecordFieldInfo( typeof(SkuGroup), "sku_group", 0, false),
                    new RecordFieldInfo( typeof(SkuGroup[]), "subsequent_sku_groups", 1, false)
                },
                -431976617,
                () => new SkuLineupItem(),
                null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return SkuGroup;
                case 1: return SubsequentSkuGroups;
                default: return null;
            }
        }

        /// <summary>
        /// No field of this record is numeric, so GetNumber always returns the default and
        /// SetNumber ignores every index.
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                default: return default(Number);
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: SkuGroup = (SkuGroup)value; break;
                case 1: SubsequentSkuGroups = (SkuGroup[])value; break;
                default: break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                default: break;
            }
        }

        #endregion

        #region METHOD

        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            // Both child members receive the same repository, and null members are skipped.
            SkuGroup?.SetRepository(repository);
            SubsequentSkuGroups?.SetRepository(repository);
        }

        private MasterRepository MasterRepository => _masters;

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            SkuGroup?.SetRepository(repository);
            SubsequentSkuGroups?.SetRepository(repository);
        }

        #endregion
    }
}
