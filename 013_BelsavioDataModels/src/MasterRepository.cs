using GeneratedCommon;
using System;
using System.Collections.Generic;
using System.Linq;
using WelneLio;
using WelneLio.Inventories;
// ReSharper disable ConvertToLambdaExpression

namespace Belsavio.DataModels
{
    /// <summary>
    /// 全てのマスターデータテーブルを保持します。
    /// </summary>
    public abstract class MasterRepository
    {
        /// <summary>
        /// 消費アイテム固定Idの取得
        /// </summary>
        private ConsumableMasterIds _consumableMasterIds;
        /// <summary>
        /// Built on first access and kept for the life of the repository. Memory clearing does not
        /// reset it.
        /// </summary>
        public ConsumableMasterIds ConsumableMasterIds => _consumableMasterIds ?? (_consumableMasterIds = new ConsumableMasterIds(this));

        /// <summary>
        /// Hands a response the masters and the user's repository.
        /// </summary>
        public void SetMessage(object msg, SyncRepository inventories)
        {
            (msg as IDependent<MasterRepository>)?.SetRepository(this);
            (msg as IDependent<SyncRepository>)?.SetRepository(inventories);
        }

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(uninitialized field)
        /// </summary>
        private EquipmentRecipeMaster[] _equipmentCreationRecipes;

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(uninitialized field)
        /// </summary>
        private System.Collections.Generic.Dictionary<int, EquipmentRecipeMaster> _equipmentCleationRecipeTable;

        /// <summary>
        ///   学院のアビリティを取得します。  ※Generate code by HookMasterRepository.cs.tt(Academy master value)
        /// </summary>
        public AbilityMaster GetAcademyAbility()
        {
            // The academy is found by its fixed building Id. The result is null when that building
            // is missing or is not a BuildingMasterAcademy.
            var academy = GetAcademyMaster();
            return academy == null ? null : academy.Ability;
        }

        /// <summary>
        ///   指定したIdの英雄のアビリティを取得します。  ※Generate code by HookMasterRepository.cs.tt(Valiant ability)
        /// </summary>
        public AbilityMaster GetValiantAbility(int valiantMasterId)
        {
            // The result is null when the Id matches no valiant.
            var valiant = GetValiant(valiantMasterId);
            return valiant == null ? null : valiant.Ability;
        }

        /// <summary>
        /// アビリティのツリーのRequiredWorldAgeMasterIdの設定をノードにも設定します
        /// </summary>
        private void ResolveAbilityTreeNodeRequiresWorldAge()
        {
            // Tree nodes only receive an age when their tree defines one. Nodes under a tree with
            // a null RequiredWorldAgeMasterId keep whatever value they already had.
            var ability = GetAcademyAbility();
            foreach (var tree in ability.Trees)
            {
                if (tree.RequiredWorldAgeMasterId != null)
                {
                    foreach (var node in tree.Nodes)
                    {
                        // Every node in the tree gets the tree's value and any node-level value is
                        // overwritten, so the tree setting wins.
                        node.RequiredWorldAgeMasterId = tree.RequiredWorldAgeMasterId;
                    }
                }
            }
        }
        /// <summary>
        /// The first universal alliance in inventory order is treated as current. First throws when
        /// that table is empty, and AllianceAuthority depends on this.
        /// </summary>
        public UniversalAllianceMaster CurrentUniversalAllianceMaster => UniversalAlliances.First();

        /// <summary>
        /// AllianceMaster.AllianceLevelMasterにMasterRepositoryの情報をResolveで追加します。
        /// </summary>
        private void ResolveAllianceLevelMasters()
        {
            foreach (var allianceMaster in Alliances)
            {
                int length = allianceMaster.LevelMasters.Count();
                // An alliance without any level rows stops the whole load here. Level 1 is read by
                // index just below, so it must exist.
                if (length == 0)
                {
                    throw new ArgumentOutOfRangeException(
                        string.Format("{0}.{1}の要素が0個でした : {2}", "AllianceMaster",
                            "AllianceLevelMaster", allianceMaster.Id));
                }

                // Levels are numbered from 1, and each level is resolved against the one before
                // it. With three levels, index 0 becomes level 1 with no previous level, index 1
                // becomes level 2 linked to level 1, and index 2 becomes level 3 linked to level
                // 2. The order of LevelMasters is therefore the level order.
                allianceMaster.LevelMasters[0].Resolve(1, null);
                for (int index = 1; index < length; ++index)
                {
                    allianceMaster.LevelMasters[index].Resolve(index + 1, allianceMaster.LevelMasters[index - 1]);
                }
            }
        }

        /// <summary>
        /// 本拠地の固定Id
        /// </summary>
        public static int StrongholdMasterId => 1;

        /// <summary>
        /// アカデミーの固定Id
        /// </summary>
        public static int AcademyMasterId => 14;

        /// <summary>
        /// 鍛冶場の固定Id
        /// </summary>
        private static int SmithyMasterId => 15;

        /// <summary>
        /// 牢獄の固定Id
        /// </summary>
        public static int PrisonMasterId => 18;

        /// <summary>
        /// 固定Idで学校のBuildingMasterを取得します。
        /// </summary>
        /// <returns></returns>
        public BuildingMasterAcademy GetAcademyMaster() =>
            GetBuilding(AcademyMasterId) as BuildingMasterAcademy;

        /// <summary>
        /// 固定Idで鍛冶場のBuildingMasterを取得します。
        /// </summary>
        public BuildingMasterSmithy GetSmithyBuildingMaster() =>
            GetBuilding(SmithyMasterId) as BuildingMasterSmithy;

        private void ResolveBuildingRequiresWorldAge()
        {
            // MaxStrongholdGrade=nullかつ最もIdが若いWorldAgeMasterをMaxGradeの設定のない拠点グレードに適応させる
            var strongholdMaster = GetBuilding(StrongholdMasterId);
            // WorldAges is taken in the order its inventory yields. The first age whose
            // MaxStrongholdGrade is null becomes the fallback for stronghold grades that no capped
            // age covers. This matches "smallest Id" only when the inventory is ordered by Id.
            var minIdOfWorldAgeMasterWithNoMaxGrade = WorldAges.FirstOrDefault(x => x.MaxStrongholdGrade == null)?.Id;

            // Each stronghold grade gets exactly one required age. No grade is left unset: when
            // neither a capped age nor an uncapped age applies, the largest age Id is used.
            // WorldAges.Max throws if the table is empty.
            for (var i = 0; i < strongholdMaster.Grades.Length; ++i)
            {
                // The grade index i is zero-based, and an age covers it when MaxStrongholdGrade >
                // i. Take ages Id1 (max 3), Id2 (max 6) and Id3 (null). Grades 0–2 need age 1,
                // grades 3–5 need age 2, and grade 6 and above fall through to age 3.
                var neededAge = WorldAges.FirstOrDefault(x => x.MaxStrongholdGrade != null && x.MaxStrongholdGrade.Value > i)?.Id;
                // 年代が定義されていない場合はMaxStrongholdGradeがnullの内最も若いIdのものを使い、それすらなければ一番大きいIdのものを使う
                if (neededAge != null)
                    strongholdMaster.Grades[i].RequiredWorldAgeMasterId = neededAge.Value;
                else
                    strongholdMaster.Grades[i].RequiredWorldAgeMasterId = minIdOfWorldAgeMasterWithNoMaxGrade ?? WorldAges.Max(x => x.Id);
            }
        }

