/*
 * Computes a valiant's combined ability set and the friendship-point and core-ability state that
 * views read from it. Abilities lazily merges level, skill, equipment, friendship, template-grade
 * and unlocked core abilities into one cached dictionary, and InvalidateAbilities drops that
 * cache. Friendship-point level indices are cached per template id and cleared when the
 * friendship-point record field is set. Core-ability listings gather entries from level masters
 * and core-ability masters, then filter them by release, lock and hide flags. Both SetRepository
 * calls must run before use, since the ability and friendship methods read the injected master and
 * sync repositories.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Dependency;
using GeneratedCommon.Serialization;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    public abstract partial class Valiant : IAbilityRepository, IIdentifiable
    {
        /// <summary>
        /// Cached result of GetRawAbilities; its default value means not built yet.
        /// </summary>
        private IndexedDictionary _abilities;
        public IndexedDictionary Abilities
        {
            get
            {
                // Builds lazily on first read after construction or after InvalidateAbilities, so
                // later changes to skills, equipment or friendship points show up only once the
                // cache is invalidated.
                if (_abilities.IsNull) _abilities = new IndexedDictionary(GetRawAbilities());
                return _abilities;
            }
        }
        protected SyncRepository _inventories;
        protected MasterRepository _masters;
        MasterRepository IAbilityRepository.MasterRepository { get { return _masters; } }
        /// <summary>
        /// Resets the cache to its default value, which the Abilities getter detects through IsNull
        /// and rebuilds from scratch on the next read.
        /// </summary>
        public void InvalidateAbilities()
        {
            _abilities = default(IndexedDictionary);
        }
        /// <summary>
        /// Walks the learned skills and yields every ability of each skill's current grade, looked
        /// up by tree, node and grade in the skill master; a null Skills array yields nothing.
        /// </summary>
        public IEnumerable<AbilityIndexedValue> GetSkillAbilities()
        {
            if (Skills == null) yield break;
            foreach (var skill in Skills)
            {
                var grade = Master.Ability.GetGrade(skill.TreeId, skill.NodeId, skill.Grade);
                foreach (var ability in grade.Abilities)
                    yield return ability;
            }
        }
        /// <summary>
        /// Concatenates, in order: current level abilities, learned skill abilities, abilities of
        /// every equipment slot in the current suite, friendship-point template abilities of the
        /// valiant's own template, template-grade abilities for each friendship-point entry,
        /// friendship valiant abilities for each entry, and unlocked core abilities. Duplicates are
        /// passed through as is for IndexedDictionary to combine.
        /// </summary>
        private IEnumerable<AbilityIndexedValue> GetRawAbilities()
        {
            foreach (var ability in CurrentLevelMaster.Abilities)
                yield return ability;
            foreach (var s in GetSkillAbilities())
                yield return s;
            foreach (var x in GetSlots())
                foreach (var a in x.GetAbilities())
                    yield return a;
            foreach (var x in GetFriendshipPointAbilities())
                yield return x;
            foreach (var x in GetValiantTemplateGradeAbilities())
                yield return x;
            foreach (var x in GetValiantAbilities())
                yield return x;
            foreach (var x in GetValiantCoreAbilities())
                yield return x;
        }
        /// <summary>
        /// A null templateId resolves to the valiant's own template; sub-story templates have no
        /// level master and yield nothing.
        /// </summary>
        private IEnumerable<AbilityIndexedValue> GetFriendshipPointAbilities(int? templateId = null)
        {
            var current = GetCurrentFriendshipPointLevelMaster(templateId);
            if (current == null) yield break;
            var abilities = current.GetValiantTemplateAbilities();
            foreach (var x in abilities.EmptyIfNull())
                yield return x;
        }
        /// <summary>
        /// Lists the template abilities per friendship level for display, with level numbers
        /// starting at 1 from the level master's position.
        /// </summary>
        public IEnumerable<ValiantTemplateAbilityDisplay> GetValiantTemplateAbility(int templateId)
        {
            var master = Info.GetTemplateMaster(templateId);
            // Sub-story valiants have no friendship levels, so an empty array is returned.
            if (master.IsSubStoryValiant) return new ValiantTemplateAbilityDisplay[0];
            var result = master.LevelMasters.Select((x, i) =>
            {
                var level = i + 1;
                var valiantAbility = x?.ValiantTemplateAbility ?? new ValiantTemplateAbility();
                // Abilities are sorted by index so that equal sets compare equal in
                // SkipUnchangedAbilities regardless of master order.
                var abilities = AbilityDisplay.Create(valiantAbility.Abilities.EmptyIfNull().OrderBy(a => a.Index.Value), MasterRepository).ToArray();
                return new ValiantTemplateAbilityDisplay(x.TemplateAbilityName, level, abilities);
            });

            // Only levels whose ability list differs from the preceding level are kept, so the
            // display shows the points where the ability changes.
            return SkipUnchangedAbilities(result);
        }
        /// <summary>
        /// Example: levels 1, 2, 3 with abilities [A], [A], [A, B] yield levels 1 and 3. Because
        /// previous starts empty, a first level with no abilities is also dropped.
        /// </summary>
        private static IEnumerable<ValiantTemplateAbilityDisplay> SkipUnchangedAbilities(IEnumerable<ValiantTemplateAbilityDisplay> source)
        {
            var previous = new AbilityDisplay[0];
            foreach (var display in source)
            {
                if (!display.Abilities.SequenceEqual(previous))
                    yield return display;
                previous = display.Abilities;
            }
        }
        /// <summary>
        /// For each friendship-point entry, looks up the grade ability master by its packed
        /// template and grade key; entries with no master are skipped, and a null FriendshipPoints
        /// array yields nothing.
        /// </summary>
        private IEnumerable<Belsavio.DataModels.AbilityIndexedValue> GetValiantTemplateGradeAbilities()
        {
            return FriendshipPoints.EmptyIfNull()
                .Select(p => GetTemplateGradeAbilityMaster(p.Id, p.Grade))
                .Where(master => master != null)
                .SelectMany(master => master.Abilities);
        }
        /// <summary>
        /// Resolves every unlocked core-ability id in the sync inventory to its master and yields
        /// that master's abilities; this is the only place core abilities enter the combined set.
        /// </summary>
        private IEnumerable<AbilityIndexedValue> GetValiantCoreAbilities()
        {
            return _inventories.UnlockedValiantCoreAbilityMasterIds.Items.SelectMany(x => _masters.GetValiantCoreAbility(x.Value).Abilities);
        }
        /// <summary>
        /// Unlike GetFriendshipPointAbilities, this covers every template the valiant has
        /// friendship points for, not just its own, and takes the level masters' valiant abilities
        /// rather than the template abilities.
        /// </summary>
        private IEnumerable<AbilityIndexedValue> GetValiantAbilities()
        {
            if (FriendshipPoints == null) yield break;
            foreach (var friendshipPoint in FriendshipPoints)
            {
                var current = GetCurrentFriendshipPointLevelMaster(friendshipPoint.Id);
                if (current == null) continue;
                var abilities = current.GetValiantAbilities();
                foreach (var x in abilities.EmptyIfNull())
                    yield return x;
            }
        }
        /// <summary>
        /// Level-master core abilities come first, followed by those defined in the core-ability
        /// master list.
        /// </summary>
        private IEnumerable<ValiantCoreAbility> GetAllValiantCoreAbilities()
        {
            foreach (var ability in GetValiantCoreAbilitiesFromValiantAbility())
                yield return ability;
            foreach (var ability in GetValiantCoreAbilitiesFromCoreAbility())
                yield return ability;
        }
        /// <summary>
        /// Keeps released abilities that pass the predicate, groups them by template id, and orders
        /// the groups by the template's Order taken from the first element of each group.
        /// </summary>
        private IEnumerable<IGrouping<int, ValiantCoreAbility>> GetReleasedValiantCoreAbilities(Func<ValiantCoreAbility, bool> predicate)
        {
            var released = GetAllValiantCoreAbilities()
                .Where(x => x.TemplateMaster.IsReleased(_inventories.Time, _inventories.ValiantRepository.IsUnlocked) && predicate(x))
                .ToLookup(x => x.TemplateMaster.Id);
            return released.OrderBy(x => x.First().TemplateMaster.Order);
        }
        /// <summary>
        /// Unlike GetVisibleValiantCoreAbilities, this keys the groups by template and skin
        /// together, so each skin of a template gets its own group.
        /// </summary>
        public ILookup<ValiantSkinDeterminer, ValiantCoreAbility> GetGroupedValiantCoreAbilities()
        {
            var templates = _masters.GetValiantTemplates();

            // Each template's highest reachable friendship level at its current grade is computed
            // once here, rather than once per ability inside the filter.
            var templateFriendshipPointMaxLevels = templates.ToDictionary(x => x.Id, x => GetFriendshipPointMaxLevel(x.Id));

            // Ordering by template Order happens before the lookup is built, so entries inside
            // each group follow template order.
            var abilities = GetAllValiantCoreAbilities()
                .Where(x => x.TemplateMaster.IsReleased(_inventories.Time, _inventories.ValiantRepository.IsUnlocked) && IsVisibleCoreAbility(x, templateFriendshipPointMaxLevels[x.TemplateMaster.Id]))
                .OrderBy(x => x.TemplateMaster.Order)
                .ToLookup(x => new ValiantSkinDeterminer(x.TemplateMaster.Id, x.ValiantSkinTemplateId));

            return abilities;
        }
        public IEnumerable<IGrouping<int, ValiantCoreAbility>> GetVisibleValiantCoreAbilities()
        {
            var templates = _masters.GetValiantTemplates();

            var templateFriendshipPointMaxLevels = templates.ToDictionary(x => x.Id, x => GetFriendshipPointMaxLevel(x.Id));

            return GetReleasedValiantCoreAbilities(x => IsVisibleCoreAbility(x, templateFriendshipPointMaxLevels[x.TemplateMaster.Id]));
        }
        /// <summary>
        /// Hides an ability when its template is locked and flagged HideIfLocked, or when its skin
        /// is locked and the skin is flagged HideIfLocked. Otherwise it defers to IsVisible with
        /// the two hide flags combined.
        /// </summary>
        private bool IsVisibleCoreAbility(ValiantCoreAbility coreAbility, int friendShipPointMaxLevel)
        {
            var masterTemplate = coreAbility.TemplateMaster;
            var unlock = _inventories.ValiantRepository.IsUnlocked(masterTemplate.Id);
            var hideIfLocked = masterTemplate.HideIfLocked ?? false;
            if (!unlock && hideIfLocked) return false;

            var hideIfSkinLocked = false;
            // Only skin-specific abilities look up the template's unlock information to check
            // whether the skin itself is unlocked.
            if (coreAbility.ValiantSkinTemplateId.HasValue)
            {
                var skinTemplateId = coreAbility.ValiantSkinTemplateId.Value;
                hideIfSkinLocked = masterTemplate.GetSkinTemplate(skinTemplateId).HideIfLocked;

                var unlockInfo = _inventories.ValiantTemplateUnlockInformations.GetItem(masterTemplate.Id.ToIdentity());
                var unlockSkin = unlockInfo.IsUnlockedSkin(skinTemplateId);
                if (!unlockSkin && hideIfSkinLocked) return false;
            }

            // When neither flag is set, IsVisible returns true at once.
            return IsVisible(coreAbility, hideIfLocked || hideIfSkinLocked, friendShipPointMaxLevel);
        }
        /// <summary>
        /// Reached with hideIfLocked true, a locked ability stays visible only when it comes from a
        /// friendship level whose required level exists and is within reach. Example: required
        /// level 4 with a max level of 5 is visible; 6 is not.
        /// </summary>
        private bool IsVisible(ValiantCoreAbility coreAbility, bool hideIfLocked, int friendshipPointMaxLevel)
        {
            if (!hideIfLocked) return true;
            if (coreAbility.IsUnlocked) return true;

            switch (coreAbility.AbilityProviderType)
            {
                case ValiantCoreAbility.ProviderType.FriendshipPointLevel:
                    var requiredTemplateLevel = coreAbility.RequiredTemplateLevel;
                    return requiredTemplateLevel <= friendshipPointMaxLevel && requiredTemplateLevel.HasValue;
                // Core and template-grade abilities have no reachable-level rule, so when locked
                // and hidden-if-locked they stay hidden.
                case ValiantCoreAbility.ProviderType.Core:
                case ValiantCoreAbility.ProviderType.TemplateGrade:
                    return false;
            }
            return false;
        }
        /// <summary>
        /// Goes through templates in display Order. Each level master becomes a source carrying its
        /// 1-based level, and abilities count as reached when the current friendship level is at
        /// least the required level.
        /// </summary>
        private IEnumerable<ValiantCoreAbility> GetValiantCoreAbilitiesFromValiantAbility()
        {
            var templateMasters = _masters.GetValiantTemplates().OrderBy(x => x.Order);
            foreach (var templateMaster in templateMasters)
            {
                var templateId = templateMaster.Id;
                // A level master without ValiantAbility passes null abilities to the source.
                var coreAbilitySources = templateMaster.LevelMasters.Select((levelMaster, index) => new ValiantCoreAbilitySource(templateId, levelMaster.ValiantAbility?.Abilities, index + 1));
                var friendshipPointLevel = GetFriendshipPointLevel(templateId);
                foreach (var coreAbility in coreAbilitySources.Cast<IValiantCoreAbilitySource>().ExtractCoreAbilities(templateMaster, x => friendshipPointLevel >= x.RequiredFriendshipPointLevelLevel, this))
                    yield return coreAbility;
            }
        }
        /// <summary>
        /// Groups template-grade ability masters by template and runs them through the same
        /// extraction, treating an ability as reached when the valiant's grade for that template
        /// meets the required grade.
        /// </summary>
        private IEnumerable<ValiantCoreAbility> GetValiantCoreAbilitiesFromTemplateGradeAbility()
        {
            var groupedAbilities = _masters.ValiantTemplateGradeAbilitys.GroupBy(x => x.ValiantTemplateId);
            foreach (var group in groupedAbilities)
            {
                var abilities = group.OrderBy(x => x.Grade).AsEnumerable();

                var current = abilities.First();
                // When the lowest defined grade is above zero, an empty master one grade below it
                // is put first. For example, grades 2 and 3 become 1, 2, 3, so the sequence starts
                // from a grade with no abilities.
                if (current.Grade > 0)
                {
                    abilities = EnumerableEx.Singleton(new ValiantTemplateGradeAbilityMaster(current.Grade - 1, current.ValiantTemplateId, new AbilityIndexedValue[0], "")).Concat(abilities);
                }

                var templateMaster = _masters.GetValiantTemplate(current.ValiantTemplateId);
                // A template without a friendship-point entry counts as grade 0.
                var grade = FriendshipPoints.FirstOrDefault(x => x.Id == templateMaster.Id)?.Grade ?? 0;
                foreach (var ability in abilities.Cast<IValiantCoreAbilitySource>().ExtractCoreAbilities(templateMaster, x => grade >= x.RequiredTemplateGrade, this))
                    yield return ability;
            }
        }
        /// <summary>
        /// 該当ヴァリアントのコアアビリティを取得する
        /// </summary>
        public IEnumerable<ValiantCoreAbility> GetValiantCoreAbilities(int templateId, int? skinTemplateId)
        {
            // Matches both template and skin exactly, so a null skinTemplateId selects only
            // masters without a skin. Masters of locked templates marked HideIfLocked are left
            // out.
            var coreAbilities = _masters.ValiantCoreAbilitys.Where(x =>
            {
                if (x.ValiantTemplateId != templateId || x.SkinTemplateId != skinTemplateId)
                    return false;
                var masterTemplate = x.ValiantTemplateMaster;
                var unlock = _inventories.ValiantRepository.IsUnlocked(masterTemplate.Id);
                var hideIfLocked = masterTemplate.HideIfLocked ?? false;
                return unlock || !hideIfLocked;
            });
            var templateMaster = _masters.GetValiantTemplate(templateId);
            foreach (var coreAbilityMaster in coreAbilities)
            {
                // Each result is tagged as a Core provider with no required level; its unlocked
                // flag comes from the sync inventory.
                var unlocked = IsUnlocked(_inventories.UnlockedValiantCoreAbilityMasterIds, coreAbilityMaster);
                var abilityDisplays = this.CreateAbilityDisplays(coreAbilityMaster.Abilities);
                var abilityProvider = ValiantCoreAbility.ProviderType.Core;
                var coreAbility = new ValiantCoreAbility(templateMaster, abilityDisplays, unlocked, coreAbilityMaster.RequiredCondition, abilityProvider, null, coreAbilityMaster.RequiredItemId, coreAbilityMaster.SkinTemplateId);
                yield return coreAbility;
            }
        }
        /// <summary>
        /// Yields every core-ability master for every template with no release or lock filtering,
        /// which is left to callers such as GetReleasedValiantCoreAbilities.
        /// </summary>
        private IEnumerable<ValiantCoreAbility> GetValiantCoreAbilitiesFromCoreAbility()
        {
            var coreAbilities = _masters.ValiantCoreAbilitys;
            foreach (var coreAbilityMaster in coreAbilities)
            {
                var masterTemplate = _masters.GetValiantTemplate(coreAbilityMaster.ValiantTemplateId);
                var unlocked = IsUnlocked(_inventories.UnlockedValiantCoreAbilityMasterIds, coreAbilityMaster);
                var abilityDisplays = this.CreateAbilityDisplays(coreAbilityMaster.Abilities);
                var abilityProvider = ValiantCoreAbility.ProviderType.Core;
                var coreAbility = new ValiantCoreAbility(masterTemplate, abilityDisplays, unlocked, coreAbilityMaster.RequiredCondition, abilityProvider, null, coreAbilityMaster.RequiredItemId, coreAbilityMaster.SkinTemplateId);
                yield return coreAbility;
            }
        }
        /// <summary>
        /// An id counts as unlocked when the inventory holds an item for it that differs from the
        /// default value.
        /// </summary>
        private static bool IsUnlocked(INotifyItemChangedInventory<ValiantCoreAbilityMasterId> valiantCoreAbilityMasterIds, ValiantCoreAbilityMaster valientCoreAbilityMaster)
        {
            return valiantCoreAbilityMasterIds.GetItem(valientCoreAbilityMaster.Id.ToIdentity()) != default(ValiantCoreAbilityMasterId);
        }
        private ValiantTemplateGradeAbilityMaster GetTemplateGradeAbilityMaster(int templateId, int grade)
        {
            return _masters.GetValiantTemplateGradeAbility(ConvertToValiantTemplateGradeAbilityMasterKey(templateId, grade));
        }
        /// <summary>
        /// Packs the grade into the low four bits and the template id above them. Example: template
        /// 3, grade 2 gives (3 &lt;&lt; 4) | 2 = 50. Only grades 0 to 15 map to distinct keys.
        /// </summary>
        private static int ConvertToValiantTemplateGradeAbilityMasterKey(int templateId, int grade)
        {
            return (grade & 0xF) | (templateId << 4);
        }
        /// <summary>
        /// 実際に効果を発揮しているスーツの取得
        /// </summary>
        public int? GetEffectiveSuiteId(AbilityCode abilityCode)
        {
            // The minimum and maximum start at opposite extremes so the first equipped suite sets
            // both.
            int? suiteId = null;
            int gainedMinimum = int.MaxValue;
            int gainMaximum = int.MinValue;
            foreach (var suite in AllSuites.Where(x => x.HasEquipment))
            {
                // Each suite's gain for the code is computed on its own, as a one-element set.
                int gained = new[] { suite }.GetBoostedGain(abilityCode, true);
                if (gained < gainedMinimum)
                    gainedMinimum = gained;
                // The strict comparison keeps the first suite that reaches the maximum when
                // several tie.
                if (gainMaximum < gained)
                {
                    gainMaximum = gained;
                    suiteId = suite.Id;
                }
            }
            // Returns null when every equipped suite gives the same gain, including when only one
            // suite is equipped. Example: gains 10 and 20 return the second suite, while 10 and 10
            // return null.
            return (gainedMinimum == gainMaximum) ? null : suiteId;
        }
        #region "IValiant"
        public int Id { get { return Info.Id; } }
        internal IEnumerable<ValiantFriendshipPointLevelMaster> GetFriendshipPointLevelMasters(int id)
        {
            return Info.GetTemplateMaster(id).LevelMasters;
        }
        internal ValiantFriendshipPointLevelMaster GetFriendshipPointLevelMaster(int id)
        {
            var templateMaster = Info.GetTemplateMaster(id);
            // Sub-story templates have no current level master; otherwise the cached level index
            // selects it.
            return templateMaster.IsSubStoryValiant ? null : templateMaster.LevelMasters[GetFriendshipPointLevelIndex(id)];
        }
        private ValiantFriendshipPoint GetValiantFriendshipPoint(int id)
        {
            return FriendshipPoints?.FirstOrDefault(x => x.Id == id);
        }
        internal long GetFriendshipPoint(int id)
        {
            return GetValiantFriendshipPoint(id)?.Point ?? 0;
        }
        internal int GetFriendshipGrade(int id)
        {
            return GetValiantFriendshipPoint(id)?.Grade ?? 0;
        }
        internal int GetFriendshipPointLevel(int id)
        {
            return GetFriendshipPointLevelIndex(id) + 1;
        }
        /// <summary>
        /// Returns the points still tied to the current level: null when there are no level
        /// masters, when the level has no required points, or when the next level needs a different
        /// grade.
        /// </summary>
        internal long? GetFriendshipPointNextPoint(int id)
        {
            var friendshipPointLevelIndex = GetFriendshipPointLevelIndex(id);

            var masterTemplate = Info.GetTemplateMaster(id);
            if (masterTemplate.LevelMasters.Length == 0) return default(long?);
            // A cached index past the end is stepped back to the last level.
            if (!(masterTemplate.LevelMasters.Length > friendshipPointLevelIndex)) friendshipPointLevelIndex--;

            var nowFriendshipPointMaster = masterTemplate.LevelMasters[friendshipPointLevelIndex];
            var friendshipGrade = GetFriendshipGrade(id);
            if (!nowFriendshipPointMaster.RequiredPoint.HasValue) return default(long?);
            // When the current grade already exceeds the level's required grade, that level's
            // required points are returned directly.
            if (nowFriendshipPointMaster.RequiredGrade < friendshipGrade) return nowFriendshipPointMaster.RequiredPoint;

            // With equal required grades on this and the next level, the current points are
            // returned. If the current level is the last one, an exception carries the template id
            // and index.
            if (friendshipPointLevelIndex < masterTemplate.LevelMasters.Length - 1)
            {
                var nextFriendshipPointMaster = masterTemplate.LevelMasters[friendshipPointLevelIndex + 1];
                return nowFriendshipPointMaster.RequiredGrade == nextFriendshipPointMaster.RequiredGrade
                    ? nowFriendshipPointMaster.RequiredPoint
                    : default(long?);
            }
            else
                throw new Exception(string.Format(string.Format("Invalid Data {0} ID:{1} Index:{2}", "ValiantFriendshipPointLevelMaster", id, friendshipPointLevelIndex), new object[0]));
        }
        /// <summary>
        /// Walks the levels reachable at the current grade from the highest downwards and skips the
        /// highest. Example: with levels 1 to 5 all at grade 0, it returns the first RequiredPoint
        /// found from level 4 down. First throws if none has points.
        /// </summary>
        internal long GetFriendshipPointForMaxLevel(int id)
        {
            var grade = GetFriendshipGrade(id);
            return GetFriendshipPointLevelMasters(id).Reverse().Where(x => x.RequiredGrade <= grade).Skip(1).First(x => x.RequiredPoint.HasValue).RequiredPoint.Value;
        }
        private Dictionary<int, int> _friendshipPointLevelIndex = new Dictionary<int, int>();
        internal int GetFriendshipPointLevelIndex(int id)
        {
            // Cached per template id; the record setter for bond points clears it so later reads
            // pick up the new points or grade.
            if (_friendshipPointLevelIndex.ContainsKey(id)) return _friendshipPointLevelIndex[id];

            var friendshipPointLevelIndex = GetFriendshipPointLevelIndexInternal(id);
            _friendshipPointLevelIndex[id] = friendshipPointLevelIndex;
            return friendshipPointLevelIndex;
        }
        /// <summary>
        /// Restricts the level masters to those reachable at the current grade, then maps the
        /// valiant's points onto them through GetLevelIndex.
        /// </summary>
        private int GetFriendshipPointLevelIndexInternal(int id)
        {
            var friendshipPoint = GetFriendshipPoint(id);
            var grade = GetFriendshipGrade(id);
            var masters = GetFriendshipPointLevelMasters(id).Where(x => x.RequiredGrade <= grade).Cast<ILevelIndex>();
            return masters.GetLevelIndex(friendshipPoint);
        }
        /// <summary>
        /// Counts the levels reachable at the current grade. Example: ten levels, five needing
        /// grade 0 and five needing grade 1, give 5 at grade 0 and 10 at grade 1.
        /// </summary>
        internal int GetFriendshipPointMaxLevel(int id)
        {
            var grade = GetFriendshipGrade(id);
            var masters = GetFriendshipPointLevelMasters(id).Where(x => x.RequiredGrade <= grade);
            return masters.Count();
        }
        public ValiantFriendshipPointLevelMaster GetCurrentFriendshipPointLevelMaster(int? templateId = null)
        {
            return templateId.HasValue ? GetFriendshipPointLevelMaster(templateId.Value) : GetFriendshipPointLevelMaster(Info.TemplateId);
        }
        public bool HasFriendshipPointAbility
        {
            get
            {
                var master = GetCurrentFriendshipPointLevelMaster();
                return master?.HasTemplateAbility ?? false;
            }
        }
        public string FriendshipPointAbilityName
        {
            get
            {
                var master = GetCurrentFriendshipPointLevelMaster();
                return master?.TemplateAbilityName;
            }
        }
        public string FriendshipPointAbilityDescription
        {
            get
            {
                var master = GetCurrentFriendshipPointLevelMaster();
                return master?.TemplateAbilityDescription;
            }
        }
        public IEnumerable<AbilityDisplay> CreateFriendshipPointAbilityDisplay(int? templateId = null)
        {
            var abilities = GetFriendshipPointAbilities(templateId);
            return this.CreateAbilityDisplays(abilities);
        }

        /// <summary>
        /// Power reads only this valiant's own abilities, while the stats below also include the
        /// city's abilities.
        /// </summary>
        public int Power { get { return Abilities.GetBoostedGainedValue(AbilityCode.Power, false); } }
        /// <summary>
        /// 体力
        /// </summary>
        public RecoverableGainedValue Life { get { return new RecoverableGainedValue(this, ParameterCode.Life); } }
        /// <summary>
        /// 気力
        /// </summary>
        public RecoverableGainedValue Energy { get { return new RecoverableGainedValue(this, ParameterCode.Energy); } }
        /// <summary>
        /// 攻撃力
        /// </summary>
        public int Attack { get { return (int)AbilityRepositories.GetBoostedGainedValue(AbilityCode.ValiantAttack, true); } }

        /// <summary>
        /// 防御力
        /// </summary>
        public int Defense { get { return (int)AbilityRepositories.GetBoostedGainedValue(AbilityCode.ValiantDefense, true); } }

        /// <summary>
        /// 行軍速度
        /// </summary>
        public double MarchSpeed { get { return AbilityRepositories.GetBoostedGainedValue(AbilityCode.ValiantMarchSpeed, true); } }

        /// <summary>
        /// 輸送量
        /// </summary>
        public int Payload { get { return (int)AbilityRepositories.GetBoostedGainedValue(AbilityCode.ValiantPayload, true); } }
        /// <summary>
        /// City abilities come first and this valiant is appended, so the stats combine both
        /// sources.
        /// </summary>
        private IEnumerable<IAbilityRepository> AbilityRepositories { get { return _inventories.CityAbility.Concat(this); } }
        public IAbilityRepository CapturedAndAbsentAbilityRepository
        {
            get
            {
                // The filter keeps only abilities that are effective in the capture and absent
                // situations combined in one flag value.
                return new FilteredAbilityRepository(this, a => a.IsEffective(AbilitySituationType.Capture | AbilitySituationType.Absent));
            }
        }
        #endregion
        #region "IValiantEntity"
        public Valiant CreateDummyValiant(int level)
        {
            // The clone has the repositories reattached, then its experience set to the amount the
            // level masters require for the requested level.
            var newValiant = ClonerExtensions.DeepClone(this);
            ((IDependent<MasterRepository>)newValiant).SetRepository(_masters);
            ((IDependent<SyncRepository>)newValiant).SetRepository(_inventories);
            newValiant.Info.Exp = Master.LevelMasters.GetRequiredExp(level);
            return newValiant;
        }
        #endregion
    }
    public abstract partial class Valiant : IRecordAccessor, IRecordNumberAccessor, IIdentifiable, IDependent<SyncRepository>, IDependent<MasterRepository>, IValiant
    {
        public virtual ValiantType Discriminator
        {
            get { return default(ValiantType); }
        }
    }
    public abstract partial class Valiant
    {
        public ValiantInfo Info { get; set; }
        public int EquipmentSuiteId { get; set; }
        public RecoverableValueSet BattleIncrements { get; set; }
        public RecoverableValueSet BossIncrements { get; set; }
        public AbilityLearning[] Skills { get; set; }
        public ValiantFriendshipPoint[] FriendshipPoints { get; set; }
    }
    public abstract partial class Valiant
    {
        public Valiant()
        {
        }
        public Valiant(
            ValiantInfo info,
            int equipmentSuiteId,
            RecoverableValueSet battleIncrements,
            RecoverableValueSet bossIncrements,
            AbilityLearning[] skills,
            ValiantFriendshipPoint[] friendshipPoints
        )
        {
            Info = info;
            EquipmentSuiteId = equipmentSuiteId;
            BattleIncrements = battleIncrements;
            BossIncrements = bossIncrements;
            Skills = skills;
            FriendshipPoints = friendshipPoints;
        }
        public static Valiant New(ValiantType disc)
        {
            switch (disc)
            {
                case ValiantType.Hero:
                    break;
                default:
                    break;
            }
            // Every discriminator value yields a ValiantHero, which is also the only registered
            // subtype.
            return new ValiantHero();
        }
        static Valiant()
        {
            var subtypes = new Type[] { typeof(ValiantHero) };
            // The field indices 0 to 5 registered here must match the switch cases in Get, Set,
            // GetNumber and SetNumber; equipment_suite_id is the one entry with the extra flag.
            TypeRepository.Register(typeof(Valiant), new MergedBaseTypeInfo(
                typeof(Valiant),
                new RecordFieldInfo[]
                {
                    new RecordFieldInfo(typeof(ValiantInfo), "info", 0),
                    new RecordFieldInfo(typeof(System.Int32), "equipment_suite_id", 1, true),
                    new RecordFieldInfo(typeof(RecoverableValueSet), "battle_increments", 2),
                    new RecordFieldInfo(typeof(RecoverableValueSet), "boss_increments", 3),
                    new RecordFieldInfo(typeof(AbilityLearning[]), "skills", 4),
                    new RecordFieldInfo(typeof(ValiantFriendshipPoint[]), "friendship_points", 5),
                },
                -2048938382,
                subtypes
            ));
        }
        /// <summary>
        /// An unknown index returns null.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return Info;
                case 1:
                    return EquipmentSuiteId;
                case 2:
                    return BattleIncrements;
                case 3:
                    return BossIncrements;
                case 4:
                    return Skills;
                case 5:
                    return FriendshipPoints;
            }
            return null;
        }
        /// <summary>
        /// Only index 1 is numeric; other indices return the default Number.
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 1:
                    return EquipmentSuiteId;
            }
            return default(Number);
        }
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    Info = (ValiantInfo)value;
                    break;
                case 1:
                    EquipmentSuiteId = (System.Int32)value;
                    break;
                case 2:
                    BattleIncrements = (RecoverableValueSet)value;
                    break;
                case 3:
                    BossIncrements = (RecoverableValueSet)value;
                    break;
                case 4:
                    Skills = (AbilityLearning[])value;
                    break;
                case 5:
                    FriendshipPoints = (ValiantFriendshipPoint[])value;
                    // Changing friendship points invalidates every cached level index, since each
                    // depends on points and grade.
                    _friendshipPointLevelIndex.Clear();
                    break;
            }
        }
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 1:
                    EquipmentSuiteId = (System.Int32)value;
                    break;
            }
        }
        Identity IIdentifiable.Id { get { return Info.Id.ToIdentity(); } }
        /// <summary>
        /// Also pushes the repository into both increment sets when they exist.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            if (BattleIncrements != null) BattleIncrements.SetRepository(repository);
            if (BossIncrements != null) BossIncrements.SetRepository(repository);
        }
        public InventoryItemHolder<EquipmentSuite> EquipmentSuite { get { return InventoryItemHolder.GetItemHolder(_inventories.EquipmentSuites, EquipmentSuiteId); } }
        protected MasterRepository MasterRepository { get { return _masters; } }
        /// <summary>
        /// Propagates the master repository to Info so that its master lookups resolve.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (Info != null) Info.SetRepository(repository);
        }
    }
}
