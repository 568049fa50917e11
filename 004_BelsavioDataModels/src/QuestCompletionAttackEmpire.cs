/*
 * Defines the completion condition for QuestCompletionType.AttackEmpire, whose only record field
 * is UniqueUserCount. The field is registered with TypeRepository at index 0, and Get and Set
 * switch on that same index.
 */
using GeneratedCommon.Dependency;

#pragma warning disable 1591

namespace Belsavio.DataModels
{
    public class QuestCompletionAttackEmpire: QuestCompletion, GeneratedCommon.Reflection.IRecordAccessor
    {
        /// <summary>
        /// Matches the case in QuestCompletion.New that creates this type.
        /// </summary>
        public override QuestCompletionType Discriminator { get { return QuestCompletionType.AttackEmpire; } }

        /// <summary>
        /// 何人の敵を倒したか
        /// </summary>
        public int UniqueUserCount { get; set; }

        public QuestCompletionAttackEmpire()
        {
        }
        public QuestCompletionAttackEmpire(int uniqueUserCount)
        {
            this.UniqueUserCount = uniqueUserCount;
        }
        /// <summary>
        /// Copies only UniqueUserCount; the inherited repositories are not carried over.
        /// </summary>
        public QuestCompletionAttackEmpire(QuestCompletionAttackEmpire x): this(x.UniqueUserCount)
        {
        }
        static QuestCompletionAttackEmpire()
        {
            // Runs on first use of the type, and index 0 here must match the accessor switches.
            GeneratedCommon.Reflection.TypeRepository.Register(typeof(QuestCompletionAttackEmpire), 
              new GeneratedCommon.Reflection.MergedChildTypeInfo(typeof(QuestCompletionAttackEmpire), 
                new GeneratedCommon.Reflection.RecordFieldInfo[]{
                  new GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "unique_user_count", 0)}, 
                  -1741220177, 
                  New, 
                  10, 
                  null));
        }
        private static QuestCompletionAttackEmpire New() => new QuestCompletionAttackEmpire();
#region Accessor
        object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return UniqueUserCount;
                default:
                    return null;
            }
        }
        /// <summary>
        /// A null or non-int value throws on the cast, and any index other than 0 is ignored.
        /// </summary>
        void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    UniqueUserCount = (int)value;
                    break;
            }
        }
#endregion // Accessor
    }
}