        /// <summary>
        /// データのロードが終わってからマスターに値を追加するなどの処理を行う
        /// </summary>
        protected void OnLoadAllCompleted()
        {
            // The order is fixed. Soldier unlock entries are added to academy ability grades, then
            // alliance levels are numbered and linked. Next the newest world age is resolved, then
            // stronghold grades get their ages, and finally tree ages are copied to nodes. Each
            // step must run only once per load, because the soldier step appends to arrays rather
            // than replacing them.
            UpdateSoldierUnlockAbility();
            ResolveAllianceLevelMasters();
            ResolveWorldAgeMasters();
            ResolveBuildingRequiresWorldAge();
            ResolveAbilityTreeNodeRequiresWorldAge();
        }

        /// <summary>
        /// These six recipe caches are derived from EquipmentRecipes. They are dropped here so that
        /// the next access rebuilds them from the current table.
        /// </summary>
        private void ClearCustomEquipmentRecipes()
        {
            _equipmentCreationRecipes = null;
            _equipmentCleationRecipeTable = null;
            _equipmentUpgradeRecipes = null;
            _equipmentUpgradeRecipeTable = null;
            _equipmentEvolutionRecipes = null;
            _equipmentEvolutionRecipeTable = null;
        }

        /// <summary>
        /// After memory is released, the derived caches are reset so that later lookups rebuild
        /// them from freshly loaded tables. Stale arrays are not reused.
        /// </summary>
        protected void OnAfterClearMemory()
        {
            ClearCustomEquipmentRecipes();
            ClearSmallMasters();
        }

        /// <summary>
        /// 引数のテキストで指定される消費アイテムのIdをマスターから探して返します。発見出来なかった場合は例外を投げます。
        /// </summary>
        public int GetConsumableMasterIdByCode(ConsumableCode code, bool ignoreVariation = false)
        {
            // With ignoreVariation only Type and ParameterCode must match, so the first variation
            // in inventory order wins. Without it, the whole code must be equal. In both cases
            // First throws when no consumable matches, as the summary states.
            var itemMaster = ignoreVariation ?
                Consumables.First(x => x.Code.Type == code.Type && x.Code.ParameterCode == code.ParameterCode)
                : Consumables.First(x => x.Code == code);
            return itemMaster.Id;
        }

        /// <summary>
        /// 称号(EffectiveTitleMaster)のプレイヤーにとって重要な順序で並べます
        /// </summary>
        public IEnumerable<EffectiveTitleMaster> OrderedEffectiveTitles =>
            EffectiveTitles.OrderByDescending(item => item.IsKing).ThenByDescending(item => item.IsPositive).ThenBy(item => item.Id);

        /// <summary>
        /// 航空機の生産レシピリストを返します。
        /// </summary>
        public IEnumerable<EquipmentRecipeMaster> EquipmentCreationRecipes => _equipmentCreationRecipes ?? (_equipmentCreationRecipes = EquipmentRecipes.Where(x => x.IsCreation).ToArray());

        /// <summary>
        /// 引数のIdを持つ航空機の生産レシピを返します。見つからなかった場合はnullを返します。
        /// </summary>
        public EquipmentRecipeMaster GetEquipmentCreationRecipe(int Id)
        {
            // The Id table is built from the creation recipes on first lookup. An Id that is not a
            // creation recipe returns null even if it exists among other recipes.
            _equipmentCleationRecipeTable = _equipmentCleationRecipeTable ?? EquipmentCreationRecipes.ToDictionary(m => m.Id);
            EquipmentRecipeMaster value;
            return _equipmentCleationRecipeTable.TryGetValue(Id, out value) ? value : null;
        }

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(uninitialized field)
        /// </summary>
        private EquipmentRecipeMaster[] _equipmentUpgradeRecipes;

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(uninitialized field)
        /// </summary>
        private System.Collections.Generic.Dictionary<int, EquipmentRecipeMaster> _equipmentUpgradeRecipeTable;

        /// <summary>
        /// 航空機の強化レシピリストを返します。
        /// </summary>
        public IEnumerable<EquipmentRecipeMaster> EquipmentUpgradeRecipes => _equipmentUpgradeRecipes ?? (_equipmentUpgradeRecipes = EquipmentRecipes.Where(x => x.IsUpgrade).ToArray());

        /// <summary>
        /// 引数のIdを持つ航空機の強化レシピを返します。見つからなかった場合はnullを返します。
        /// </summary>
        public EquipmentRecipeMaster GetEquipmentUpgradeRecipe(int Id)
        {
            // The Id table covers upgrade recipes only, so Ids of other recipe kinds return null.
            _equipmentUpgradeRecipeTable = _equipmentUpgradeRecipeTable ?? EquipmentUpgradeRecipes.ToDictionary(m => m.Id);
            EquipmentRecipeMaster value;
            return _equipmentUpgradeRecipeTable.TryGetValue(Id, out value) ? value : null;
        }

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(uninitialized field)
        /// </summary>
        private EquipmentRecipeMaster[] _equipmentEvolutionRecipes;

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(uninitialized field)
        /// </summary>
        private System.Collections.Generic.Dictionary<int, EquipmentRecipeMaster> _equipmentEvolutionRecipeTable;

        /// <summary>
        /// 航空機の進化レシピリストを返します。
        /// </summary>
        public IEnumerable<EquipmentRecipeMaster> EquipmentEvolutionRecipes => _equipmentEvolutionRecipes ?? (_equipmentEvolutionRecipes = EquipmentRecipes.Where(x => x.IsEvolution).ToArray());

        /// <summary>
        /// 引数のIdを持つ航空機の進化レシピを返します。見つからなかった場合はnullを返します。
        /// </summary>
        public EquipmentRecipeMaster GetEquipmentEvolutionRecipe(int Id)
        {
            // The Id table covers evolution recipes only, so Ids of other recipe kinds return
            // null.
            _equipmentEvolutionRecipeTable = _equipmentEvolutionRecipeTable ?? EquipmentEvolutionRecipes.ToDictionary(m => m.Id);
            EquipmentRecipeMaster value;
            return _equipmentEvolutionRecipeTable.TryGetValue(Id, out value) ? value : null;
        }

