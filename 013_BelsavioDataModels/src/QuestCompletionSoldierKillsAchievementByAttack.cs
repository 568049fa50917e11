/*
 * Models one quest-completion condition that carries a single long point value, exposed both as a
 * typed property and by numeric field index. The static constructor registers a field table and a
 * no-argument factory with TypeRepository, so that generic record code can create instances and
 * reach the value through the Get/Set and GetNumber/SetNumber switches. Index 0 is the only slot
 * that maps to data.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using static GeneratedCommon.Serialization.MessagePackPrimitives;
using static GeneratedCommon.Serialization.MessagePackBinary;

namespace Belsavio.DataModels
{
    public class QuestCompletionSoldierKillsAchievementByAttack : QuestCompletion, IRecordAccessor, IRecordNumberAccessor
    {
        /// <summary>
        /// Every instance of this class returns the same enum member, which is what distinguishes
        /// this variant among the QuestCompletion subclasses.
        /// </summary>
        public override QuestCompletionType Discriminator => QuestCompletionType.SoldierKillsAchievementByAttack;

        /// <summary>soldier_kills_achievement_by_attack_pointプロパティ</summary>
        public long SoldierKillsAchievementByAttackPoint { get; set; }

        /// <summary>
        /// The factory registered below calls this constructor, so it has to stay; the point starts
        /// at 0 until something assigns it.
        /// </summary>
        public QuestCompletionSoldierKillsAchievementByAttack()
        {
        }
        public QuestCompletionSoldierKillsAchievementByAttack(long soldierKillsAchievementByAttackPoint)
        {
            this.SoldierKillsAchievementByAttackPoint = soldierKillsAchievementByAttackPoint;
        }

        /// <summary>
        /// A static constructor runs once, before the first instance is created or a static member
        /// is used, so the registration exists only after the type has been touched. The 0 in the
        /// field entry must stay in step with case 0 in all four accessor switches.
        /// </summary>
        static QuestCompletionSoldierKillsAchievementByAttack()
        {
            TypeRepository.Register(typeof(QuestCompletionSoldierKillsAchievementByAttack), new MergedChildTypeInfo(typeof(QuestCompletionSoldierKillsAchievementByAttack), new RecordFieldInfo[] {
                new RecordFieldInfo(typeof(long), "soldier_kills_achievement_by_attack_point", 0, true), // SoldierKillsAchievementByAttackPoint
            }, 405345995, () => new QuestCompletionSoldierKillsAchievementByAttack(), 19, null));
        }
        #region IRecordAccessor
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
            case 0: return this.SoldierKillsAchievementByAttackPoint;
            // An unknown index reads as null rather than throwing.
            default: return null;
            }
        }
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
            case 0: return this.SoldierKillsAchievementByAttackPoint;
            default: return default(Number);
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
            // The value must be a boxed long: a boxed int or a null fails at this unboxing cast.
            case 0: this.SoldierKillsAchievementByAttackPoint = (long)value; break;
            // Writes to an unknown index are dropped without error.
            default: break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
            case 0: this.SoldierKillsAchievementByAttackPoint = (long)value; break;
            default: break;
            }
        }

        #endregion
    }
}
