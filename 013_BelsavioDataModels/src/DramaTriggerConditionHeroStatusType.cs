/*
 * Defines the hero-status trigger condition: a status enum and two optional ratios beside the
 * inherited IsPositive flag. The static constructor registers four fields with TypeRepository at
 * indexes 0 to 3. The Get/Set and GetNumber/SetNumber pairs translate those indexes to properties.
 * The number path carries the enum as its int value, while the object path passes it boxed as
 * HeroStatusType.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using System;

namespace Belsavio.DataModels {
    public class DramaTriggerConditionHeroStatusType : DramaTriggerCondition, IRecordAccessor, IRecordNumberAccessor {
        public override DramaTriggerConditionType Discriminator => DramaTriggerConditionType.HeroStatusType;

        public HeroStatusType StatusType { get; set; }

        /// <summary>
        /// Nullable, so null can be stored and read back through the object accessors;
        /// BossIncrementsRatio works the same way.
        /// </summary>
        public int? BattleIncrementsRatio { get; set; }

        public int? BossIncrementsRatio { get; set; }

        public DramaTriggerConditionHeroStatusType() {
        }

        public DramaTriggerConditionHeroStatusType(bool isPositive, HeroStatusType statusType, int? battleIncrementsRatio, int? bossIncrementsRatio) {
            IsPositive = isPositive;
            StatusType = statusType;
            BattleIncrementsRatio = battleIncrementsRatio;
            BossIncrementsRatio = bossIncrementsRatio;
        }

        static DramaTriggerConditionHeroStatusType() {
            TypeRepository.Register(
                typeof(DramaTriggerConditionHeroStatusType),
                new MergedChildTypeInfo(
                    typeof(DramaTriggerConditionHeroStatusType),
                    new RecordFieldInfo[] {
                        new RecordFieldInfo(typeof(bool), "exists", 0, true),
                        new RecordFieldInfo(typeof(HeroStatusType), "status_type", 1, true),
                        new RecordFieldInfo(typeof(int?), "battle_increments_ratio", 2, true),
                        new RecordFieldInfo(typeof(int?), "boss_increments_ratio", 3, true),
                    },
                    1256149662,
                    () => new DramaTriggerConditionHeroStatusType(),
                    baseTypeAlign: 6,
                    parentAccessorFactory: null
                )
            );
        }

        Object IRecordAccessor.Get(int index) {
            switch ( index ) {
                case 0: return IsPositive;
                case 1: return StatusType;
                case 2: return BattleIncrementsRatio;
                case 3: return BossIncrementsRatio;
            }
            return null;
        }

        Number IRecordNumberAccessor.GetNumber(int index) {
            switch ( index ) {
                case 0: return IsPositive;
                // The enum is cast to int before conversion, so a StatusType whose underlying
                // value is 2 comes back as the Number for 2.
                case 1: return (int)StatusType;
                case 2: return BattleIncrementsRatio;
                case 3: return BossIncrementsRatio;
            }
            return default;
        }

        void IRecordAccessor.Set(int index, Object value) {
            switch ( index ) {
                case 0: IsPositive = (bool)value; break;
                // Null throws here when unboxed, because StatusType is not nullable.
                case 1: StatusType = (HeroStatusType)value; break;
                // The int? cast lets a null value clear the ratio instead of throwing.
                case 2: BattleIncrementsRatio = (int?)value; break;
                case 3: BossIncrementsRatio = (int?)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value) {
            switch ( index ) {
                case 0: IsPositive = (bool)(Number)value; break;
                // Converts Number to int, then to the enum. C# enum casts do not check range, so
                // an int with no matching HeroStatusType member is stored as is.
                case 1: StatusType = (HeroStatusType)(int)(Number)value; break;
                case 2: BattleIncrementsRatio = (int?)(Number)value; break;
                case 3: BossIncrementsRatio = (int?)(Number)value; break;
            }
        }
    }
}
