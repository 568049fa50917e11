/*
 * Soldier pairs a master id with a quantity and derives costs, healing and creation times, power,
 * march speed and payload by scaling the per-unit values of its SoldierMaster by Quantity. Ability
 * gains from the city ability of the sync repository's OffenseSoldierRepository adjust the costs
 * and times. Both repositories must be set first, either through the IDependent setters or copied
 * from another soldier, because SoldierMaster and every gain lookup read them. Soldiers built by
 * New, Merge and Except take their repositories from an existing soldier this way.
 * SoldierExtensions combine collections by grouping on MasterId and summing quantities.
 */
using WelneLio.Inventories;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Belsavio.DataModels
{
    public class Soldier : IRecordAccessor, IRecordNumberAccessor, IIdentifiable, IDependent<SyncRepository>, IDependent<MasterRepository>
    {
        protected SyncRepository _inventories;
        protected MasterRepository _masters;

        /// <summary>
        /// Read through _inventories on each access, so it follows whichever sync repository was
        /// set last.
        /// </summary>
        OffenseSoldierRepository _repository => _inventories.OffenseSoldierRepository;

        /// <summary>
        /// Shares both repository references of other rather than copying their contents; other
        /// must not be null.
        /// </summary>
        internal void SetRepository(Soldier other)
        {
            _masters = other._masters;
            _inventories = other._inventories;
        }

        /// <summary>
        /// The new soldier gets this soldier's repositories, so its costs and master data can be
        /// read at once.
        /// </summary>
        public Soldier New(long quantity)
        {
            var soldier = new Soldier(MasterId, quantity);
            soldier.SetRepository(this);
            return soldier;
        }

        public string Name => SoldierMaster.Name;
        public int ImageId => SoldierMaster.ImageId;

        // 維持費
        internal long GetHourlyOutgo()
            => Quantity * SoldierMaster.HourlyOutgo;

        /// <summary>
        /// 治療コストを取得する。
        /// Quantity = 治療対象数となる。
        /// </summary>
        /// <param name="isLightMode">軽傷の場合はtrue</param>
        IEnumerable<ParameterIndexedValue> GetHealingCosts(bool isLightMode)
            => GetHealingCostsPerOneSoldier(isLightMode).Multiply(Quantity);

        /// <summary>
        /// Per-unit costs only; the light-mode flag chooses between the master's two cost lists.
        /// </summary>
        IEnumerable<ParameterIndexedValue> GetHealingCostsPerOneSoldier(bool isLightMode)
            => isLightMode ? SoldierMaster.LightModeHealingCosts : SoldierMaster.HealingCosts;
        // 治療費
        internal IEnumerable<ParameterIndexedValue> GetGainedtHealingCosts(bool isLightMode)
        {
            // Costs are divided by the gain ratio, so a ratio of 2 halves every resource amount.
            var ratio = _repository.CityAbility.GetActiveBoostedGain(AbilityCode.GetSoldierHealingCost(SoldierMaster), sum: true);
            return GetHealingCosts(isLightMode).Multiply(1.0 / ratio.GainToRatio()); // アビリティの増減を加味したコスト
        }

        /// <summary>
        /// 治療完了までの秒数。
        /// Quantity = 治療対象数となる。
        /// </summary>
        /// <param name="isLightMode">軽傷の場合はtrue</param>
        internal double GetHealingSeconds(bool isLightMode)
        {
            // Example: 10 soldiers at 30 seconds each gives 300 seconds, with no ability
            // adjustment applied.
            var time = isLightMode ? SoldierMaster.LightModeHealingSeconds : SoldierMaster.HealingSeconds;
            return Quantity * time;
        }

        /// <summary>
        /// 治療対象数または資源によって制限される治療可能数。
        /// </summary>
        public QuantityAndCosts GetPayableHealingQuantity<T>(IEnumerable<T> resources, bool isLightMode) where T : IIndexedValue
        {
            // Zero and negative quantities both return nothing payable, without reading the
            // ability repository.
            if (!(Quantity > 0))
                return new QuantityAndCosts(0, Enumerable.Empty<ParameterIndexedValue>());

            // 一人当たりの治療にかかるコスト
            var perOneCosts = GetHealingCostsPerOneSoldier(isLightMode);

            // The raw gain is passed on rather than its ratio, and Quantity caps the result at the
            // number to be treated.
            var gain = _repository.CityAbility.GetActiveBoostedGain(AbilityCode.GetSoldierHealingCost(SoldierMaster), sum: true);
            return resources.GetPayableQuantity(perOneCosts, gain, Quantity);
        }

        // 生産費用。
        IEnumerable<ParameterIndexedValue> GetCreationCosts()
            => SoldierMaster.Costs.Multiply(Quantity);
        // 生産コスト
        internal IEnumerable<ParameterIndexedValue> GetGainedCreationCosts()
        {
            // Same scheme as healing: the total creation cost is divided by the ability's gain
            // ratio.
            var ratio = _repository.CityAbility.GetActiveBoostedGain(AbilityCode.GetSoldierCreationCost(SoldierMaster), sum: true);
            return GetCreationCosts().Multiply(1.0 / ratio.GainToRatio()); // アビリティの増減を加味したコスト
        }

        // 生産時間。
        long GetCreationSeconds()
            => Quantity * SoldierMaster.CreationSeconds;

        // 生産時間
        internal int GetGainedCreationSeconds()
        {
            // The total seconds are divided by the speed ratio and then truncated by the int cast;
            // 1000 seconds at a ratio of 1.5 gives 666.
            var gain = _repository.CityAbility.GetActiveBoostedGain(AbilityCode.GetSoldierCreationSpeed(SoldierMaster), sum: true);
            return (int)(GetCreationSeconds() / gain.GainToRatio());
        }
        // 資源によって制限される生産可能数。
        public QuantityAndCosts GetPayableCreationQuantity<T>(IEnumerable<T> resources) where T : IIndexedValue
        {
            // Quantity is not used here; long.MaxValue leaves the resources as the only limit on
            // the count.
            var costs = SoldierMaster.Costs;
            var gain = _repository.CityAbility.GetActiveBoostedGain(AbilityCode.GetSoldierCreationCost(SoldierMaster), sum: true);
            return resources.GetPayableQuantity(costs, gain, long.MaxValue);
        }

        // 戦力
        public long GetPower() => SoldierMaster.Power * Quantity;

        // 行軍速度
        public double GetMarchSpeed(Valiant valiant)
            => _inventories.OffenseSoldierRepository.GetMarchSpeedGain(valiant).GainToRatio() * SoldierMaster.MarchSpeed * Quantity;

        // 積載量
        public int GetPayload(Valiant valiant, bool isCollection)
            => (int)(GetSinglePayload(valiant, isCollection) * Quantity);

        /// <summary>
        /// Per-unit payload scaled by the gain ratio; GetPayload multiplies this by Quantity and
        /// truncates to int.
        /// </summary>
        public double GetSinglePayload(Valiant valiant, bool isCollection)
            => _inventories.OffenseSoldierRepository.GetPayloadGain(valiant, isCollection).GainToRatio() * SoldierMaster.Payload;

        /// <summary>
        /// Also the source of the IIdentifiable Id and the key used to look up SoldierMaster.
        /// </summary>
        public int MasterId { get; set; }

        public long Quantity { get; set; } = 0;

        /// <summary>
        /// Used by the factory registered in the static constructor.
        /// </summary>
        public Soldier()
        { }

        public Soldier(int masterId, long quantity)
        {
            MasterId = masterId;
            Quantity = quantity;
        }

#region automatically generated by DevelopingToys

    /// <summary>
    /// Registers the record layout with master_id at index 0 and quantity at index 1; these indices
    /// must match the switch cases in the accessors below.
    /// </summary>
    static Soldier() {
        GeneratedCommon.Reflection.TypeRepository.Register(typeof(Soldier),
            new GeneratedCommon.Reflection.ComplexTypeInfo(typeof(Belsavio.DataModels.Soldier), new GeneratedCommon.Reflection.RecordFieldInfo[]{new GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "master_id", 0, true), new GeneratedCommon.Reflection.RecordFieldInfo(typeof(long), "quantity", 1, true)}, -1236270505, () => new Soldier(), null));
    }
    /// <summary>
    /// An unknown index returns null rather than throwing.
    /// </summary>
    object GeneratedCommon.Reflection.IRecordAccessor.Get(int index) {
	switch(index) {
	case 0: return MasterId;
	case 1: return Quantity;
	}
	return null;
    }

    /// <summary>
    /// An unknown index yields a default Number.
    /// </summary>
    Number GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index) {
	switch(index) {
	case 0: return (Number)MasterId;
	case 1: return (Number)Quantity;
	}
	return new Number();
    }
    /// <summary>
    /// The value must be boxed exactly as int or long, or unboxing throws; unknown indices are
    /// ignored.
    /// </summary>
    void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value) {
	switch(index) {
	case 0: MasterId = (int)(value); break;
	case 1: Quantity = (long)(value); break;
	}
    }

    void GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, Number value) {
	switch(index) {
	case 0: MasterId = (int)(value); break;
	case 1: Quantity = (long)(value); break;
	}
    }
    // For WelneLio.Inventories.IIdentifiable
    Identity WelneLio.Inventories.IIdentifiable.Id => MasterId.ToIdentity();

    // For GeneratedCommon.IDependent<SyncRepository>
    void GeneratedCommon.IDependent<SyncRepository>.SetRepository(SyncRepository repository) {
        _inventories = repository;
    }

    MasterRepository MasterRepository => _masters;

    // For GeneratedCommon.IDependent<MasterRepository>
    void GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository) {
        _masters = repository;
    }

    /// <summary>
    /// Looked up on every access and never cached, so _masters must already be set.
    /// </summary>
    public SoldierMaster SoldierMaster => MasterRepository.GetSoldier(MasterId);
}