        /// <summary>
        /// 言語マスターの機能が有効かを返します。
        /// </summary>
        public bool IsTranslatorEnabled
            => ((SmallMasterLanguage) this.GetSmall(1)).IsTranslatorEnabled;

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(base collection table)
        /// </summary>
        private IEnumerable<CellMaster> _Cells;

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(baseCollection)
        /// </summary>
        public IEnumerable<CellMaster> Cells => _Cells ?? (_Cells = ((SmallMasterCell) this.GetSmall(2)).CellMasters);

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(dictionary)
        /// </summary>
        private Dictionary<int, CellMaster> _TerrainTable;

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(byKey)
        /// </summary>
        public CellMaster GetCellMaster(int code)
        {
            // Cells are keyed by Code.Code, not by an Id. ToDictionary throws if two cells share a
            // code.
            _TerrainTable = _TerrainTable ?? Cells.ToDictionary(m => (int)m.Code.Code);
            CellMaster value;
            return _TerrainTable.TryGetValue(code, out value) ? value : null;
        }

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(uninitialized field)
        /// </summary>
        private IEnumerable<BoostMaster> _BoostMasters;

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(baseCollection)
        /// </summary>
        public IEnumerable<BoostMaster> BoostMasters => _BoostMasters ?? (_BoostMasters = ((SmallMasterBoost) this.GetSmall(4)).BoostMasters);

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(uninitialized field)
        /// </summary>
        private IEnumerable<BoostCategoryMaster> _BoostCategoryMasters;

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(baseCollection)
        /// </summary>
        public IEnumerable<BoostCategoryMaster> BoostCategoryMasters => _BoostCategoryMasters ?? (_BoostCategoryMasters = ((SmallMasterBoostCategory) this.GetSmall(15)).BoostCategoryMasters);

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(smallGrab)
        /// </summary>
        public BoostCategoryMaster GetBoostCategory(int id) =>
            BoostCategoryMasters.FirstOrDefault((x => x.Id == id));

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(dictionary)
        /// </summary>
        private Dictionary<(int, bool), BoostMaster> _boostMasterTable;

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(byKey)
        /// </summary>
        public BoostMaster GetBoostMaster(ParameterCode parameterCode, bool isAllianceBoost)
        {
            // The cache key is the parameter code value together with whether CategoryId is 5.
            // CategoryId 5 is what isAllianceBoost matches against. ToDictionary throws if two
            // boosts share both the parameter code and the alliance flag. The table is built on
            // first call and stays until ClearSmallMasters drops it.
            _boostMasterTable = _boostMasterTable ??
                BoostMasters.ToDictionary<BoostMaster, (int, bool)>(m => (m.ParameterCode.Value, m.CategoryId == 5));
            BoostMaster value;
            // A parameter code that has no boost of the requested kind returns null instead of
            // throwing.
            return _boostMasterTable.TryGetValue((parameterCode.Value, isAllianceBoost), out value) ? value : null;
        }

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(uninitialized field)
        /// </summary>
        private IEnumerable<ConsumableValueMaster> _ConsumableValues;

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(baseCollection)
        /// </summary>
        public IEnumerable<ConsumableValueMaster> ConsumableValues => _ConsumableValues ?? (_ConsumableValues = ((SmallMasterConsumableValue) this.GetSmall(6)).ConsumableValueMasters);

        /// <summary>
        /// 指定された消費アイテムコードとバリエーションIdで消費アイテム価値表マスターを探して返します。
        /// </summary>
        public ConsumableValueMaster GetConsumableValue(ConsumableCode code, int variationId)
        {
            // The dummy alliance-help special boost is looked up by its own discriminator, not by
            // its consumable type. This check has to come before the type mapping below.
            if (code.ParameterCode.IsSpecialBoost && code.ParameterCode.SpecialBoostType == SpecialBoostType.DummyAllianceHelp)
                return ConsumableValues.FirstOrDefault(x => x.Discriminator == ConsumableValueMasterType.DummyAllianceHelp && x.VariationId == variationId);
            var type = code.Type;
            // Alliance boosts and fixed boosts share the value rows of ordinary boosts, so both
            // are mapped to Boost before matching.
            if (type == ConsumableType.AllianceBoost || type == ConsumableType.FixedBoost)
                type = ConsumableType.Boost;
            // The discriminator and the consumable type are compared as plain ints. This requires
            // the two enums to share numeric values for the types that have value rows. When no
            // row matches, null is returned.
            return ConsumableValues.FirstOrDefault(x => (int)x.Discriminator == (int)type && x.VariationId == variationId);
        }

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(small)
        /// </summary>
        public SmallMasterVip Vip => (SmallMasterVip) this.GetSmall(7);

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(baseCollection)
        /// </summary>
        private IEnumerable<AllianceAuthorityMaster> _AllianceAuthority;

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(baseCollection)
        /// </summary>
        public IEnumerable<AllianceAuthorityMaster> AllianceAuthority => _AllianceAuthority ?? (_AllianceAuthority = CurrentUniversalAllianceMaster.AuthorityMasters);

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(small)
        /// </summary>
        public SmallMasterOperation Operation => (SmallMasterOperation) this.GetSmall(9);
        /// <summary>
        /// Each small master sits at a fixed Id, and every access casts it again. An entry of the
        /// wrong type makes the cast throw.
        /// </summary>
        public SmallMasterBlacklist SmallMasterBlacklist => (SmallMasterBlacklist) this.GetSmall(11);
        public SmallMasterLoadingTips LoadingTips => (SmallMasterLoadingTips) this.GetSmall(16);
        public SmallMasterCityWalkerOptions CityWalkerOptions => (SmallMasterCityWalkerOptions) this.GetSmall(17);
        public SmallMasterBoost SmallMasterBoost => (SmallMasterBoost) this.GetSmall(4);
        public SmallMasterStaticGameSettings SmallMasterStaticGameSettings => (SmallMasterStaticGameSettings) this.GetSmall(18);
        public SmallMasterAllianceMissionSettings SmallMasterAllianceMissionSettings => (SmallMasterAllianceMissionSettings) this.GetSmall(21);

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(dictionary)
        /// </summary>
        private Dictionary<int, RallyPreparationDurationMaster> _RallyPreparationDurationMasterTable;

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(byKey)
        /// </summary>
        public RallyPreparationDurationMaster GetRallyPreparationDurationMaster(int id)
        {
            // The table comes from the operation small master. Duplicate Ids throw when it is
            // built.
            this._RallyPreparationDurationMasterTable = this._RallyPreparationDurationMasterTable
                    ?? this.Operation.RallyPreparationDurationMasters.ToDictionary(m => m.Id);
            RallyPreparationDurationMaster value;
            return this._RallyPreparationDurationMasterTable.TryGetValue(id, out value) ? value : null;
        }

        public SmallMasterEquipmentSuiteSettings SmallMasterEquipmentSuiteSettings => (SmallMasterEquipmentSuiteSettings) this.GetSmall(20);

