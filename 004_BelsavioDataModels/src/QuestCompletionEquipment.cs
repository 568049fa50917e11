/*
 * Marks an Equipment quest completion that carries no data beyond its Discriminator. It registers
 * an empty field list and a factory with TypeRepository, so the IRecordAccessor members are empty.
 */
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels {
    public class QuestCompletionEquipment : QuestCompletion, IRecordAccessor {
        public override QuestCompletionType Discriminator => QuestCompletionType.Equipment;
        public QuestCompletionEquipment() { }
        /// <summary>
        /// Ignores x, since the type has no state to copy.
        /// </summary>
        public QuestCompletionEquipment(QuestCompletionEquipment x)
            : this() {
        }
        static QuestCompletionEquipment() {
            TypeRepository.Register(typeof(QuestCompletionEquipment), new MergedChildTypeInfo(typeof(QuestCompletionEquipment), new RecordFieldInfo[] {
            }, 216538371, new System.Func<object>(New), 5));
        }
        private static QuestCompletionEquipment New() => new QuestCompletionEquipment();
        object IRecordAccessor.Get(int index) {
            switch (index) {
                // Every index returns null because no field is registered.
                default: return null;
            }
        }
        void IRecordAccessor.Set(int index, object value) {
            // Any call is a no-op, whatever the index or value.
            switch (index) {
            }
        }
    }
}
