/*
 * Defines the abstract base for conditions that decide whether a drama triggers, together with its
 * Badge subclass. Each concrete condition reports its kind through an overridden Discriminator,
 * and the static New factory maps a kind back to a fresh instance, so a reader can create the
 * right subclass before filling its fields by index. The base registers a merged base type that
 * lists 17 subclasses. Each subclass registers a merged child type whose field list repeats the
 * shared "exists" field at index 0 before its own fields.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using Belsavio.DataModels;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using System.Runtime.CompilerServices;
namespace Belsavio.DataModels {
    /// <summary>
    /// The injected MasterRepository is kept in a protected field so that subclasses can resolve
    /// master records through the MasterRepository property.
    /// </summary>
    public abstract class DramaTriggerCondition : IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>  {
        protected MasterRepository _masters;
        /// <summary>
        /// The base returns the enum's default value; subclasses override it with their own kind.
        /// </summary>
        public virtual DramaTriggerConditionType Discriminator {get{return default(DramaTriggerConditionType);}}
        /// <summary>存在しているか</summary>
        public System.Boolean IsPositive { get; set; }
        public DramaTriggerCondition() {
        }
        public DramaTriggerCondition(System.Boolean isPositive) {
            IsPositive = isPositive;
        }
        /// <summary>
        /// The factory covers the same 17 types as the registration below, so adding a condition
        /// means extending the enum, this switch and the type list together.
        /// </summary>
        public static DramaTriggerCondition New(DramaTriggerConditionType disc) {
            switch (disc) {
            case DramaTriggerConditionType.Job: return new DramaTriggerConditionJob();
            case DramaTriggerConditionType.Building: return new DramaTriggerConditionBuilding();
            case DramaTriggerConditionType.ValiantTemplate: return new DramaTriggerConditionValiantTemplate();
            case DramaTriggerConditionType.QuestCompleted: return new DramaTriggerConditionQuestCompleted();
            case DramaTriggerConditionType.EquipmentDelivered: return new DramaTriggerConditionEquipmentDelivered();
            case DramaTriggerConditionType.HeroStatusType: return new DramaTriggerConditionHeroStatusType();
            case DramaTriggerConditionType.Badge: return new DramaTriggerConditionBadge();
            case DramaTriggerConditionType.EmptyMarchCount: return new DramaTriggerConditionEmptyMarchCount();
            case DramaTriggerConditionType.SoldierCount: return new DramaTriggerConditionSoldierCount();
            case DramaTriggerConditionType.WoundedSoldierCount: return new DramaTriggerConditionWoundedSoldierCount();
            case DramaTriggerConditionType.TreasureBox: return new DramaTriggerConditionTreasureBox();
            case DramaTriggerConditionType.RecommendedSkuGroupID: return new DramaTriggerConditionRecommendedSkuGroupID();
            case DramaTriggerConditionType.Period: return new DramaTriggerConditionPeriod();
            case DramaTriggerConditionType.RankingEvent: return new DramaTriggerConditionRankingEvent();
            case DramaTriggerConditionType.LanguageCode: return new DramaTriggerConditionLanguageCode();
            case DramaTriggerConditionType.Platform: return new DramaTriggerConditionPlatform();
            case DramaTriggerConditionType.Transmigrated: return new DramaTriggerConditionTransmigrated();
            }
            // Any value without a case, including one outside the enum, falls back to a Job
            // condition instead of returning null or throwing.
            return new DramaTriggerConditionJob();
        }
        static DramaTriggerCondition() {
            // IsPositive is serialized under the name "exists" at index 0, and because it is
            // flagged true it also has a numeric form.
            TypeRepository.Register(typeof(DramaTriggerCondition), new MergedBaseTypeInfo(typeof(DramaTriggerCondition), new RecordFieldInfo[] { new RecordFieldInfo(typeof(System.Boolean), "exists", 0, true) }, -1016464343, new System.Type[] { typeof(DramaTriggerConditionJob), typeof(DramaTriggerConditionBuilding), typeof(DramaTriggerConditionValiantTemplate), typeof(DramaTriggerConditionQuestCompleted), typeof(DramaTriggerConditionEquipmentDelivered), typeof(DramaTriggerConditionHeroStatusType), typeof(DramaTriggerConditionBadge), typeof(DramaTriggerConditionEmptyMarchCount), typeof(DramaTriggerConditionSoldierCount), typeof(DramaTriggerConditionWoundedSoldierCount), typeof(DramaTriggerConditionTreasureBox), typeof(DramaTriggerConditionRecommendedSkuGroupID), typeof(DramaTriggerConditionPeriod), typeof(DramaTriggerConditionRankingEvent), typeof(DramaTriggerConditionLanguageCode), typeof(DramaTriggerConditionPlatform), typeof(DramaTriggerConditionTransmigrated) }));
        }
#region IRecordAccessor
        object IRecordAccessor.Get(int index) {
            switch (index) {
            case 0: return IsPositive;
            }
            return null;
        }
        Number IRecordNumberAccessor.GetNumber(int index) {
            switch (index) {
            // The Boolean IsPositive converts to and from Number without an explicit cast.
            case 0: return IsPositive;
            }
            return default(Number);
        }
        void IRecordAccessor.Set(int index, object value) {
            switch (index) {
            case 0: IsPositive = (System.Boolean)value; break;
            }
        }
        void IRecordNumberAccessor.SetNumber(int index, Number value) {
            switch (index) {
            case 0: IsPositive = value; break;
            }
        }
#endregion
#region Master
        protected MasterRepository MasterRepository { get { return _masters; } }
        /// <summary>
        /// Subclasses inherit this field; Building implements SetRepository again but writes to the
        /// same _masters.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository) {
            _masters = repository;
        }
#endregion
    }
    /// <summary>
    /// Because this class lists IRecordAccessor and IRecordNumberAccessor again, its explicit
    /// implementations replace the base's for calls made through those interfaces, so they must
    /// handle index 0 for IsPositive themselves.
    /// </summary>
    public class DramaTriggerConditionBadge : DramaTriggerCondition, IRecordAccessor, IRecordNumberAccessor {
        public override DramaTriggerConditionType Discriminator { get { return DramaTriggerConditionType.Badge; } }
        /// <summary>バッジの種類</summary>
        public BadgeType BadgeType { get; set; }
        public DramaTriggerConditionBadge() {
        }
        public DramaTriggerConditionBadge(System.Boolean isPositive, BadgeType badgeType) : base(isPositive) {
            BadgeType = badgeType;
        }
        static DramaTriggerConditionBadge() {
            // Both fields are flagged true, so each has a numeric case below.
            TypeRepository.Register(typeof(DramaTriggerConditionBadge), new MergedChildTypeInfo(typeof(DramaTriggerConditionBadge), new RecordFieldInfo[] { new RecordFieldInfo(typeof(System.Boolean), "exists", 0, true), new RecordFieldInfo(typeof(BadgeType), "badge_type", 1, true) }, 139089284, () => new DramaTriggerConditionBadge(), 7));
        }
#region IRecordAccessor
        object IRecordAccessor.Get(int index) {
            switch (index) {
            case 0: return IsPositive;
            case 1: return BadgeType;
            }
            return null;
        }
        Number IRecordNumberAccessor.GetNumber(int index) {
            switch (index) {
            case 0: return IsPositive;
            // BadgeType is cast to Int32 before it becomes a Number, and SetNumber casts back
            // through Int32, so Number 4 yields the BadgeType with value 4.
            case 1: return (Number)(System.Int32)BadgeType;
            }
            return default(Number);
        }
        void IRecordAccessor.Set(int index, object value) {
            switch (index) {
            case 0: IsPositive = (System.Boolean)value; break;
            case 1: BadgeType = (BadgeType)value; break;
            }
        }
        void IRecordNumberAccessor.SetNumber(int index, Number value) {
            switch (index) {
            case 0: IsPositive = value; break;
            case 1: BadgeType = (BadgeType)(System.Int32)value; break;
            }
        }
#endregion
    }
}