        /// <summary>
        ///   基本アビリティの値を返します。  ※Generate code by HookMasterRepository.cs.tt(Base ability)
        /// </summary>
        public AbilityIndexedValue[] GetBaseAbilities
        {
            get
            {
                // The as-style null check lets a missing small master 22 return null instead of
                // throwing.
                var small = (SmallMasterBaseAbility)GetSmall(22);
                return small == null ? null : small.Abilities;
            }
        }

        public SmallMasterTroopsSuiteSettings SmallMasterTroopsSuiteSettings => (SmallMasterTroopsSuiteSettings) this.GetSmall(23);
        public SmallMasterEnhancerSlotSettings SmallMasterEnhancerSlotSettings => (SmallMasterEnhancerSlotSettings) this.GetSmall(24);
        public SmallMasterConstantPotisions SmallMasterConstantPotisions => (SmallMasterConstantPotisions) this.GetSmall(25);
        public SmallMasterValiantStatusDisplay SmallMasterValiantStatusDisplay => (SmallMasterValiantStatusDisplay) this.GetSmall(26);
        public SmallMasterExpedition SmallMasterExpedition => (SmallMasterExpedition) this.GetSmall(27);

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(uninitialized field)
        /// </summary>
        private Dictionary<int, SkuItemExchangeMaster[]> _skuItemExchangeMasters;

        /// <summary>
        ///   SkuグループからSKUアイテム交換所の一覧を取得します。  ※Generate code by HookMasterRepository.cs.tt(Sku group to item exchange)
        /// </summary>
        public SkuItemExchangeMaster[] GetSkuItemExchangeMasters(int skuGroupMasterId)
        {
            // The map stays cached until ClearSmallMasters sets it back to null.
            if (_skuItemExchangeMasters == null)
            {
                _skuItemExchangeMasters = new Dictionary<int, SkuItemExchangeMaster[]>();
                // The map is built once, on first call, and goes from SKU group Id to every
                // exchange item that lists that group among its candidates. One item can appear
                // under several groups.
                if (SkuItemExchange.Items.Any())
                {
                    foreach (var item in SkuItemExchange.Items)
                    {
                        foreach (var candidate in item.Candidates)
                        {
                            SkuItemExchangeMaster[] value;
                            // Existing entries are grown by concatenation, so items keep the order
                            // in which the inventory yields them within each group.
                            if (_skuItemExchangeMasters.TryGetValue(candidate.SkuGroupMasterId, out value))
                                _skuItemExchangeMasters[candidate.SkuGroupMasterId] = value.ArrayConcat(item);
                            else
                                _skuItemExchangeMasters[candidate.SkuGroupMasterId] = new[] { item };
                        }
                    }
                }
            }

            // A group that no item lists gets the dictionary's default, which is null, not an
            // empty array.
            return _skuItemExchangeMasters.GetValueOrDefault(skuGroupMasterId);
        }

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(uninitialized field)
        /// </summary>
        private HashSet<int> _SkuItemExchangeIgnoreItems;

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(uninitialized field)
        /// </summary>
        public HashSet<int> SkuItemExchangeIgnoreItems => _SkuItemExchangeIgnoreItems ?? (_SkuItemExchangeIgnoreItems = new HashSet<int>(((SmallMasterSkuItemExchangeIgnoreItems)GetSmall(29))?.IgnoreConsumableMasterIds ?? new int[0]));

        /// <summary>
        /// Each cache listed here is lazily rebuilt on the next access to its property or lookup. A
        /// new lazily built field must be added here to be dropped as well.
        /// </summary>
        private void ClearSmallMasters()
        {
            _Languages = null;
            _LanguageTable = null;
            _Cells = null;
            _TerrainTable = null;
            _AbilityDisplays = null;
            _AbilityDisplayTable = null;
            _abilityGroupDisplays = null;
            _abilityGroupDisplayTable = null;
            _BoostMasters = null;
            _boostMasterTable = null;
            _ConsumableValues = null;
            _AllianceAuthority = null;
            _RallyPreparationDurationMasterTable = null;
            _skuItemExchangeMasters = null;
            _SkuItemExchangeIgnoreItems = null;
        }

        //Haveする兵のIdからSoldierMasterの解禁アビリティををロードする
        private void UpdateSoldierUnlockAbility()
        {
            // The academy building and its ability must exist before this runs. A null ability
            // fails on the first soldier that has conditions.
            var ability = GetAcademyAbility();

            foreach (var soldier in Soldiers)
            {
                // Soldiers with no required conditions get no unlock entry.
                if (soldier.RequiredConditions == null)
                    continue;
                foreach (var reqNode in soldier.RequiredConditions)
                {
                    // TreeId is read with .Value, so every required condition must carry a tree
                    // Id. GetNode is expected to find the node, because its Grades are read at
                    // once.
                    AbilityNodeMaster node = ability.GetNode(reqNode.TreeId.Value, reqNode.NodeId);

                    // First throws when the node has no grades, so every required node needs at
                    // least one grade.
                    AbilityGradeMaster grade = node.Grades.First();
                    // This appends an UnlockSoldier entry carrying the soldier Id to the first
                    // grade of each required node. Two soldiers that require the same node both
                    // land in that grade. Running this again would add every entry a second time.
                    grade.Abilities = grade.Abilities.ArrayConcat(new AbilityIndexedValue(AbilityCode.UnlockSoldier(), soldier.Id));
                }
            }
        }

        /// <summary>
        /// VipRanks is searched in inventory order. A rank with no RequiredVipPoint matches any
        /// point total, and otherwise the first rank whose requirement exceeds the given points is
        /// returned. First throws when nothing matches.
        /// </summary>
        public VipRankMaster GetVipRankMasterFromPoint(long vipPoint)
        {
            //Idが若い順で検索する
            return VipRanks.First(x => !x.RequiredVipPoint.HasValue ||// nullはR1が相当し、絶対に判定をtrueにする
                                       x.RequiredVipPoint.Value > vipPoint);
        }

