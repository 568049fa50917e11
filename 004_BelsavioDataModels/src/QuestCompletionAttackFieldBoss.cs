/*
 * Defines the completion condition for QuestCompletionType.AttackFieldBoss. It holds a single
 * Grade field, registered with TypeRepository at index 0 and read and written through
 * IRecordAccessor by that index.
 */
using GeneratedCommon.Dependency;

#pragma warning disable 1591

namespace Belsavio.DataModels
{
    public class QuestCompletionAttackFieldBoss: QuestCompletion, GeneratedCommon.Reflection.IRecordAccessor
    {
        /// <summary>
        /// QuestCompletion.New returns this type for AttackFieldBoss.
        /// </summary>
        public override QuestCompletionType Discriminator { get { return QuestCompletionType.AttackFieldBoss; } }

        public int Grade { get; set; }

        public QuestCompletionAttackFieldBoss()
        {
        }
        public QuestCompletionAttackFieldBoss(int grade)
        {
            this.Grade = grade;
        }
        /// <summary>
        /// Copies Grade only; the source's repositories are not copied.
        /// </summary>
        public QuestCompletionAttackFieldBoss(QuestCompletionAttackFieldBoss x): this(x.Grade)
        {
        }
        static QuestCompletionAttackFieldBoss()
        {
            // Executes once on first use, and the field name and index must agree with Get and Set
            // below.
            GeneratedCommon.Reflection.TypeRepository.Register(typeof(QuestCompletionAttackFieldBoss), 
              new GeneratedCommon.Reflection.MergedChildTypeInfo(typeof(QuestCompletionAttackFieldBoss), 
                new GeneratedCommon.Reflection.RecordFieldInfo[]{
                  new GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "grade", 0)}, 
                  272710210, 
                  New, 
                  8, 
                  null));
        }
        private static QuestCompletionAttackFieldBoss New() => new QuestCompletionAttackFieldBoss();
#region Accessor
        /// <summary>
        /// Index 0 returns Grade boxed; any other index returns null.
        /// </summary>
        object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return Grade;
                default:
                    return null;
            }
        }
        /// <summary>
        /// Casting null or a non-int value to int throws, and unknown indices are skipped.
        /// </summary>
        void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    Grade = (int)value;
                    break;
            }
        }
#endregion // Accessor
    }
}
