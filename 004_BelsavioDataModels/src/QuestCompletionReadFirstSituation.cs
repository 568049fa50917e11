/*
 * Describes a ReadFirstSituation quest completion that holds one FirstSituationMaster id. The id
 * is registered as first_situation_master_id at index 0 and is read and written by index through
 * IRecordAccessor. The FirstSituationMaster property resolves the id through the MasterRepository
 * passed to SetRepository, so that call has to come before the property is read.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels {
    public class QuestCompletionReadFirstSituation : QuestCompletion, IRecordAccessor, IDependent<MasterRepository> {
        public override QuestCompletionType Discriminator => QuestCompletionType.ReadFirstSituation;
        public int FirstSituationMasterId { get; set; }
        public QuestCompletionReadFirstSituation() { }
        public QuestCompletionReadFirstSituation(int firstSituationMasterId) {
            FirstSituationMasterId = firstSituationMasterId;
        }
        public QuestCompletionReadFirstSituation(QuestCompletionReadFirstSituation x)
            : this(x.FirstSituationMasterId) {
        }
        static QuestCompletionReadFirstSituation() {
            TypeRepository.Register(typeof(QuestCompletionReadFirstSituation), new MergedChildTypeInfo(typeof(QuestCompletionReadFirstSituation), new[] {
                new RecordFieldInfo(typeof(int), "first_situation_master_id", 0)
            }, -250502406, new System.Func<object>(New), 15));
        }
        private static QuestCompletionReadFirstSituation New() => new QuestCompletionReadFirstSituation();
        object IRecordAccessor.Get(int index) {
            switch (index) {
                // Returns the id boxed; other indices return null.
                case 0: return FirstSituationMasterId;
                default: return null;
            }
        }
        void IRecordAccessor.Set(int index, object value) {
            switch (index) {
                // Needs a boxed int; null throws because the property isn't nullable.
                case 0: FirstSituationMasterId = (int)value; break;
            }
        }
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository) => _masters = repository;
        /// <summary>
        /// Looks the id up again on every read; no result is kept in this class.
        /// </summary>
        public FirstSituationMaster FirstSituationMaster => _masters.GetFirstSituation(FirstSituationMasterId);
    }
}
