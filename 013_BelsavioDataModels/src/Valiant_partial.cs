/*
 * Exposes a valiant's master-derived properties, current equipment, skill-point bookkeeping and
 * skin visibility, and lets the valiant act as its own current repository. Level, skill and skin
 * values are read through Info and the injected master and sync repositories, so both repositories
 * must be set first. Skill points available equal the current level's points minus the grades
 * already learned. For the current-repository role, energy resources are served from the boss
 * increments, all other codes from the battle increments, and a resource-change stream that emits
 * nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using WelneLio.Inventories;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using GeneratedCommon.Dependency;

namespace Belsavio.DataModels
{
    public partial class Valiant : IValiant, ICurrentRepository
    {
        public ValiantMaster Master { get { return Info.ValiantMaster; } }
        public int MasterId { get { return Info.MasterId; } }
        public IValiantTemplate Template { get { return Info; } }
        public int Level { get { return Info.Level; } }
        public int MaxLevel { get { return Master.LevelMasters.Length; } }
        public SoldierType SoldierType { get { return Master.Type; } }
        public bool IsHero { get { return Master.IsHero ?? false; } }
        public int ImageId { get { return Template.ImageId; } }
        public string Name { get { return Info.DefaultName; } }
        public string Description { get { return Template.Description; } }
        /// <summary>
        /// Resolves every suite in the inventory against this valiant and the equipment inventory
        /// on each read; no result is cached.
        /// </summary>
        public EquipmentSuite[] AllSuites { get { return _inventories.EquipmentSuites.Items.Select(x => x.Resolve(this, _inventories.Equipments)).ToArray(); } }
        public EquipmentSuite CurrentSuite { get { return this.EquipmentSuite.Item.Resolve(this, _inventories.Equipments); } }
        private EquipmentSlot[] GetEquipments() { return CurrentSuite.Equipments; }
        /// <summary>
        /// A slot matches when its part flags share any bit with the requested parts.
        /// </summary>
        public IEnumerable<EquipmentSlot> GetSlots(BodyPart parts)
        {
            return GetEquipments().Where(slot => (slot.Part & parts) != 0);
        }
        public IEnumerable<EquipmentSlot> GetSlots()
        {
            return GetEquipments();
        }
        public EquipmentSlot GetSlot(int index)
        {
            return GetEquipments()[index];
        }
        private ItemHolder<long> _vipPoint = new ItemHolder<long>(true);
        public UserRelationship UserRelationship { get { return UserRelationship.Self; } }
        public bool IsOnMarch { get { return _inventories.Jobs.Items.Any(j => j.IsOnMarch(this)); } }
        public IOperationalJob OperationalJob { get { return _inventories.Jobs.Items.FirstOrDefault(x => x.IsOnMarch(this)) as IOperationalJob; } }
        /// <summary>
        /// Info.LevelIndex indexes directly into the level masters, so it must stay within range.
        /// </summary>
        internal ValiantLevelMaster CurrentLevelMaster { get { return Master.LevelMasters[Info.LevelIndex]; } }
        public int? GetMaxLevelFromWorldAge()
        {
            return _inventories.HomeWorldAgeInfo.Item.CurrentWorldAgeMaster.MaxValiantLevel;
        }
        /// <summary>
        /// First throws when the current level defines no points for the tree.
        /// </summary>
        public int GetSkillPoint(int treeId)
        {
            return CurrentLevelMaster.SkillPoints.First(x => x.Index == treeId).Value;
        }
        public int GetSkillPoint()
        {
            return CurrentLevelMaster.SkillPoints.Select(x => x.Value).Sum();
        }
        /// <summary>
        /// Each learned skill's grade counts as the points spent on it; a null Skills array counts
        /// as zero.
        /// </summary>
        public int GetUsedSkillPoint(int treeId)
        {
            return Skills?.Where(x => x.TreeId == treeId).Select(x => x.Grade).Sum() ?? 0;
        }
        public int GetUsedSkillPoint()
        {
            return Skills?.Select(x => x.Grade).Sum() ?? 0;
        }
        public int GetAvailableSkillPoint(int treeId)
        {
            return GetSkillPoint(treeId) - GetUsedSkillPoint(treeId);
        }
        public int GetAvailableSkillPoint()
        {
            return GetSkillPoint() - GetUsedSkillPoint();
        }
        public bool CanUseSkillPoint()
        {
            // True when some tree still has unlearned grades and unspent points.
            return Master.Ability.Trees.Any(x => !IsCompleted(x.Id) && GetAvailableSkillPoint(x.Id) > 0);
        }
        private bool IsCompleted(int treeId)
        {
            var tree = Master.Ability.GetTree(treeId);
            // The tree counts as completed when the points spent equal the total number of grades
            // over its nodes. Example: nodes with 3 and 2 grades complete at 5 points.
            var totalNumberOfSkill = tree.Nodes.Select(x => x.Grades.Length).Sum();
            var usedNumberOfSkill = GetUsedSkillPoint(treeId);
            return totalNumberOfSkill == usedNumberOfSkill;
        }
        /// <summary>
        /// Reattaches the origin's repositories to the clone so that its master and inventory
        /// lookups resolve.
        /// </summary>
        internal static Valiant DeepClone(Valiant origin)
        {
            var valiant = ClonerExtensions.DeepClone(origin);
            ((IDependent<MasterRepository>)valiant).SetRepository(origin._masters);
            ((IDependent<SyncRepository>)valiant).SetRepository(origin._inventories);
            return valiant;
        }
        private IEnumerable<ValiantSkinTemplate> GetReleasedSkinTemplates(int templateId, ValiantTemplateUnlockInfo unlockInfo)
        {
            return _masters.GetValiantTemplate(templateId).SkinTemplates?.Where(x => x.IsReleased(_inventories.Time, _inventories.ValiantRepository.IsUnlocked, unlockInfo)) ?? Enumerable.Empty<ValiantSkinTemplate>();
        }
        public IEnumerable<VisibleValiantSkinTemplate> GetVisibleSkinTemplates(int templateId)
        {
            var unlockInfo = _inventories.ValiantTemplateUnlockInformations.GetItem(templateId.ToIdentity());
            // A released skin is shown unless it is flagged HideIfLocked and still locked for this
            // template.
            return GetReleasedSkinTemplates(templateId, unlockInfo).Select(x => new VisibleValiantSkinTemplate(x, unlockInfo.IsUnlockedSkin(x.Id))).Where(x => !x.SkinTemplate.HideIfLocked || x.IsUnlocked);
        }
        #region "ICurrentRepository"
        private DictionaryInventory<ParameterIndexedValue> _points = new DictionaryInventory<ParameterIndexedValue>(true);
        INotifyItemChangedInventory<ParameterIndexedValue> ICurrentRepository.Points { get { return _points; } }
        INotifyItemChangedItem<long> ICurrentRepository.VipPoint { get { return _vipPoint; } }
        /// <summary>
        /// Observable.Empty completes without emitting, so subscribers never see a resource change.
        /// </summary>
        IObservable<Null> ICurrentRepository.ResourceChanged { get { return Observable.Empty<Null>(); } }
        /// <summary>
        /// Energy maps to the boss increments; every other code maps to the battle increments.
        /// </summary>
        RecoverableValueSet ICurrentRepository.GetResources(ParameterCode code) { return code == ParameterCode.Energy ? BossIncrements : BattleIncrements; }
        #endregion
    }
}
