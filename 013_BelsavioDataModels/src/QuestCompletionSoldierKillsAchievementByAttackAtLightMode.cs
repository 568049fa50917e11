/*
 * Models one quest-completion condition that holds a single long point value, the light-mode
 * counterpart of the attack variant, and exposes it both by property and by field index.
 * Registration in the static constructor gives TypeRepository the field name, index 0 and a
 * parameterless factory. Generic code then reads and writes the value through the object-based
 * Get/Set pair or the Number-based GetNumber/SetNumber pair, which all switch on that same index.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using static GeneratedCommon.Serialization.MessagePackPrimitives;
using static GeneratedCommon.Serialization.MessagePackBinary;

namespace Belsavio.DataModels
{
    public class QuestCompletionSoldierKillsAchievementByAttackAtLightMode : QuestCompletion, IRecordAccessor, IRecordNumberAccessor
    {
        /// <summary>
        /// Returns one fixed enum member, so this type is told apart from the attack variant
        /// without light mode, even though both hold a single long.
        /// </summary>
        public override QuestCompletionType Discriminator => QuestCompletionType.SoldierKillsAchievementByAttackAtLightMode;

        /// <summary>soldier_kills_achievement_by_attack_point_at_light_modeプロパティ</summary>
        public long SoldierKillsAchievementByAttackPointAtLightMode { get; set; }

        /// <summary>
        /// Needed by the factory lambda registered below, which builds instances with no arguments.
        /// </summary>
        public QuestCompletionSoldierKillsAchievementByAttackAtLightMode()
        {
        }
        public QuestCompletionSoldierKillsAchievementByAttackAtLightMode(long soldierKillsAchievementByAttackPointAtLightMode)
        {
            this.SoldierKillsAchievementByAttackPointAtLightMode = soldierKillsAchievementByAttackPointAtLightMode;
        }

        /// <summary>
        /// Runs once, on first use of the type. If a field is ever added, it needs a new
        /// RecordFieldInfo with the next index and a matching case in each switch below.
        /// </summary>
        static QuestCompletionSoldierKillsAchievementByAttackAtLightMode()
        {
            TypeRepository.Register(typeof(QuestCompletionSoldierKillsAchievementByAttackAtLightMode), new MergedChildTypeInfo(typeof(QuestCompletionSoldierKillsAchievementByAttackAtLightMode), new RecordFieldInfo[] {
                new RecordFieldInfo(typeof(long), "soldier_kills_achievement_by_attack_point_at_light_mode", 0, true), // SoldierKillsAchievementByAttackPointAtLightMode
            }, -1202853949, () => new QuestCompletionSoldierKillsAchievementByAttackAtLightMode(), 26, null));
        }
        #region IRecordAccessor
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
            case 0: return this.SoldierKillsAchievementByAttackPointAtLightMode;
            // Example: Get(0) returns the point boxed as a long, while Get(1) returns null.
            default: return null;
            }
        }
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
            case 0: return this.SoldierKillsAchievementByAttackPointAtLightMode;
            // Any index other than 0 yields the default Number rather than an error.
            default: return default(Number);
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
            // Unboxing requires exactly a long; passing a boxed int throws InvalidCastException.
            case 0: this.SoldierKillsAchievementByAttackPointAtLightMode = (long)value; break;
            default: break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
            // The narrowing to long is done by Number's own explicit conversion.
            case 0: this.SoldierKillsAchievementByAttackPointAtLightMode = (long)value; break;
            // Unknown indexes leave the object unchanged.
            default: break;
            }
        }

        #endregion
    }
}
