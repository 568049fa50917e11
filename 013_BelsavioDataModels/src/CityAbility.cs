/*
 * Computes a city's combined abilities and the effect values derived from them. A lazily built
 * indexed dictionary merges ability entries from buildings and base masters, learned research, job
 * boosts, titles, VIP rank, an active world ability with its alliance ranking bonus, and
 * expedition collections. Invalidate clears that dictionary and signals AbilityChanged. Value
 * queries chain the city with the current hero's repository through Concat, use a fixed boost
 * value when one exists, and otherwise aggregate across that chain. Almost every input is read
 * through the parent SyncRepository at call time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Subjects;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    // 街自体が持つ能力
    public class CityAbility : IResearchAbilityLearner, IAbilityLearner, IAbilityRepository, IPrimitiveAbilityRepository
    {
        // - Fields -

        private readonly SyncRepository _parent;
        /// <summary>
        /// Cached once in the constructor; Academy uses it to find the academy building in the
        /// parent's building repository.
        /// </summary>
        private readonly int _academyMasterId;
        /// <summary>
        /// Filled on demand by the factory given in the constructor; Invalidate clears it so later
        /// reads see current inventories.
        /// </summary>
        private LazyIndexedDictionary _abilities;
        /// <summary>
        /// Exposed read-only through AbilityChanged and pushed to only from Invalidate.
        /// </summary>
        private Subject<Null> _AbilityChanged = new Subject<Null>();

        // - Builders & Properties -

        private AbilityMaster _academyAbility { get { return Masters.GetAcademyAbility(); } }
        /// <summary>
        /// Each of these properties reads through _parent on every access, so they always reflect
        /// its current inventories and masters.
        /// </summary>
        private INotifyItemChangedInventory<BuildingOutline> _buildingOutlines { get { return _parent.BuildingOutlines; } }
        public INotifyItemChangedInventory<AbilityLearning> Researches { get { return _parent.Researches; } }
        private INotifyItemChangedInventory<Job> _jobs { get { return _parent.Jobs; } }
        private MasterRepository Masters { get { return _parent.Masters; } }


        /// <summary>
        /// Delegates to an extension method, passing this city as the learner.
        /// </summary>
        public WatchtowerAbility WatchtowerAbility { get { return AbilityLearnerExtensions.WatchtowerAbility(this); } }


        public bool HasWatchtowerAbility
        {
            get
            {
                IndexedDictionary a = Abilities;
                // True when the aggregated value-typed watchtower entry is at least 1. This reads
                // only the city dictionary and leaves out hero abilities.
                return a.Get(AbilityCode.Watchtower.With(AbilityType.Value), false, AbilitySituationAggregationType.Includes) >= 1;
            }
        }
        public bool HasScoutAbility
        {
            get
            {
                // Same test as HasWatchtowerAbility, for the value-typed scout entry.
                return Abilities.Get(AbilityCode.Scout.With(AbilityType.Value), false, AbilitySituationAggregationType.Includes) >= 1;
            }
        }

        // - Constructors -

        internal CityAbility(SyncRepository parent)
        {
            _parent = parent;
            _academyMasterId = MasterRepository.AcademyMasterId;
            // The lambda defers every source until the dictionary is first built. Each source is
            // an iterator, so nothing is enumerated here. Entries are concatenated in this order:
            // building, research, boost, world, expedition. GetActualAbilitySituationType maps
            // each entry's situation as it is indexed.
            _abilities = new LazyIndexedDictionary(() => GetBuildingAbilities()
                                                                    .Concat(GetResearchAbilities())
                                                                    .Concat(GetBoostAbilities())
                                                                    .Concat(GetWorldAbilities())
                                                                    .Concat(GetExpeditionAbilities()), GetActualAbilitySituationType);
        }

        // - Methods -

        // 現在情報取得用
        /// <summary>
        /// 学院
        /// </summary>
        public BuildingOutline Academy
        {
            get
            {
                BuildingRepository br = _parent.BuildingRepository;
                // The academy is looked up by the master id cached in the constructor.
                BuildingOutline bo = br.GetBuilding(_academyMasterId);
                return bo;
            }
        }
        public ValiantHero Hero
        {
            get
            {
                // May be null when the parent's hero slot is empty; Concat accepts a null hero and
                // then yields only the city.
                ValiantHero valiant = _parent.Hero.Item;
                return valiant;
            }
        }

        /// 現在の能力効果
        public int GetActiveBoostedGain(ParameterCode pc) => GetActiveBoostedGain(pc.Ability());

        public int GetActiveBoostedGain(AbilityCode ac, bool sum = false)
        {
            // When GetFixedBoostValue returns a value, it is returned as-is and the hero-inclusive
            // aggregation is skipped.
            var fixedValue = GetFixedBoostValue(ac);
            if (fixedValue != null) return fixedValue.Value;

            // The boosted gain is read with the untyped form of the code, so the aggregation can
            // combine the typed entries under it.
            return Concat(Hero).GetBoostedGain(ac.GetUntypedCode(), sum);
        }

        public int GetActiveBoostedGainedValue(ParameterCode pc) => GetActiveBoostedGainedValue(pc.Ability());
        public int GetActiveBoostedGainedValue(AbilityCode ac, bool sum = false)
        {
            // Same fixed-value shortcut as GetActiveBoostedGain.
            var fixedValue = GetFixedBoostValue(ac);
            if (fixedValue != null) return fixedValue.Value;

            // The aggregated value is truncated toward zero by the int cast.
            return (int)Concat(Hero).GetBoostedGainedValue(ac, sum);
        }

        /// <summary>
        /// Both GetActiveGainedValue overloads delegate with a boost rate of 0. The ParameterCode
        /// overload goes through the ParameterCode variant below, so it always sums (sum is true).
        /// </summary>
        int IPrimitiveAbilityRepository.GetActiveGainedValue(ParameterCode pc) => ((IPrimitiveAbilityRepository)this).GetActiveGainedValueWithSpecifyBoost(pc, 0);
        int IPrimitiveAbilityRepository.GetActiveGainedValue(AbilityCode ac, bool sum) => ((IPrimitiveAbilityRepository)this).GetActiveGainedValueWithSpecifyBoost(ac, sum, 0);
        int IPrimitiveAbilityRepository.GetActiveGainedValueWithSpecifyBoost(ParameterCode pc, int boostRate)
                                            => ((IPrimitiveAbilityRepository)this).GetActiveGainedValueWithSpecifyBoost(pc.Ability(), true, boostRate);
        /// <summary>
        /// Multiplies the gain ratio and the boost ratio, converts the product back to a gain, then
        /// applies it to the value-typed entry. The city and hero are queried as one chain, so both
        /// contribute. The result is truncated by the int cast.
        /// </summary>
        int IPrimitiveAbilityRepository.GetActiveGainedValueWithSpecifyBoost(AbilityCode ac, bool sum, int boostRate)
        {
            // 計算: ブーストを考慮した効果量 = 能力値 × 能力効果倍率 × ブーストによる倍率
            var abilityRepository = Concat(Hero);

            var abilityValue = abilityRepository.Get(ac, type: AbilityType.Value, sum: sum);
            double gainRatio = abilityRepository.Get(ac, type: AbilityType.Gain, sum: sum).GainToRatio();

            double boostRatio = boostRate.GainToRatio();

            int finalGain = (gainRatio * boostRatio).RatioToGain();

            return (int)(abilityValue * finalGain.GainToRatio());
        }


        /// <summary>
        /// Value-typed lookup across city and hero without summing; MarchSlotCount and
        /// RallyPreparationDurationSpeed use it.
        /// </summary>
        internal int GetActiveValue(ParameterCode pc) => Concat(Hero).Get(pc.Ability(), type: AbilityType.Value, sum: false);
        internal int GetActiveValue(AbilityCode ac, bool sum = false) => Concat(Hero).Get(ac, type: AbilityType.Value, sum: sum);

        /// <summary>
        /// Yields the city first and the hero second, so every caller's aggregation sees the city's
        /// entries before the hero's.
        /// </summary>
        internal IEnumerable<IAbilityRepository> Concat(Valiant v)
        {
            // 本体
            yield return this;

            // 英雄の能力
            if (v == null) yield break;

            // The argument is cast to ValiantHero, so any Valiant passed here must be one.
            if (((ValiantHero)v).IsMissing)
            {
                // A missing hero contributes its captured-and-absent repository in place of its
                // own abilities.
                yield return v.CapturedAndAbsentAbilityRepository;
                yield break;
            }

            yield return v;
        }

        /// <summary>
        /// Unlike the single-hero overload, valiants here are yielded as they are, with no
        /// missing-hero check.
        /// </summary>
        internal IEnumerable<IAbilityRepository> Concat(IEnumerable<Valiant> valiants)
        {
            yield return this;

            if (valiants == null) yield break;
            foreach (var valiant in valiants)
            {
                yield return valiant;
            }
        }

        // - Methods: IAbilityRepository -

        public IndexedDictionary Abilities { get { return _abilities.Abilities; } }

        // NOTE: 現在[状況]を持つ能力が実在していない為、とりあえず[状況]状態を[常時]に置き換える
        //       ※フリー状態は実質[常時]なのでその処理も追加。
        private AbilitySituationType GetActualAbilitySituationType(AbilitySituationType situationType)
        {
            // Example: Free returns Constant; Free combined with Present returns Constant; Present
            // alone is returned unchanged.
            switch (situationType)
            {
                case AbilitySituationType.Free:
                case AbilitySituationType.Free | AbilitySituationType.Present:
                    return AbilitySituationType.Constant;
                default:
                    return situationType;
            }
        }

        private IEnumerable<AbilityIndexedValue> GetBuildingAbilities()
        {
            foreach (BuildingOutline item in BuildingOutlines)
            {
                // Each building contributes only the abilities of its current grade.
                BuildingGradeInfo gradeInfo = item.GradeInfo;
                foreach (AbilityIndexedValue gradeAbility in gradeInfo.GetCurrentAbilities()) { yield return gradeAbility; }
            }

            // Base abilities from the master are added once for the city, after all buildings.
            AbilityIndexedValue[] baseAbilities = Masters.GetBaseAbilities;
            if (baseAbilities != null)
            {
                foreach (AbilityIndexedValue baseAbility in baseAbilities) { yield return baseAbility; }
            }

            if (_parent.VipRepository.HasActivatingVip)
            {
                // Only non-boost VIP entries are taken here; GetBoostAbilities takes the
                // boost-typed ones, so no VIP entry is added twice.
                IEnumerable<AbilityIndexedValue> vipAts = _parent.VipRepository.CurrentVipRankMaster.Abilities
                                                            ?.Where(x => x.Index.Type != AbilityType.Boost);

                if (vipAts != null)
                {
                    foreach (AbilityIndexedValue item in vipAts) { yield return item; }
                }
            }
        }

        private IEnumerable<AbilityIndexedValue> GetResearchAbilities()
        {
            // With no research inventory items, this source yields nothing.
            if (ResearcheItems != null)
            {
                foreach (AbilityLearning item in ResearcheItems)
                {
                    Grade g = item.Grade;
                    // The academy master is looked up by tree, node and the learned grade; every
                    // entry of that grade is yielded.
                    AbilityGradeMaster gradeAbility = _academyAbility.GetGrade(item.TreeId, item.NodeId, g);

                    AbilityIndexedValue[] abs = gradeAbility.Abilities;
                    for (int i = 0; i < abs.Length; i++)
                    {
                        AbilityIndexedValue availableAbility = abs[i];
                        yield return availableAbility;
                    }
                }
            }
        }

        private IEnumerable<AbilityIndexedValue> GetExpeditionAbilities()
        {
            // Every expedition collection status is included, and each yields whatever
            // GetAvailableAbilities returns for it.
            foreach (ExpeditionCollectionStatus exs in _parent.ExpeditionCollectionStatuses.Items)
            {
                foreach (AbilityIndexedValue av in exs.GetAvailableAbilities())
                {
                    yield return av;
                }
            }
        }

        private IEnumerable<AbilityIndexedValue> GetBoostAbilities()
        {
            // ブーストから発揮される能力の取得
            IEnumerable<JobBoost> baseBoosts = _parent.Jobs.Items.OfType<JobBoost>()
                                                                    .Where(x => x.Code.ParameterCode.Type != ParameterCodeType.None);

            // Only JobBoost jobs whose parameter code type is not None reach this loop.
            foreach (JobBoost item in baseBoosts)
            {
                ConsumableValueMasterBoost consumable = Masters.GetConsumableValue(item.Code, item.Code.Variation) as ConsumableValueMasterBoost;
                // The entry is keyed as a boost-typed ability of the job's parameter code,
                // carrying the job code's option.
                AbilityCode ac = item.Code.ParameterCode.Ability(AbilityType.Boost, item.Code.Option);
                // A boost whose master is no boost or has no percentage still yields an entry,
                // with value 0.
                AbilityIndexedValue bi = new AbilityIndexedValue(ac, consumable?.Percentage ?? 0);

                yield return bi;
            }

            // 称号獲得による能力取得
            EffectiveTitleMaster et = _parent.User.Item?.EffectiveTitleMaster;
            // When the user item or its effective title is null, titles add nothing.
            if (et != null)
            {
                AbilityIndexedValue[] tis = et.Abilities;
                if (tis != null)
                {
                    for (int i = 0; i < tis.Length; i++)
                    {
                        AbilityIndexedValue availableAbility = tis[i];
                        yield return availableAbility;
                    }
                }
            }

            // VIPボーナス取得
            if (_parent.VipRepository.HasActivatingVip)
            {
                // Boost-typed counterpart of the VIP filter in GetBuildingAbilities.
                IEnumerable<AbilityIndexedValue> vipAts = _parent.VipRepository.CurrentVipRankMaster.Abilities
                                                            ?.Where(x => x.Index.Type == AbilityType.Boost);

                if (vipAts != null)
                {
                    foreach (AbilityIndexedValue item in vipAts)
                    {
                        yield return item;
                    }
                }
            }
        }

        private IEnumerable<AbilityIndexedValue> GetWorldAbilities()
        {
            WorldAbility worldAbility = _parent.WorldAbility.Item;
            // A missing or expired world ability yields nothing, including the ranking bonus
            // below.
            if (worldAbility == null || worldAbility.IsExpired(_parent.Time)) yield break;

            //▼ [1] ワールド能力
            AbilityIndexedValue[] worldAbilities = worldAbility.WorldAbilityMaster.Abilities;
            for (int i = 0; i < worldAbilities.Length; i++)
            {
                AbilityIndexedValue ability = worldAbilities[i];
                yield return ability;
            }

            //▼ [2] ランキング報酬
            AllianceOutline alliance = _parent.User.Item.Alliance;
            // A user with no alliance gets the world abilities but no ranking bonus.
            if (alliance == null) yield break;

            RankingEventAllianceRank ranking = worldAbility.RelatedRankings?.FirstOrDefault(r => r.AllianceId == alliance.Id);
            // Only an alliance listed in the related rankings with a rank of 100 or lower gets
            // rank abilities. For example, rank 3 reads GetAbilitiesFromRank(3), while rank 150
            // adds nothing.
            if (ranking != null && ranking.Rank <= 100)
            {
                AbilityIndexedValue[] abilitiesFromRank = worldAbility.WorldAbilityMaster.GetAbilitiesFromRank(ranking.Rank);
                for (int i = 0; i < abilitiesFromRank.Length; i++)
                {
                    AbilityIndexedValue ability = abilitiesFromRank[i];
                    yield return ability;
                }
            }
        }

        // 加算情報取得用
        #region - IAbilityRepository -

        private int GetBoostedActiveGain(AbilityCode untypedCode) => Concat(Hero).GetBoostedGain(untypedCode);
        /// <summary>
        /// Private helper behind the "boosted" convenience properties; unlike GetActiveBoostedGain,
        /// it skips the fixed-value shortcut.
        /// </summary>
        private int GetBoostedActiveGain(ParameterCode code) => GetBoostedActiveGain(code.Ability());

        #endregion     
        /// 現在の能力効果（内訳算出用）
        public IEnumerable<AbilityDisplay> CreateAllAbilityDisplays() => Concat(Hero).CreateAllAbilityDisplays();


        #region - IAbilityLearner -

        public MasterRepository MasterRepository { get { return _parent.Masters; } }

        #endregion

        #region - IResearchAbilityLearner -

        private IEnumerable<BuildingOutline> BuildingOutlines { get { return _buildingOutlines.Items; } }
        private IEnumerable<AbilityLearning> ResearcheItems { get { return Researches.Items; } }

        internal void Invalidate()
        {
            // Clears the cache first, so subscribers reacting to the signal read a rebuilt
            // dictionary.
            _abilities.Clear();
            _AbilityChanged.OnNext(null);
        }

        public IObservable<Null> AbilityChanged { get { return _AbilityChanged; } }

        IEnumerable<AbilityTreeMaster> IAbilityLearner.Trees { get { return _academyAbility.Trees; } }
        INotifyItemChangedInventory<AbilityLearning> IAbilityLearner.Learnings { get { return this.Researches; } }
        /// <summary>
        /// The learner's ability chain is the same city-then-hero sequence used by the value
        /// queries.
        /// </summary>
        IEnumerable<IAbilityRepository> IAbilityLearner.Abilities { get { return Concat(Hero); } }
        BuildingOutline IResearchAbilityLearner.GetBuilding() => Academy;
        RequiredRepository IResearchAbilityLearner.RequiredRepository { get { return _parent.RequiredRepository; } }
        #endregion

        /// <summary>
        /// Each call creates a new repository over this city.
        /// </summary>
        public AbilityLearningRepository GetAbilityLearning() => new AbilityLearningRepository(this);

        #region - 個別情報取得用 -

        /// <summary>
        /// Boosted gained value for resource capacity, with the same fixed-value shortcut as
        /// GetActiveBoostedGainedValue.
        /// </summary>
        public int ResourceCapacity => this.GetActiveBoostedGainedValue(ParameterCode.ResourceCapacity);

        /// ユーザーの建物強化スピードを取得
        public int BuildingSpeedGain => GetActiveBoostedGain(ParameterCode.BuildingSpeed);


        /// ユーザーの建物強化スピードを取得(ブースト乗算版)
        public int BuildingSpeedBoostedGain => GetBoostedActiveGain(ParameterCode.BuildingSpeed);

        /// ユーザーのコネクタ製造スピードを取得(ブースト乗算版)
        public int CraftSpeedBoostedGain => GetBoostedActiveGain(ParameterCode.CraftSpeed);

        /// ユーザーのコネクタ製造リソース使用量を取得(ブースト乗算版)
        public int CraftCostGain => GetBoostedActiveGain(ParameterCode.CraftCost);


        /// ユーザーの出撃可能部隊数を取得
        public int MarchSlotCount => Masters.Operation.BasicMarchCount + GetActiveValue(ParameterCode.MarchCount);


        /// ユーザーの出撃可能兵団規模を取得
        public int MarchSoldierCapacity => GetActiveBoostedGainedValue(ParameterCode.MarchSoldierCapacity);


        /// ユーザーの派遣[兵団規模]を取得
        public int ReinforcementSoldierCapacity => GetActiveBoostedGainedValue(ParameterCode.ReinforcementCapacity);


        /// ユーザーの派遣できる部隊数数を取得
        public int ReinforcementSlotCount => Masters.Operation.BasicReinforcementCount;

        // ◆ 全軍出撃の攻撃兵団規模

        /// ユーザーの全軍出撃の攻撃兵団規模を取得
        public int RallyAttackSoldierCapacity => GetActiveBoostedGainedValue(ParameterCode.RallyAttackSoldierCapacity);


        /// 全軍出撃でウェーブ攻撃が出来る回数を取得する
        public int RallyAttackCount => Masters.Operation.BasicRallyAttackCount;

        /// 全軍出撃の準備時間を取得する
        public int RallyPreparationDurationSpeed
        {
            get
            {
                // Returns the raw value-typed ability, with no gain or boost applied.
                return GetActiveValue(ParameterCode.RallyPreparationDurationSpeed);
            }
        }

        /// 全軍出撃の準備時間を取得する(ブースト乗算版)
        public int RallyPreparationDurationSpeedBoostedGain
        {
            get
            {
                return GetBoostedActiveGain(ParameterCode.RallyPreparationDurationSpeed);
            }
        }

        /// ユーザーの即時完了時間を取得
        public TimeSpan JobInstantlyCompletionTime
        {
            get
            {
                int abilityValue = GetActiveBoostedGainedValue(ParameterCode.CompleteJobInstantlySeconds);
                // VIP master seconds plus the ability value. For example, 300 and 60 give a
                // TimeSpan of 360 seconds.
                return TimeSpan.FromSeconds(_parent.Masters.Vip.CompleteJobInstantlySeconds + abilityValue);
            }
        }


        #endregion
    }
}
