/*
 * Models the defense-side quest-completion condition, holding one long point value that can be
 * reached by property or by field index 0. The static constructor hands TypeRepository the field
 * table and a no-argument factory. After that, generic record code creates instances and moves the
 * value through Get/Set, using boxed objects, or GetNumber/SetNumber, using Number values.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using static GeneratedCommon.Serialization.MessagePackPrimitives;
using static GeneratedCommon.Serialization.MessagePackBinary;

namespace Belsavio.DataModels
{
    public class QuestCompletionSoldierKillsAchievementByDefense : QuestCompletion, IRecordAccessor, IRecordNumberAccessor
    {
        /// <summary>
        /// This fixed enum member is the only thing separating this type from the attack variant,
        /// since both carry one long field.
        /// </summary>
        public override QuestCompletionType Discriminator => QuestCompletionType.SoldierKillsAchievementByDefense;

        /// <summary>soldier_kills_achievement_by_defense_pointプロパティ</summary>
        public long SoldierKillsAchievementByDefensePoint { get; set; }

        /// <summary>
        /// Leaves the point at 0; the registered factory depends on this constructor.
        /// </summary>
        public QuestCompletionSoldierKillsAchievementByDefense()
        {
        }
        public QuestCompletionSoldierKillsAchievementByDefense(long soldierKillsAchievementByDefensePoint)
        {
            this.SoldierKillsAchievementByDefensePoint = soldierKillsAchievementByDefensePoint;
        }

        /// <summary>
        /// The registration happens once per type, the first time it is used. The field name given
        /// here is the snake_case key paired with index 0.
        /// </summary>
        static QuestCompletionSoldierKillsAchievementByDefense()
        {
            TypeRepository.Register(typeof(QuestCompletionSoldierKillsAchievementByDefense), new MergedChildTypeInfo(typeof(QuestCompletionSoldierKillsAchievementByDefense), new RecordFieldInfo[] {
                new RecordFieldInfo(typeof(long), "soldier_kills_achievement_by_defense_point", 0, true), // SoldierKillsAchievementByDefensePoint
            }, 2114036667, () => new QuestCompletionSoldierKillsAchievementByDefense(), 21, null));
        }
        #region IRecordAccessor
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
            case 0: return this.SoldierKillsAchievementByDefensePoint;
            // Out-of-range indexes return null instead of throwing.
            default: return null;
            }
        }
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
            case 0: return this.SoldierKillsAchievementByDefensePoint;
            default: return default(Number);
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
            // A null or any boxed type other than long throws here.
            case 0: this.SoldierKillsAchievementByDefensePoint = (long)value; break;
            // Silently ignores indexes that are not mapped.
            default: break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
            case 0: this.SoldierKillsAchievementByDefensePoint = (long)value; break;
            // Unknown indexes fall through with no effect.
            default: break;
            }
        }

        #endregion
    }
}
