/*
 * Describes a quest completion keyed to a field boss kills achievement point total, held as a
 * long. The static constructor registers that one field at index 0 together with a factory. The
 * explicit accessors read and write the field only at index 0, mapping any other index to -1 so it
 * falls to the default branch.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public class QuestCompletionFieldBossKillsAchievement : QuestCompletion, IRecordAccessor, IRecordNumberAccessor
    {
        public override QuestCompletionType Discriminator => QuestCompletionType.FieldBossKillsAchievement;
        public long FieldBossKillsAchievementPoint { get; set; }
        public QuestCompletionFieldBossKillsAchievement() { }
        public QuestCompletionFieldBossKillsAchievement(long fieldBossKillsAchievementPoint)
        {
            FieldBossKillsAchievementPoint = fieldBossKillsAchievementPoint;
        }
        static QuestCompletionFieldBossKillsAchievement()
        {
            TypeRepository.Register(typeof (QuestCompletionFieldBossKillsAchievement), new MergedChildTypeInfo(typeof (QuestCompletionFieldBossKillsAchievement), new RecordFieldInfo[1]
            {
                new RecordFieldInfo(typeof (long), "field_boss_kills_achievement_point", 0, true)
            }, -976992629, (Func<object>)(() => (object)new QuestCompletionFieldBossKillsAchievement()), new int?(20), (Func<object, IRecordAccessor>)null));
        }
        object IRecordAccessor.Get(int index)
        {
            // Index 0 stays 0 and everything else becomes -1, so only the single registered field
            // is reachable.
            switch (index != 0 ? -1 : 0)
            {
                case 0:
                    // Returned boxed as a long, so a caller unboxing it as int gets
                    // InvalidCastException.
                    return this.FieldBossKillsAchievementPoint;
                default:
                    return null;
            }
        }
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index != 0 ? -1 : 0)
            {
                case 0:
                    return (Number)this.FieldBossKillsAchievementPoint;
                default:
                    return new Number();
            }
        }
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index != 0 ? -1 : 0)
            {
                case 0:
                    // Needs a boxed long: a boxed int, such as a literal 5 would produce, throws
                    // InvalidCastException rather than widening.
                    this.FieldBossKillsAchievementPoint = (long)value;
                    break;
            }
        }
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            // Index 2, for example, becomes -1 and nothing is written.
            switch (index != 0 ? -1 : 0)
            {
                case 0:
                    this.FieldBossKillsAchievementPoint = (long)value;
                    break;
            }
        }
    }
}
