/*
 * Describes a JoinAlliance quest completion that holds one integer, StrongholdGrade. The static
 * constructor registers that field as stronghold_grade at index 0, with a factory that builds a
 * blank instance. Record code then reads and writes the field by index through IRecordAccessor.
 */
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels {
    public class QuestCompletionJoinAlliance : QuestCompletion, IRecordAccessor {
        public override QuestCompletionType Discriminator => QuestCompletionType.JoinAlliance;
        public int StrongholdGrade { get; set; }
        public QuestCompletionJoinAlliance() { }
        public QuestCompletionJoinAlliance(int strongholdGrade) {
            StrongholdGrade = strongholdGrade;
        }
        public QuestCompletionJoinAlliance(QuestCompletionJoinAlliance x)
            : this(x.StrongholdGrade) {
        }
        static QuestCompletionJoinAlliance() {
            TypeRepository.Register(typeof(QuestCompletionJoinAlliance), new MergedChildTypeInfo(typeof(QuestCompletionJoinAlliance), new[] {
                new RecordFieldInfo(typeof(int), "stronghold_grade", 0)
            }, -409010845, new System.Func<object>(New), 2));
        }
        private static QuestCompletionJoinAlliance New() => new QuestCompletionJoinAlliance();
        object IRecordAccessor.Get(int index) {
            switch (index) {
                // Returns the grade boxed; any other index returns null.
                case 0: return StrongholdGrade;
                default: return null;
            }
        }
        void IRecordAccessor.Set(int index, object value) {
            switch (index) {
                // Unboxes to int, so a null value or a differently typed box throws; other indices
                // are ignored.
                case 0: StrongholdGrade = (int)value; break;
            }
        }
    }
}