#endregion

    public static class SoldierExtensions
    {
        /// <summary>
        /// A null collection counts as 0, and null entries are skipped.
        /// </summary>
        public static long GetQuantity(this IEnumerable<Soldier> soldiers)
        {
            if (soldiers == null)
                return 0;

            return soldiers.Where(s => s != null).Select(x => x.Quantity).Sum();
        }

        /// <summary>
        /// Example: [A:3, B:2, A:4] becomes [A:7, B:2] as new Soldier objects, in order of first
        /// appearance, and the inputs are left unchanged. The source is enumerated twice, once for
        /// grouping and once for the repository donor.
        /// </summary>
        public static IEnumerable<Soldier> Merge(this IEnumerable<Soldier> source)
        {
            var merged = source
                .GroupBy(x => x.MasterId)
                .Select(x => new Soldier(x.Key, x.Select(y => y.Quantity).Sum()))
                .ToArray();

            var item = source.FirstOrDefault();
            foreach (var m in merged)
                m.SetRepository(item);

            return merged;
        }

        /// <summary>
        /// Concatenates the two sequences and merges the result, so equal master ids across both
        /// are summed.
        /// </summary>
        public static IEnumerable<Soldier> Merge(this IEnumerable<Soldier> source, IEnumerable<Soldier> items)
        {
            var merged = source.Concat(items);
            return merged.Merge();
        }

        public static IEnumerable<Soldier> Merge(this IEnumerable<IEnumerable<Soldier>> attendees)
        {
            // Flattens every group first, so the same master id in different groups sums into one
            // soldier.
            var merged = attendees
                .SelectMany(x => x)
                .GroupBy(x => x.MasterId)
                .Select(x => new Soldier(x.Key, x.Select(y => y.Quantity).Sum()))
                .ToArray();

            // The first soldier found across the groups supplies the repositories; with no soldiers
            // there are no merged soldiers to set.
            var item = attendees?.SelectMany(x => x).FirstOrDefault();
            foreach (var m in merged)
                m.SetRepository(item);

            return merged;
        }

        /// <summary>
        /// Lazy: nothing runs until the result is enumerated. Example: source [A:10], items [A:4,
        /// B:2] yields only A:6, because B ends at -2 and is dropped.
        /// </summary>
        public static IEnumerable<Soldier> Except(this IEnumerable<Soldier> source, IEnumerable<Soldier> items)
        {
            // Taken before items is replaced by negated copies, which carry no repositories.
            var item = items.FirstOrDefault() ?? source.FirstOrDefault();

            items = items.Select(x => new Soldier(x.MasterId, -x.Quantity));

            // The negated copies, summed with the source quantities, subtract each master's
            // amount.
            foreach (var x in source.Merge(items).ToArray())
            {
                if (x.Quantity <= 0)
                    continue;

                // Sets the repositories from items, or from source when items is empty, on every
                // soldier returned.
                x.SetRepository(item);
                yield return x;
            }
        }

        public static IEnumerable<SoldierMaster> Order(this IEnumerable<SoldierMaster> source)
            => source.OrderBy(x => x.Tier).ThenBy(x => x.Id);

        /// <summary>
        /// Needs the repositories set, because each comparison reads SoldierMaster.
        /// </summary>
        public static IEnumerable<Soldier> Order(this IEnumerable<Soldier> source)
            => source.OrderBy(x => x.SoldierMaster.Tier).ThenBy(x => x.SoldierMaster.Id);

        /// <summary>
        /// Ties on both keys keep their input order, since OrderBy is a stable sort.
        /// </summary>
        public static IEnumerable<Soldier> OrderByTypeThenByTier(this IEnumerable<Soldier> source)
            => source.OrderBy(x => x.SoldierMaster.Type).ThenBy(x => x.SoldierMaster.Tier);
    }
}
