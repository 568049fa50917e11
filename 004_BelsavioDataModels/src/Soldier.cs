/*
 * Serializable record of a soldier type and a count, which turns the per-soldier values of its
 * SoldierMaster into totals for march speed, payload, upkeep, healing, creation and power. Totals
 * multiply the master value by Quantity and then apply a gain ratio from the city ability or the
 * offense soldier repository. Both repositories must be set, through the IDependent SetRepository
 * calls or by copying from another soldier, before any computed member is read. Otherwise _masters
 * or _inventories is null. The static constructor registers the two-field layout that Get and Set
 * use by index.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;
using System.Collections.Generic;
using System.Linq;

namespace Belsavio.DataModels
{
    public class Soldier : IRecordAccessor, IIdentifiable, IDependent<MasterRepository>, IDependent<SyncRepository>
    {
        protected MasterRepository _masters;
        protected SyncRepository _inventories;

        // March
        public double GetMarchSpeed(Valiant valiant) => _inventories.OffenseSoldierRepository.GetMarchSpeedGain(valiant).GainToRatio() * this.SoldierMaster.MarchSpeed * this.Quantity;

        // Resource
        public int GetPayload(Valiant valiant, bool isCollection) => (int)(GetSinglePayload(valiant, isCollection) * this.Quantity);
        /// <summary>
        /// Per-soldier payload is the master payload times the gain ratio; GetPayload multiplies it
        /// by Quantity and truncates to int. With payload 10, ratio 1.5 and quantity 3: 15 per
        /// soldier, 45 in total.
        /// </summary>
        public double GetSinglePayload(Valiant valiant, bool isCollection) => _inventories.OffenseSoldierRepository.GetPayloadGain(valiant, isCollection).GainToRatio() * this.SoldierMaster.Payload;

        // Repository
        private OffenseSoldierRepository _repository
        {
            get => _inventories.OffenseSoldierRepository;
        }
        /// <summary>
        /// Shares the other soldier's repository references, so a copy computes against the same
        /// masters and inventories.
        /// </summary>
        internal void SetRepository(Soldier other)
        {
            _masters = other._masters;
            _inventories = other._inventories;
        }

        /// <summary>
        /// Same master with a new count; without SetRepository every computed member of the copy
        /// would hit null repositories.
        /// </summary>
        public Soldier New(long quantity)
        {
            var s = new Soldier(this.MasterId, quantity);
            s.SetRepository(this);
            return s;
        }

        public string Name => this.SoldierMaster.Name;
        public int ImageId => this.SoldierMaster.ImageId;
        #region Common

        /// <summary>
        /// Multiplied in long, so large quantities don't overflow int here.
        /// </summary>
        internal long GetHourlyOutgo() => this.Quantity * this.SoldierMaster.HourlyOutgo;

        #endregion

        #region Healing
        private IEnumerable<ParameterIndexedValue> GetHealingCosts(bool isLightMode) => this.GetHealingCostsPerOneSoldier(isLightMode).Multiply(this.Quantity);
        private IEnumerable<ParameterIndexedValue> GetHealingCostsPerOneSoldier(bool isLightMode) => isLightMode ? this.SoldierMaster.LightModeHealingCosts : this.SoldierMaster.HealingCosts;

        /// <summary>
        /// Totals are divided by the gain ratio, so a ratio of 2 halves every healing cost.
        /// </summary>
        internal IEnumerable<ParameterIndexedValue> GetGainedtHealingCosts(bool isLightMode)
        {
            var gain = _repository.CityAbility.GetActiveBoostedGain(AbilityCode.GetSoldierHealingCost(this.SoldierMaster), true);
            return GetHealingCosts(isLightMode).Multiply(1 / gain.GainToRatio()); ;
        }

        /// <summary>
        /// Raw total for Quantity soldiers; no gain is applied here.
        /// </summary>
        internal double GetHealingSeconds(bool isLightMode)
        {
            double healingSeconds = isLightMode ? this.SoldierMaster.LightModeHealingSeconds : this.SoldierMaster.HealingSeconds;
            return this.Quantity * healingSeconds;
        }


        /// <summary>
        /// An empty or negative stock returns zero and no costs without touching the repositories.
        /// Otherwise the current Quantity is the upper bound on how many can be paid for.
        /// </summary>
        public QuantityAndCosts GetPayableHealingQuantity<T>(IEnumerable<T> resources, bool isLightMode) where T : IIndexedValue
        {
            if (this.Quantity <= 0)
            {
                return new QuantityAndCosts(0, Enumerable.Empty<ParameterIndexedValue>());
            }
            else
            {
                var costs = GetHealingCostsPerOneSoldier(isLightMode);
                var gain = _repository.CityAbility.GetActiveBoostedGain(AbilityCode.GetSoldierHealingCost(this.SoldierMaster), true);
                var result = resources.GetPayableQuantity(costs, gain, this.Quantity);
                return result;
            }
        }
        #endregion

        #region Creation
        private IEnumerable<ParameterIndexedValue> GetCreationCosts() => this.SoldierMaster.Costs.Multiply(Quantity);

        internal IEnumerable<ParameterIndexedValue> GetGainedCreationCosts()
        {
            var gain = _repository.CityAbility.GetActiveBoostedGain(AbilityCode.GetSoldierCreationCost(this.SoldierMaster), true);
            return GetCreationCosts().Multiply(1 / gain.GainToRatio());
        }

        private long GetCreationSeconds() => Quantity * this.SoldierMaster.CreationSeconds;
        internal int GetGainedCreationSeconds()
        {
            var gain = _repository.CityAbility.GetActiveBoostedGain(AbilityCode.GetSoldierCreationSpeed(this.SoldierMaster), true);
            // Total seconds are divided by the speed ratio and truncated to int: 100 soldiers at
            // 30 s with ratio 1.2 give 3000 / 1.2 = 2500.
            return (int)(GetCreationSeconds() / gain.GainToRatio());
        }

        /// <summary>
        /// Unlike healing, there's no quantity check, and the bound is long.MaxValue, so only the
        /// resources limit the result.
        /// </summary>
        public QuantityAndCosts GetPayableCreationQuantity<T> (IEnumerable<T> resources) where T : IIndexedValue
        {
            var costs = this.SoldierMaster.Costs;
            var gain = _repository.CityAbility.GetActiveBoostedGain(AbilityCode.GetSoldierCreationCost(this.SoldierMaster), true);
            var result = resources.GetPayableQuantity(costs, gain, long.MaxValue);
            return result;
        }

        #endregion

        #region Power
        public long GetPower() => this.Quantity * this.SoldierMaster.Power;
        #endregion Power

        #region RecordAccessor
        public int MasterId { get; set; }
        public long Quantity { get; set; }


        public Soldier()
        {
        }

        public Soldier(int masterId, long quantity)
        {
            this.MasterId = masterId;
            this.Quantity = quantity;
        }

        public Soldier(Soldier x) : this(x.MasterId, x.Quantity)
        {
        }

        static Soldier()
        {
            // Field names and indices here must match the Get and Set switches; New is the factory
            // passed in for instances.
            TypeRepository.Register(typeof(Soldier), new ComplexTypeInfo(typeof(Soldier),
                new[]
                {
                    new RecordFieldInfo(typeof(int), "master_id", 0),
                    new RecordFieldInfo(typeof(long), "quantity", 1),
                },
                -1434166497, New, null));
        }

        private static Soldier New() => new Soldier();


        /// <summary>
        /// An index other than 0 or 1 returns null.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return MasterId;
                case 1: return Quantity;
                default: return null;
            }
        }

        /// <summary>
        /// The casts unbox, so value must be a boxed int for index 0 and a boxed long for index 1,
        /// or an InvalidCastException is thrown; other indices are ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: MasterId = (int)value; break;
                case 1: Quantity = (long)value; break;
                default: break;
            }
        }
        #endregion RecordAccessor

        #region WelneLio.Inventories.IIdentifiable
        /// <summary>
        /// Identity comes from MasterId only, so two soldiers of the same master share an id
        /// whatever their quantity.
        /// </summary>
        Identity IIdentifiable.Id => this.MasterId;
        #endregion

        #region GeneratedCommon.IDependent<MasterRepository>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
        }
        #endregion

        /// <summary>
        /// Looked up from the master data on every access, not cached.
        /// </summary>
        public SoldierMaster SoldierMaster => _masters.GetSoldier(this.MasterId);

        #region IDependent<SyncRepository> 実装
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
        }
        #endregion
    }
}
