/*
 * Computes a city's ability totals by merging several sources. The sources are building grades
 * (including the base castle and non-boost VIP entries), learned research grades, boosts (from
 * boost jobs, the effective title and boost-typed VIP entries) and the current world ability. Each
 * source and their union sit in their own LazyIndexedDictionary, built from a delegate that reads
 * the parent repository. Queries pair this city with the hero through Concat and read Value, Gain
 * or Boost entries from both. Invalidate clears every dictionary before raising AbilityChanged, so
 * the next read builds them again from the parent's current inventories.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Subjects;
using WelneLio;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    public partial class CityAbility : IResearchAbilityLearner, IAbilityLearner, IAbilityRepository, IPrimitiveAbilityRepository
    {
        /// <summary>
        /// Every inventory, master, clock and user lookup goes through this parent; the
        /// expression-bodied properties below read it again on each access rather than keeping
        /// copies.
        /// </summary>
        private readonly SyncRepository _parent;

        private readonly int _academyMasterId;
        /// <summary>
        /// Fetched from the masters on every access, not cached, so research grade lookups always
        /// see the masters the parent currently holds.
        /// </summary>
        private AbilityMaster _academyAbility => Masters.GetAcademyAbility();
        private INotifyItemChangedInventory<BuildingOutline> _buildingOutlines => _parent.BuildingOutlines;
        public INotifyItemChangedInventory<AbilityLearning> Researches => _parent.Researches;
        private INotifyItemChangedInventory<Job> _jobs => _parent.Jobs;

        private MasterRepository Masters => _parent.Masters;
        public WatchtowerAbility WatchtowerAbility => AbilityLearnerExtensions.WatchtowerAbility(this);
        /// <summary>
        /// Reads only this city's combined dictionary, not the hero, and needs the untyped
        /// Watchtower code's Value entry to be at least 1.
        /// </summary>
        public bool HasWatchtowerAbility => Abilities.Get(AbilityCode.Watchtower.With(AbilityType.Value)) >= 1;
        public bool HasScoutAbility => Abilities.Get(AbilityCode.Scout.With(AbilityType.Value)) >= 1;

        private Subject<Null> _AbilityChanged = new Subject<Null>();

        internal CityAbility(SyncRepository parent)
        {
            _parent = parent;
            _academyMasterId = MasterRepository.AcademyMasterId;

            // The dictionaries must exist before anything queries Abilities or GetItemizedGain, so
            // they are created here before the subscription below can fire.
            InitializedAbilityDictionaries();

            // A research change only resets the enhancer slot count; the ability dictionaries
            // themselves are cleared only by Invalidate.
            Researches.Changed.Subscribe(x => ClearGetUnlockedEnhancerSlotCount());
        }

        public BuildingOutline Academy => _parent.BuildingRepository.GetBuilding(_academyMasterId);
        public ValiantHero Hero => _parent.Hero.Item;

        public int GetActiveBoostedGain(ParameterCode pc) => Concat(Hero).GetBoostedGain(pc.Ability(), false);
        public int GetActiveBoostedGain(AbilityCode ac, bool sum = false) => Concat(Hero).GetBoostedGain(ac.GetUntypedCode(), sum);
        public int GetActiveBoostedGainedValue(ParameterCode pc)   => (int)Concat(Hero).GetBoostedGainedValue(pc.Ability(), true);
        public int GetActiveBoostedGainedValue(AbilityCode ac, bool sum=false) => (int)Concat(Hero).GetBoostedGainedValue(ac, sum);

        /// <summary>
        /// The non-boost overloads forward with a boostRate of 0, so every path ends in the
        /// AbilityCode version below.
        /// </summary>
        int IPrimitiveAbilityRepository.GetActiveGainedValue(ParameterCode pc) => ((IPrimitiveAbilityRepository)this).GetActiveGainedValueWithSpecifyBoost(pc, 0);
        int IPrimitiveAbilityRepository.GetActiveGainedValue(AbilityCode ac, bool sum) => ((IPrimitiveAbilityRepository)this).GetActiveGainedValueWithSpecifyBoost(ac, sum, 0);
        int IPrimitiveAbilityRepository.GetActiveGainedValueWithSpecifyBoost(ParameterCode pc, int boostRate) => ((IPrimitiveAbilityRepository)this).GetActiveGainedValueWithSpecifyBoost(pc.Ability(), true, boostRate);
        /// <summary>
        /// Both the Value and the Gain entries are read from the city and hero together. The normal
        /// gain and the extra boostRate are each turned into ratios and multiplied. The product
        /// goes back to a gain and is then applied as a ratio to the value, so the two rates
        /// compound instead of being added.
        /// </summary>
        int IPrimitiveAbilityRepository.GetActiveGainedValueWithSpecifyBoost(AbilityCode ac, bool sum, int boostRate)
        {
            var repositories = Concat(Hero);
            var value = repositories.Get(ac, AbilityType.Value, sum);
            var normalRatio = repositories.Get(ac, AbilityType.Gain, sum).GainToRatio();
            var boostRatio  = boostRate.GainToRatio();
            var gain = (normalRatio * boostRatio).RatioToGain();
            // The cast to int drops the fractional part toward zero after the ratio is applied.
            return (int)(value * gain.GainToRatio());
        }
        internal int GetActiveValue(ParameterCode pc)    => Concat(Hero).Get(pc.Ability(), AbilityType.Value, false);
        internal int GetActiveValue(AbilityCode ac, bool sum = false)  => Concat(Hero).Get(ac, AbilityType.Value, sum);

        /// <summary>
        /// The city always comes first. With no hero only the city is yielded. A missing hero
        /// contributes its captured-and-absent repository in place of its own abilities.
        /// </summary>
        internal IEnumerable<IAbilityRepository> Concat(Valiant v)
        {
            yield return this;
            if (v == null) yield break;
            // The cast requires the argument to be a ValiantHero; within this class it is only
            // called with Hero.
            if (((ValiantHero)v).IsMissing)
                yield return v.CapturedAndAbsentAbilityRepository;
            else
                yield return v;
        }

        /// <summary>
        /// Unlike the single-hero overload, each valiant is yielded as it stands, with no missing
        /// check.
        /// </summary>
        internal IEnumerable<IAbilityRepository> Concat(IEnumerable<Valiant> valiants)
        {
            yield return this;
            if (valiants == null) yield break;
            foreach (var v in valiants)
                yield return v;
        }

        public IndexedDictionary Abilities => _abilities.Abilities;

        LazyIndexedDictionary _abilities;
        LazyIndexedDictionary _buildingAbilities;
        LazyIndexedDictionary _researchAbilities;
        LazyIndexedDictionary _boostAbilities;
        LazyIndexedDictionary _worldAbilities;

        private void InitializedAbilityDictionaries()
        {
            // The combined dictionary draws on the same four generators as the per-source
            // dictionaries below. It therefore holds every entry they hold, with all of them
            // passed through the same situation-type mapping.
            _abilities = new LazyIndexedDictionary(
                () => GetBuildingAbilities()
                       .Concat(GetResearchAbilities())
                       .Concat(GetBoostAbilities())
                       .Concat(GetWorldAbilities())
                , GetActualAbilitySituationType);

            _buildingAbilities = new LazyIndexedDictionary(GetBuildingAbilities, GetActualAbilitySituationType);
            _researchAbilities = new LazyIndexedDictionary(GetResearchAbilities, GetActualAbilitySituationType);
            _boostAbilities    = new LazyIndexedDictionary(GetBoostAbilities, GetActualAbilitySituationType);
            _worldAbilities    = new LazyIndexedDictionary(GetWorldAbilities, GetActualAbilitySituationType);
        }

        /// <summary>
        /// Free, alone or combined with Present, is treated as Constant. Every other value, such as
        /// Present alone, passes through unchanged.
        /// </summary>
        private AbilitySituationType GetActualAbilitySituationType(AbilitySituationType situationType)
        {
            switch (situationType)
            {
                case AbilitySituationType.Free:
                case AbilitySituationType.Free | AbilitySituationType.Present:
                    return AbilitySituationType.Constant;

                default: return situationType;
            }
        }

        /// <summary>
        /// All five are cleared together so that Abilities (the union) and the per-source views
        /// used by GetItemizedGain never disagree.
        /// </summary>
        private void ClearAbilityDictionaries()
        {
            _abilities.Clear();
            _buildingAbilities.Clear();
            _researchAbilities.Clear();
            _boostAbilities.Clear();
            _worldAbilities.Clear();
        }

        private IEnumerable<AbilityIndexedValue> GetBuildingAbilities()
        {
            // Each building contributes the abilities of its current grade, before the base castle
            // and VIP entries.
            foreach (var building in BuildingOutlines)
            {
                var gradeInfo = building.GradeInfo;
                foreach (var abilityIndexValue in gradeInfo.GetCurrentAbilities())
                    yield return abilityIndexValue;
            }

            // ベースの城に乗っている能力
            {
                // A missing base-ability list is skipped rather than enumerated.
                var baseAbilities = Masters.GetBaseAbilities;
                if (baseAbilities != null)
                {
                    foreach (var baseAbility in baseAbilities)
                        yield return baseAbility;
                }
            }

            // VIP
            if (_parent.VipRepository.HasActivatingVip)
            {
                // Only non-Boost VIP entries belong to the building source; GetBoostAbilities
                // takes the Boost-typed ones, so each VIP entry lands in exactly one source. A
                // rank with no ability list yields nothing.
                var abilities = _parent.VipRepository.CurrentVipRankMaster.Abilities?
                    .Where(x => x.Index.Type != AbilityType.Boost);
                if (abilities != null)
                {
                    foreach (var ability in abilities)
                        yield return ability;
                }
            }
        }

        private IEnumerable<AbilityIndexedValue> GetResearchAbilities()
        {
            // No research inventory means no research abilities.
            if (ResearcheItems == null) yield break;

            foreach (var researche in ResearcheItems)
            {
                // The grade is looked up by the tree, node and grade recorded in the learning, and
                // all of that grade's abilities are yielded.
                var grade = _academyAbility.GetGrade(researche.TreeId, researche.NodeId, researche.Grade);
                foreach (var ability in grade.Abilities)
                    yield return ability;
            }
        }

        private IEnumerable<AbilityIndexedValue> GetBoostAbilities()
        {
            // 所持しているアイテム・施設段階に応じたアイテム
            var items = _parent.Jobs.Items.OfType<JobBoost>().Where(x => x.Code.ParameterCode.Type != ParameterType.None);
            foreach (var item in items)
            {
                var itemBoost = Masters.GetConsumableValue(item.Code, item.Code.Variation) as ConsumableValueMasterBoost;
                var gainType = item.Code.ParameterCode.Ability(AbilityType.Boost);

                // If the consumable master is absent or not a boost value, the entry is still
                // yielded with percentage 0.
                yield return new AbilityIndexedValue(gainType, itemBoost?.Percentage ?? 0);
            }

            // 名誉称号
            {
                // A missing user or a missing effective title contributes nothing.
                var effectiveTitleMaster = _parent.User.Item?.EffectiveTitleMaster;
                if (effectiveTitleMaster != null)
                {
                    foreach (var ability in effectiveTitleMaster.Abilities)
                        yield return ability;
                }
            }

            // VIP
            if (_parent.VipRepository.HasActivatingVip)
            {
                var abilities = _parent.VipRepository.CurrentVipRankMaster.Abilities?
                    .Where(x => x.Index.Type == AbilityType.Boost);

                if (abilities != null)
                {
                    foreach (var ability in abilities)
                        yield return ability;
                }
            }
        }

        private IEnumerable<AbilityIndexedValue> GetWorldAbilities()
        {
            var worldAbility = _parent.WorldAbility.Item;
            // An absent or expired world ability (checked against the parent's clock) yields
            // nothing, including no rank bonuses.
            if (worldAbility == null || worldAbility.IsExpired(_parent.Time)) yield break;
            foreach (var ability in worldAbility.WorldAbilityMaster.Abilities)
                yield return ability;

            // The rank bonuses below apply only when the user belongs to an alliance.
            var alliance = _parent.User.Item.Alliance;
            if (alliance == null) yield break;

            var r = worldAbility.RelatedRankings?.FirstOrDefault(x => x.AllianceId == alliance.Id);
            // The alliance's rank must be 100 or better: rank 100 receives the rank abilities,
            // while rank 101 or an alliance absent from the rankings receives none.
            if (r != null && r.Rank <= 100)
            {
                var abilities = worldAbility.WorldAbilityMaster.GetAbilitiesFromRank(r.Rank);
                foreach (var ability in abilities)
                    yield return ability;
            }
        }

        /// <summary>
        /// Splits a gain by source. The first three parts are the Gain entries of the hero (0 with
        /// no hero), the buildings and research. The fourth is the Boost entries of boost items
        /// plus world abilities. Display data for both typed codes accompany the numbers.
        /// </summary>
        public ItemizedGain GetItemizedGain(AbilityCode untypedCode, bool sum = true)
        {
            var gainCode = untypedCode.With(AbilityType.Gain);
            var boostCode = untypedCode.With(AbilityType.Boost);

            return new ItemizedGain(
                Hero?.Abilities.Get(gainCode, sum) ?? 0,
                _buildingAbilities.Abilities.Get(gainCode, sum),
                _researchAbilities.Abilities.Get(gainCode, sum),
                _boostAbilities.Abilities.Get(boostCode, sum) + _worldAbilities.Abilities.Get(boostCode, sum),
                Masters.GetAbilityDisplay(gainCode),
                Masters.GetAbilityDisplay(boostCode));
        }

        /// <summary>
        /// Combines the city with the hero, using the default arguments of GetBoostedGain.
        /// </summary>
        private int GetBoostedActiveGain(AbilityCode untypedCode) => Concat(Hero).GetBoostedGain(untypedCode);
        private int GetBoostedActiveGain(ParameterCode code) => GetBoostedActiveGain(code.Ability());

        public IEnumerable<AbilityDisplay> CreateAllAbilityDisplays() => Concat(Hero).CreateAllAbilityDisplays();

        #region IPrimitiveAbilityRepository

        public MasterRepository MasterRepository => _parent.Masters;
        IEnumerable<BuildingOutline> BuildingOutlines => _buildingOutlines.Items;
        IEnumerable<AbilityLearning> ResearcheItems => Researches.Items;

        #endregion

        /// <summary>
        /// Caches are cleared before notifying, so a subscriber that reads abilities in its handler
        /// sees them rebuilt from current data.
        /// </summary>
        internal void Invalidate()
        {
            ClearAbilityDictionaries();
            _AbilityChanged.OnNext(null);
        }
        public IObservable<Null> AbilityChanged => _AbilityChanged;

        /// <summary>
        /// The learner interfaces expose the academy's trees and research inventory, while its
        /// abilities are the city plus hero pair.
        /// </summary>
        IEnumerable<AbilityTreeMaster> IAbilityLearner.Trees => _academyAbility.Trees;
        INotifyItemChangedInventory<AbilityLearning> IAbilityLearner.Learnings => Researches;
        IEnumerable<IAbilityRepository> IAbilityLearner.Abilities => Concat(Hero);
        BuildingOutline IResearchAbilityLearner.GetBuilding() => Academy;
        RequiredRepository IResearchAbilityLearner.RequiredRepository => _parent.RequiredRepository;
        /// <summary>
        /// Each call builds a new AbilityLearningRepository over this instance.
        /// </summary>
        public AbilityLearningRepository GetAbilityLearning() => new AbilityLearningRepository(this);

        // ---- 基本パラメータ一覧 ---- //

        /// <summary>
        /// 物資庫容量 取得
        /// </summary>
        public int ResourceCapacity { get { return GetActiveBoostedGainedValue(ParameterCode.ResourceCapacity); } }

        /// <summary>
        /// 施設の建設・強化時間 増加効果 取得
        /// </summary>
        public int BuildingSpeedGain { get { return GetActiveBoostedGain(ParameterCode.BuildingSpeed); } }

        /// <summary>
        /// 施設の建設・強化時間 増加量ブースト効果 取得
        /// </summary>
        public int BuildingSpeedBoostedGain { get { return GetBoostedActiveGain(ParameterCode.BuildingSpeed); } }

        /// <summary>
        /// 兵器の生産時間 増加量ブースト効果 取得
        /// </summary>
        public int CraftSpeedBoostedGain { get { return GetBoostedActiveGain(ParameterCode.CraftSpeed); } }

        /// <summary>
        /// 兵器生産時資源消費量 増加量 取得
        /// </summary>
        public int CraftCostGain { get { return GetBoostedActiveGain(ParameterCode.CraftCost); } }

        /// <summary>
        /// 出征可能な隊の数 取得
        /// </summary>
        public int MarchSlotCount { get { return Masters.Operation.BasicMarchCount + GetActiveValue(ParameterCode.MarchCount); } }

        /// <summary>
        /// 隊の兵器積載量 取得
        /// </summary>
        public int MarchSoldierCapacity { get { return GetActiveBoostedGainedValue(ParameterCode.MarchSoldierCapacity); } }

        /// <summary>
        /// 援軍の兵器積載量 取得
        /// </summary>
        public int ReinforcementSoldierCapacity { get { return GetActiveBoostedGainedValue(ParameterCode.ReinforcementCapacity); } }

        /// <summary>
        /// 援軍の駐在可能数 取得
        /// </summary>
        public int ReinforcementSlotCount { get { return Masters.Operation.BasicReinforcementCount; } }

        /// <summary>
        /// 参加隊の兵器積載量 取得
        /// </summary>
        public int RallyAttackSoldierCapacity { get { return GetActiveBoostedGainedValue(ParameterCode.RallyAttackSoldierCapacity); } }

        /// <summary>
        /// 参加隊の出陣最大数 取得
        /// </summary>
        public int RallyAttackCount { get { return Masters.Operation.BasicRallyAttackCount; } }

        /// <summary>
        /// 参加隊受付時間短縮 取得
        /// </summary>
        public int RallyPreparationDurationSpeed { get { return GetActiveValue(ParameterCode.RallyPreparationDurationSpeed); } }

        /// <summary>
        /// 参加隊受付時間短縮のブースト 取得
        /// </summary>
        public int RallyPreparationDurationSpeedBoostedGain { get { return GetBoostedActiveGain(ParameterCode.RallyPreparationDurationSpeed); } }

        /// <summary>
        /// ジョブ即時完了のための基準時間
        /// </summary>
        public TimeSpan JobInstantlyCompletionTime
        {
            get
            {
                // Extra seconds come from the combined boosted gained value of the
                // instant-completion parameter.
                var addition = GetActiveBoostedGainedValue(ParameterCode.CompleteJobInstantlySeconds);
                // The VIP master's base seconds are added to that extra. For example, a base of
                // 300 and an extra of 60 give a six-minute threshold.
                return TimeSpan.FromSeconds(_parent.Masters.Vip.CompleteJobInstantlySeconds + addition);
            }
        }
    }
}
