/*
 * Holds a CraftEquipment quest completion: an optional equipment master id and a minimum grade.
 * The static constructor registers both fields by name and index with TypeRepository, together
 * with a factory. Record code can therefore build a blank instance and fill it through
 * IRecordAccessor.Set. The EquipmentMaster property looks the id up through the MasterRepository
 * passed in by SetRepository.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels {
    public class QuestCompletionCraftEquipment : QuestCompletion, IRecordAccessor, IDependent<MasterRepository> {
        public override QuestCompletionType Discriminator => QuestCompletionType.CraftEquipment;
        public int? EquipmentMasterId { get; set; }
        public int MinGrade { get; set; }
        public QuestCompletionCraftEquipment() { }
        public QuestCompletionCraftEquipment(int? equipmentMasterId, int minGrade) {
            EquipmentMasterId = equipmentMasterId;
            MinGrade = minGrade;
        }
        public QuestCompletionCraftEquipment(QuestCompletionCraftEquipment x)
            : this(x.EquipmentMasterId, x.MinGrade) {
        }
        /// <summary>
        /// Runs once before the type is first used; the names and indices listed here have to match
        /// the Get and Set switches below.
        /// </summary>
        static QuestCompletionCraftEquipment() {
            TypeRepository.Register(typeof(QuestCompletionCraftEquipment), new MergedChildTypeInfo(typeof(QuestCompletionCraftEquipment), new[] {
                new RecordFieldInfo(typeof(int?), "equipment_master_id", 0),
                new RecordFieldInfo(typeof(int), "min_grade", 1)
            }, -94705877, new System.Func<object>(New), 14));
        }
        private static QuestCompletionCraftEquipment New() => new QuestCompletionCraftEquipment();
        /// <summary>
        /// Index 0 returns a nullable int, so an unset id returns null, the same result as an index
        /// outside 0 and 1.
        /// </summary>
        object IRecordAccessor.Get(int index) {
            switch (index) {
                case 0: return EquipmentMasterId;
                case 1: return MinGrade;
                default: return null;
            }
        }
        void IRecordAccessor.Set(int index, object value) {
            switch (index) {
                // The int? cast lets null through; index 1 unboxes to int, so a null there throws.
                case 0: EquipmentMasterId = (int?)value; break;
                case 1: MinGrade = (int)value; break;
            }
        }
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository) => _masters = repository;
        /// <summary>
        /// Reads the repository stored by SetRepository, so that call has to come before this
        /// property is read.
        /// </summary>
        public EquipmentMaster EquipmentMaster => _masters.GetEquipment(EquipmentMasterId);
    }
}
