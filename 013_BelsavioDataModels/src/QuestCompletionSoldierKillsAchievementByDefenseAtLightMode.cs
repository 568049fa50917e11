/*
 * Models the light-mode defense quest-completion condition, holding one long point value that is
 * reachable by property or by field index 0. The static constructor registers the field table and
 * a parameterless factory with TypeRepository. Generic code then reads and writes through either
 * the object-based Get/Set pair or the Number-based GetNumber/SetNumber pair. The field name,
 * property and constructor parameter use the spelling "Defence", while the class and enum member
 * use "Defense"; the registered key string is what links the field to index 0.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using static GeneratedCommon.Serialization.MessagePackPrimitives;
using static GeneratedCommon.Serialization.MessagePackBinary;

namespace Belsavio.DataModels
{
    public class QuestCompletionSoldierKillsAchievementByDefenseAtLightMode : QuestCompletion, IRecordAccessor, IRecordNumberAccessor
    {
        /// <summary>
        /// A fixed enum member for this class, distinct from the plain defense variant's member.
        /// </summary>
        public override QuestCompletionType Discriminator => QuestCompletionType.SoldierKillsAchievementByDefenseAtLightMode;

        /// <summary>soldier_kills_achievement_by_defence_point_at_light_modeプロパティ</summary>
        public long SoldierKillsAchievementByDefencePointAtLightMode { get; set; }

        /// <summary>
        /// Used by the registered factory; the point stays 0 until assigned.
        /// </summary>
        public QuestCompletionSoldierKillsAchievementByDefenseAtLightMode()
        {
        }
        public QuestCompletionSoldierKillsAchievementByDefenseAtLightMode(long soldierKillsAchievementByDefencePointAtLightMode)
        {
            this.SoldierKillsAchievementByDefencePointAtLightMode = soldierKillsAchievementByDefencePointAtLightMode;
        }

        /// <summary>
        /// Runs once, before the first instance or static access. The index in the field entry must
        /// match case 0 in each accessor switch, or index-based reads and writes would hit the
        /// wrong slot.
        /// </summary>
        static QuestCompletionSoldierKillsAchievementByDefenseAtLightMode()
        {
            TypeRepository.Register(typeof(QuestCompletionSoldierKillsAchievementByDefenseAtLightMode), new MergedChildTypeInfo(typeof(QuestCompletionSoldierKillsAchievementByDefenseAtLightMode), new RecordFieldInfo[] {
                new RecordFieldInfo(typeof(long), "soldier_kills_achievement_by_defence_point_at_light_mode", 0, true), // SoldierKillsAchievementByDefencePointAtLightMode
            }, -983466101, () => new QuestCompletionSoldierKillsAchievementByDefenseAtLightMode(), 27, null));
        }
        #region IRecordAccessor
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
            case 0: return this.SoldierKillsAchievementByDefencePointAtLightMode;
            // Example: Get(0) returns the boxed long, while Get(5) returns null.
            default: return null;
            }
        }
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
            case 0: return this.SoldierKillsAchievementByDefencePointAtLightMode;
            // Unmapped indexes produce the default Number.
            default: return default(Number);
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
            // Only a boxed long unboxes here; a boxed int or a null throws.
            case 0: this.SoldierKillsAchievementByDefencePointAtLightMode = (long)value; break;
            default: break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
            // The conversion from Number to long is Number's own explicit operator.
            case 0: this.SoldierKillsAchievementByDefencePointAtLightMode = (long)value; break;
            default: break;
            }
        }

        #endregion
    }
}