        private void ResolveWorldAgeMasters()
        {
            // Only the world age with the largest Id is resolved, with true. Items.Max throws if
            // there are no world ages, and GetItem must find that Id.
            var maxId = WorldAge.Items.Max(x => x.Id);
            WorldAge.GetItem(maxId.ToIdentity()).Resolve(true);
        }
        #region Generated Accessors
        public abstract IInventory<UniversalAllianceMaster> UniversalAlliance { get; }
        public abstract IInventory<AllianceMaster> Alliance { get; }
        public abstract IInventory<CrystalCastleMaster> CrystalCastle { get; }
        public abstract IInventory<SkuItemExchangeMaster> SkuItemExchange { get; }
        public abstract IInventory<SmallMaster> Small { get; }
        public abstract IInventory<VipRankMaster> VipRank { get; }
        public abstract IInventory<WorldAgeMaster> WorldAge { get; }
        public abstract IInventory<BuildingMaster> Building { get; }
        public abstract IInventory<CityPlaceMaster> CityPlace { get; }
        public abstract IInventory<ConsumableMaster> Consumable { get; }
        public abstract IInventory<EquipmentMaster> Equipment { get; }
        public abstract IInventory<LoginBonusMaster> LoginBonus { get; }
        public abstract IInventory<EnhancerMaster> Enhancer { get; }
        public abstract IInventory<MaterialMaster> Material { get; }
        public abstract IInventory<SoldierMaster> Soldier { get; }
        public abstract IInventory<ValiantMaster> Valiant { get; }
        public abstract IInventory<FirstSituationMaster> FirstSituation { get; }
        public abstract IInventory<TerrainMaster> Terrain { get; }
        public abstract IInventory<WorldAbilityMaster> WorldAbility { get; }
        public abstract IInventory<CityWalkerMaster> CityWalker { get; }
        public abstract IInventory<HelpMaster> Help { get; }
        public abstract IInventory<HelpGroupMaster> HelpGroup { get; }
        public abstract IInventory<EquipmentRecipeMaster> EquipmentRecipe { get; }
        public abstract IInventory<EquipmentSeriesMaster> EquipmentSeries { get; }
        public abstract IInventory<InstanceAbilityRedrawRecipeMaster> InstanceAbilityRedrawRecipe { get; }
        public abstract IInventory<InstanceAbilityAdditionalRedrawRecipeMaster> InstanceAbilityAdditionalRedrawRecipe { get; }
        public abstract IInventory<TreasureBoxMaster> TreasureBox { get; }
        public abstract IInventory<AllianceGiftMaster> AllianceGift { get; }
        public abstract IInventory<FieldBossMaster> FieldBoss { get; }
        public abstract IInventory<FieldResourceMaster> FieldResource { get; }
        public abstract IInventory<LotteryRewardDisplayMaster> LotteryRewardDisplay { get; }
        public abstract IInventory<DramaMaster> Drama { get; }
        public abstract IInventory<EffectiveTitleMaster> EffectiveTitle { get; }
        public abstract IInventory<HintMaster> Hint { get; }
        public abstract IInventory<GalleryMaster> Gallery { get; }
        public abstract IInventory<AllianceMissionMaster> AllianceMission { get; }
        public abstract IInventory<TroopsSkinMaster> TroopsSkin { get; }
        public abstract IInventory<EquipmentSuiteSymbolMaster> EquipmentSuiteSymbol { get; }
        public abstract IInventory<ExpeditionAreaGroupMaster> ExpeditionAreaGroup { get; }
        public abstract IInventory<ExpeditionDestinationMaster> ExpeditionDestination { get; }
        public abstract IInventory<NpcEmpireDisplayMaster> NpcEmpireDisplay { get; }
        public abstract IInventory<ValiantSkuGroupMaster> ValiantSkuGroup { get; }
        public abstract IInventory<ValiantCoreAbilityMaster> ValiantCoreAbility { get; }
        public abstract IInventory<ValiantTemplateGradeAbilityMaster> ValiantTemplateGradeAbility { get; }

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(uninitialized field)
        /// </summary>
        private IEnumerable<LanguageMaster> _Languages;

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(baseCollection)
        /// </summary>
        public IEnumerable<LanguageMaster> Languages => _Languages ?? (_Languages = ((SmallMasterLanguage) this.GetSmall(1)).LanguageMasters);

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(uninitialized field)
        /// </summary>
        private Dictionary<string, LanguageMaster> _LanguageTable;

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(byKey)
        /// </summary>
        public LanguageMaster GetLanguage(string languageCode)
        {
            // A null or empty code returns null before the table is touched. A null key would also
            // throw in Dictionary lookups.
            if (string.IsNullOrEmpty(languageCode))
            {
                return null;
            }

            // Languages are keyed by LanguageCode. Duplicate codes throw when the table is first
            // built.
            _LanguageTable = _LanguageTable ?? Languages.ToDictionary(m => m.LanguageCode);
            LanguageMaster value;
            return _LanguageTable.TryGetValue(languageCode, out value) ? value : null;
        }

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(uninitialized field)
        /// </summary>
        private IEnumerable<AbilityGroupDisplayMaster> _abilityGroupDisplays;

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(baseCollection)
        /// </summary>
        public IEnumerable<AbilityGroupDisplayMaster> AbilityGroupDisplays => _abilityGroupDisplays ?? (_abilityGroupDisplays = ((SmallMasterAbilityGroupDisplay) this.GetSmall(14)).AbilityGroupDisplayMasters);

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(uninitialized field)
        /// </summary>
        private Dictionary<int, AbilityGroupDisplayMaster> _abilityGroupDisplayTable;

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(byKey)
        /// </summary>
        public AbilityGroupDisplayMaster GetAbilityGroupDisplay(int id)
        {
            // Keyed by Id. Duplicate Ids throw when the table is first built.
            _abilityGroupDisplayTable = _abilityGroupDisplayTable ?? AbilityGroupDisplays.ToDictionary(m => m.Id);
            AbilityGroupDisplayMaster value;
            return _abilityGroupDisplayTable.TryGetValue(id, out value) ? value : null;
        }

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(uninitialized field)
        /// </summary>
        private IEnumerable<AbilityDisplayMaster> _AbilityDisplays;

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(baseCollection)
        /// </summary>
        public IEnumerable<AbilityDisplayMaster> AbilityDisplays => _AbilityDisplays ?? (_AbilityDisplays = ((SmallMasterAbilityDisplay) this.GetSmall(3)).AbilityDisplayMasters);

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(uninitialized field)
        /// </summary>
        private Dictionary<long, AbilityDisplayMaster> _AbilityDisplayTable;

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(custom)
        /// </summary>
        public AbilityDisplayMaster GetAbilityDisplay(AbilityCode abilityCode)
        {
            // The table is keyed by the full ability code value. ToDictionary throws if two
            // display rows share a code.
            _AbilityDisplayTable = _AbilityDisplayTable ?? AbilityDisplays.ToDictionary(m => m.Code.Value);
            AbilityDisplayMaster value;
            
            // まず完全に一致するものがあるか調べる
            if (_AbilityDisplayTable.TryGetValue(abilityCode.Value, out value))
                return value;

            // This is the fallback when no exact match exists. It strips the situation type from
            // the code, so one display row can cover every situation variant of an ability.
            var abilityType = abilityCode.GetUnsituationTypedCode();

            // 状況タイプの違うものと一括指定されているかを調べる
            if (abilityType != abilityCode && _AbilityDisplayTable.TryGetValue(abilityType.Value, out value))
                return value;

            // A code with neither an exact nor a situation-free display row gets null, not an
            // exception.
            return null;
        }

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(search)
        /// </summary>
        public ValiantTemplateMaster GetValiantTemplate(int id)
        {
            // This does a linear scan of the hero's template list and returns null when no
            // template has the Id. HeroMaster is evaluated once, before the loop starts.
            for (int i = 0, size = HeroMaster.TemplateMasters.Count(); i < size; ++i)
            {
                var item = HeroMaster.TemplateMasters[i];
                if (item.Id == id)
                    return item;
            }

            return null;
        }

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(byPath)
        /// </summary>
        public ValiantTemplateMaster[] GetValiantTemplates() => HeroMaster.TemplateMasters;

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(sameBaseCollection)
        /// </summary>
        public ValiantMaster HeroMaster => Valiants.First(x => x.IsHero == true);
        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(getById)
        /// </summary>
        public UniversalAllianceMaster GetUniversalAlliance(int? id) => GetUniversalAlliance(id.ToIdentity());

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(get)
        /// </summary>
        public UniversalAllianceMaster GetUniversalAlliance(Identity id)
        {
            return UniversalAlliance.GetItem(id);
        }
        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(enumerateAll)
        /// </summary>
        public IEnumerable<UniversalAllianceMaster> UniversalAlliances => UniversalAlliance.Items;

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(getById)
        /// </summary>
        public AllianceMaster GetAlliance(int? id) => GetAlliance(id.ToIdentity());

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(get)
        /// </summary>
        public AllianceMaster GetAlliance(Identity id)
        {
            return Alliance.GetItem(id);
        }
        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(enumerateAll)
        /// </summary>
        public IEnumerable<AllianceMaster> Alliances => Alliance.Items;

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(getById)
        /// </summary>
        public CrystalCastleMaster GetCrystalCastle(int? id) => GetCrystalCastle(id.ToIdentity());

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(get)
        /// </summary>
        public CrystalCastleMaster GetCrystalCastle(Identity id)
        {
            return CrystalCastle.GetItem(id);
        }
        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(enumerateAll)
        /// </summary>
        public IEnumerable<CrystalCastleMaster> CrystalCastles => CrystalCastle.Items;

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(getById)
        /// </summary>
        public SkuItemExchangeMaster GetSkuItemExchange(int? id) => GetSkuItemExchange(id.ToIdentity());

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(get)
        /// </summary>
        public SkuItemExchangeMaster GetSkuItemExchange(Identity id)
        {
            return SkuItemExchange.GetItem(id);
        }
        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(enumerateAll)
        /// </summary>
        public IEnumerable<SkuItemExchangeMaster> SkuItemExchanges => SkuItemExchange.Items;

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(getById)
        /// </summary>
        public SmallMaster GetSmall(int? id) => GetSmall(id.ToIdentity());

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(get)
        /// </summary>
        public SmallMaster GetSmall(Identity id)
        {
            return Small.GetItem(id);
        }
        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(enumerateAll)
        /// </summary>
        public IEnumerable<SmallMaster> Smalls => Small.Items;

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(getById)
        /// </summary>
        public VipRankMaster GetVipRank(int? id) => GetVipRank(id.ToIdentity());

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(get)
        /// </summary>
        public VipRankMaster GetVipRank(Identity id)
        {
            return VipRank.GetItem(id);
        }
        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(enumerateAll)
        /// </summary>
        public IEnumerable<VipRankMaster> VipRanks => VipRank.Items;

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(getById)
        /// </summary>
        public WorldAgeMaster GetWorldAge(int? id) => GetWorldAge(id.ToIdentity());

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(get)
        /// </summary>
        public WorldAgeMaster GetWorldAge(Identity id)
        {
            return WorldAge.GetItem(id);
        }
        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(enumerateAll)
        /// </summary>
        public IEnumerable<WorldAgeMaster> WorldAges => WorldAge.Items;

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(getById)
        /// </summary>
        public BuildingMaster GetBuilding(int? id) => GetBuilding(id.ToIdentity());

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(get)
        /// </summary>
        public BuildingMaster GetBuilding(Identity id)
        {
            return Building.GetItem(id);
        }
        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(enumerateAll)
        /// </summary>
        public IEnumerable<BuildingMaster> Buildings => Building.Items;

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(getById)
        /// </summary>
        public CityPlaceMaster GetCityPlace(int? id) => GetCityPlace(id.ToIdentity());

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(get)
        /// </summary>
        public CityPlaceMaster GetCityPlace(Identity id)
        {
            return CityPlace.GetItem(id);
        }
        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(enumerateAll)
        /// </summary>
        public IEnumerable<CityPlaceMaster> CityPlaces => CityPlace.Items;

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(getById)
        /// </summary>
        public ConsumableMaster GetConsumable(int? id) => GetConsumable(id.ToIdentity());

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(get)
        /// </summary>
        public ConsumableMaster GetConsumable(Identity id)
        {
            return Consumable.GetItem(id);
        }
        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(enumerateAll)
        /// </summary>
        public IEnumerable<ConsumableMaster> Consumables => Consumable.Items;

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(getById)
        /// </summary>
        public EquipmentMaster GetEquipment(int? id) => GetEquipment(id.ToIdentity());

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(get)
        /// </summary>
        public EquipmentMaster GetEquipment(Identity id)
        {
            return Equipment.GetItem(id);
        }
        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(enumerateAll)
        /// </summary>
        public IEnumerable<EquipmentMaster> Equipments => Equipment.Items;

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(getById)
        /// </summary>
        public LoginBonusMaster GetLoginBonus(int? id) => GetLoginBonus(id.ToIdentity());

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(get)
        /// </summary>
        public LoginBonusMaster GetLoginBonus(Identity id)
        {
            return LoginBonus.GetItem(id);
        }
        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(enumerateAll)
        /// </summary>
        public IEnumerable<LoginBonusMaster> LoginBonuss => LoginBonus.Items;

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(getById)
        /// </summary>
        public EnhancerMaster GetEnhancer(int? id) => GetEnhancer(id.ToIdentity());

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(get)
        /// </summary>
        public EnhancerMaster GetEnhancer(Identity id)
        {
            return Enhancer.GetItem(id);
        }
        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(enumerateAll)
        /// </summary>
        public IEnumerable<EnhancerMaster> Enhancers => Enhancer.Items;

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(getById)
        /// </summary>
        public MaterialMaster GetMaterial(int? id) => GetMaterial(id.ToIdentity());

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(get)
        /// </summary>
        public MaterialMaster GetMaterial(Identity id)
        {
            return Material.GetItem(id);
        }
        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(enumerateAll)
        /// </summary>
        public IEnumerable<MaterialMaster> Materials => Material.Items;

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(getById)
        /// </summary>
        public SoldierMaster GetSoldier(int? id) => GetSoldier(id.ToIdentity());

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(get)
        /// </summary>
        public SoldierMaster GetSoldier(Identity id)
        {
            return Soldier.GetItem(id);
        }
        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(enumerateAll)
        /// </summary>
        public IEnumerable<SoldierMaster> Soldiers => Soldier.Items;

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(getById)
        /// </summary>
        public ValiantMaster GetValiant(int? id) => GetValiant(id.ToIdentity());

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(get)
        /// </summary>
        public ValiantMaster GetValiant(Identity id)
        {
            return Valiant.GetItem(id);
        }
        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(enumerateAll)
        /// </summary>
        public IEnumerable<ValiantMaster> Valiants => Valiant.Items;

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(getById)
        /// </summary>
        public FirstSituationMaster GetFirstSituation(int? id) => GetFirstSituation(id.ToIdentity());

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(get)
        /// </summary>
        public FirstSituationMaster GetFirstSituation(Identity id)
        {
            return FirstSituation.GetItem(id);
        }
        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(enumerateAll)
        /// </summary>
        public IEnumerable<FirstSituationMaster> FirstSituations => FirstSituation.Items;

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(getById)
        /// </summary>
        public TerrainMaster GetTerrain(int? id) => GetTerrain(id.ToIdentity());

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(get)
        /// </summary>
        public TerrainMaster GetTerrain(Identity id)
        {
            return Terrain.GetItem(id);
        }
        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(enumerateAll)
        /// </summary>
        public IEnumerable<TerrainMaster> Terrains => Terrain.Items;

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(getById)
        /// </summary>
        public WorldAbilityMaster GetWorldAbility(int? id) => GetWorldAbility(id.ToIdentity());

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(get)
        /// </summary>
        public WorldAbilityMaster GetWorldAbility(Identity id)
        {
            return WorldAbility.GetItem(id);
        }
        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(enumerateAll)
        /// </summary>
        public IEnumerable<WorldAbilityMaster> WorldAbilitys => WorldAbility.Items;

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(getById)
        /// </summary>
        public CityWalkerMaster GetCityWalker(int? id) => GetCityWalker(id.ToIdentity());

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(get)
        /// </summary>
        public CityWalkerMaster GetCityWalker(Identity id)
        {
            return CityWalker.GetItem(id);
        }
        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(enumerateAll)
        /// </summary>
        public IEnumerable<CityWalkerMaster> CityWalkers => CityWalker.Items;

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(getById)
        /// </summary>
        public HelpMaster GetHelp(int? id) => GetHelp(id.ToIdentity());

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(get)
        /// </summary>
        public HelpMaster GetHelp(Identity id)
        {
            return Help.GetItem(id);
        }
        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(enumerateAll)
        /// </summary>
        public IEnumerable<HelpMaster> Helps => Help.Items;

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(getById)
        /// </summary>
        public HelpGroupMaster GetHelpGroup(int? id) => GetHelpGroup(id.ToIdentity());

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(get)
        /// </summary>
        public HelpGroupMaster GetHelpGroup(Identity id)
        {
            return HelpGroup.GetItem(id);
        }
        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(enumerateAll)
        /// </summary>
        public IEnumerable<HelpGroupMaster> HelpGroups => HelpGroup.Items;

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(getById)
        /// </summary>
        public EquipmentRecipeMaster GetEquipmentRecipe(int? id) => GetEquipmentRecipe(id.ToIdentity());

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(get)
        /// </summary>
        public EquipmentRecipeMaster GetEquipmentRecipe(Identity id)
        {
            return EquipmentRecipe.GetItem(id);
        }
        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(enumerateAll)
        /// </summary>
        public IEnumerable<EquipmentRecipeMaster> EquipmentRecipes => EquipmentRecipe.Items;

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(getById)
        /// </summary>
        public EquipmentSeriesMaster GetEquipmentSeries(int? id) => GetEquipmentSeries(id.ToIdentity());

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(get)
        /// </summary>
        public EquipmentSeriesMaster GetEquipmentSeries(Identity id)
        {
            return EquipmentSeries.GetItem(id);
        }
        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(enumerateAll)
        /// </summary>
        public IEnumerable<EquipmentSeriesMaster> EquipmentSeriess => EquipmentSeries.Items;

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(getById)
        /// </summary>
        public InstanceAbilityRedrawRecipeMaster GetInstanceAbilityRedrawRecipe(int? id) => GetInstanceAbilityRedrawRecipe(id.ToIdentity());

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(get)
        /// </summary>
        public InstanceAbilityRedrawRecipeMaster GetInstanceAbilityRedrawRecipe(Identity id)
        {
            return InstanceAbilityRedrawRecipe.GetItem(id);
        }
        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(enumerateAll)
        /// </summary>
        public IEnumerable<InstanceAbilityRedrawRecipeMaster> InstanceAbilityRedrawRecipes => InstanceAbilityRedrawRecipe.Items;

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(getById)
        /// </summary>
        public InstanceAbilityAdditionalRedrawRecipeMaster GetInstanceAbilityAdditionalRedrawRecipe(int? id) => GetInstanceAbilityAdditionalRedrawRecipe(id.ToIdentity());

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(get)
        /// </summary>
        public InstanceAbilityAdditionalRedrawRecipeMaster GetInstanceAbilityAdditionalRedrawRecipe(Identity id)
        {
            return InstanceAbilityAdditionalRedrawRecipe.GetItem(id);
        }
        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(enumerateAll)
        /// </summary>
        public IEnumerable<InstanceAbilityAdditionalRedrawRecipeMaster> InstanceAbilityAdditionalRedrawRecipes => InstanceAbilityAdditionalRedrawRecipe.Items;

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(getById)
        /// </summary>
        public TreasureBoxMaster GetTreasureBox(int? id) => GetTreasureBox(id.ToIdentity());

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(get)
        /// </summary>
        public TreasureBoxMaster GetTreasureBox(Identity id)
        {
            return TreasureBox.GetItem(id);
        }
        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(enumerateAll)
        /// </summary>
        public IEnumerable<TreasureBoxMaster> TreasureBoxs => TreasureBox.Items;

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(getById)
        /// </summary>
        public AllianceGiftMaster GetAllianceGift(int? id) => GetAllianceGift(id.ToIdentity());

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(get)
        /// </summary>
        public AllianceGiftMaster GetAllianceGift(Identity id)
        {
            return AllianceGift.GetItem(id);
        }
        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(enumerateAll)
        /// </summary>
        public IEnumerable<AllianceGiftMaster> AllianceGifts => AllianceGift.Items;

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(getById)
        /// </summary>
        public FieldBossMaster GetFieldBoss(int? id) => GetFieldBoss(id.ToIdentity());

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(get)
        /// </summary>
        public FieldBossMaster GetFieldBoss(Identity id)
        {
            return FieldBoss.GetItem(id);
        }
        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(enumerateAll)
        /// </summary>
        public IEnumerable<FieldBossMaster> FieldBosss => FieldBoss.Items;

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(getById)
        /// </summary>
        public FieldResourceMaster GetFieldResource(int? id) => GetFieldResource(id.ToIdentity());

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(get)
        /// </summary>
        public FieldResourceMaster GetFieldResource(Identity id)
        {
            return FieldResource.GetItem(id);
        }
        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(enumerateAll)
        /// </summary>
        public IEnumerable<FieldResourceMaster> FieldResources => FieldResource.Items;

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(getById)
        /// </summary>
        public LotteryRewardDisplayMaster GetLotteryRewardDisplay(int? id) => GetLotteryRewardDisplay(id.ToIdentity());

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(get)
        /// </summary>
        public LotteryRewardDisplayMaster GetLotteryRewardDisplay(Identity id)
        {
            return LotteryRewardDisplay.GetItem(id);
        }
        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(enumerateAll)
        /// </summary>
        public IEnumerable<LotteryRewardDisplayMaster> LotteryRewardDisplays => LotteryRewardDisplay.Items;

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(getById)
        /// </summary>
        public DramaMaster GetDrama(int? id) => GetDrama(id.ToIdentity());

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(get)
        /// </summary>
        public DramaMaster GetDrama(Identity id)
        {
            return Drama.GetItem(id);
        }
        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(enumerateAll)
        /// </summary>
        public IEnumerable<DramaMaster> Dramas => Drama.Items;

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(getById)
        /// </summary>
        public EffectiveTitleMaster GetEffectiveTitle(int? id) => GetEffectiveTitle(id.ToIdentity());

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(get)
        /// </summary>
        public EffectiveTitleMaster GetEffectiveTitle(Identity id)
        {
            return EffectiveTitle.GetItem(id);
        }
        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(enumerateAll)
        /// </summary>
        public IEnumerable<EffectiveTitleMaster> EffectiveTitles => EffectiveTitle.Items;

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(getById)
        /// </summary>
        public HintMaster GetHint(int? id) => GetHint(id.ToIdentity());

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(get)
        /// </summary>
        public HintMaster GetHint(Identity id)
        {
            return Hint.GetItem(id);
        }
        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(enumerateAll)
        /// </summary>
        public IEnumerable<HintMaster> Hints => Hint.Items;

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(getById)
        /// </summary>
        public GalleryMaster GetGallery(int? id) => GetGallery(id.ToIdentity());

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(get)
        /// </summary>
        public GalleryMaster GetGallery(Identity id)
        {
            return Gallery.GetItem(id);
        }
        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(enumerateAll)
        /// </summary>
        public IEnumerable<GalleryMaster> Gallerys => Gallery.Items;

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(getById)
        /// </summary>
        public AllianceMissionMaster GetAllianceMission(int? id) => GetAllianceMission(id.ToIdentity());

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(get)
        /// </summary>
        public AllianceMissionMaster GetAllianceMission(Identity id)
        {
            return AllianceMission.GetItem(id);
        }
        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(enumerateAll)
        /// </summary>
        public IEnumerable<AllianceMissionMaster> AllianceMissions => AllianceMission.Items;

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(getById)
        /// </summary>
        public TroopsSkinMaster GetTroopsSkin(int? id) => GetTroopsSkin(id.ToIdentity());

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(get)
        /// </summary>
        public TroopsSkinMaster GetTroopsSkin(Identity id)
        {
            return TroopsSkin.GetItem(id);
        }
        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(enumerateAll)
        /// </summary>
        public IEnumerable<TroopsSkinMaster> TroopsSkins => TroopsSkin.Items;

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(getById)
        /// </summary>
        public EquipmentSuiteSymbolMaster GetEquipmentSuiteSymbol(int? id) => GetEquipmentSuiteSymbol(id.ToIdentity());

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(get)
        /// </summary>
        public EquipmentSuiteSymbolMaster GetEquipmentSuiteSymbol(Identity id)
        {
            return EquipmentSuiteSymbol.GetItem(id);
        }
        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(enumerateAll)
        /// </summary>
        public IEnumerable<EquipmentSuiteSymbolMaster> EquipmentSuiteSymbols => EquipmentSuiteSymbol.Items;

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(getById)
        /// </summary>
        public ExpeditionAreaGroupMaster GetExpeditionAreaGroup(int? id) => GetExpeditionAreaGroup(id.ToIdentity());

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(get)
        /// </summary>
        public ExpeditionAreaGroupMaster GetExpeditionAreaGroup(Identity id)
        {
            return ExpeditionAreaGroup.GetItem(id);
        }
        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(enumerateAll)
        /// </summary>
        public IEnumerable<ExpeditionAreaGroupMaster> ExpeditionAreaGroups => ExpeditionAreaGroup.Items;

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(getById)
        /// </summary>
        public ExpeditionDestinationMaster GetExpeditionDestination(int? id) => GetExpeditionDestination(id.ToIdentity());

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(get)
        /// </summary>
        public ExpeditionDestinationMaster GetExpeditionDestination(Identity id)
        {
            return ExpeditionDestination.GetItem(id);
        }
        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(enumerateAll)
        /// </summary>
        public IEnumerable<ExpeditionDestinationMaster> ExpeditionDestinations => ExpeditionDestination.Items;

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(getById)
        /// </summary>
        public NpcEmpireDisplayMaster GetNpcEmpireDisplay(int? id) => GetNpcEmpireDisplay(id.ToIdentity());

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(get)
        /// </summary>
        public NpcEmpireDisplayMaster GetNpcEmpireDisplay(Identity id)
        {
            return NpcEmpireDisplay.GetItem(id);
        }
        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(enumerateAll)
        /// </summary>
        public IEnumerable<NpcEmpireDisplayMaster> NpcEmpireDisplays => NpcEmpireDisplay.Items;

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(getById)
        /// </summary>
        public ValiantSkuGroupMaster GetValiantSkuGroup(int? id) => GetValiantSkuGroup(id.ToIdentity());

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(get)
        /// </summary>
        public ValiantSkuGroupMaster GetValiantSkuGroup(Identity id)
        {
            return ValiantSkuGroup.GetItem(id);
        }
        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(enumerateAll)
        /// </summary>
        public IEnumerable<ValiantSkuGroupMaster> ValiantSkuGroups => ValiantSkuGroup.Items;

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(getById)
        /// </summary>
        public ValiantCoreAbilityMaster GetValiantCoreAbility(int? id) => GetValiantCoreAbility(id.ToIdentity());

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(get)
        /// </summary>
        public ValiantCoreAbilityMaster GetValiantCoreAbility(Identity id)
        {
            return ValiantCoreAbility.GetItem(id);
        }
        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(enumerateAll)
        /// </summary>
        public IEnumerable<ValiantCoreAbilityMaster> ValiantCoreAbilitys => ValiantCoreAbility.Items;

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(getById)
        /// </summary>
        public ValiantTemplateGradeAbilityMaster GetValiantTemplateGradeAbility(int? id) => GetValiantTemplateGradeAbility(id.ToIdentity());

        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(get)
        /// </summary>
        public ValiantTemplateGradeAbilityMaster GetValiantTemplateGradeAbility(Identity id)
        {
            return ValiantTemplateGradeAbility.GetItem(id);
        }
        /// <summary>
        /// Generate code by HookMasterRepository.cs.tt(enumerateAll)
        /// </summary>
        public IEnumerable<ValiantTemplateGradeAbilityMaster> ValiantTemplateGradeAbilitys => ValiantTemplateGradeAbility.Items;

        #endregion
    }
}
