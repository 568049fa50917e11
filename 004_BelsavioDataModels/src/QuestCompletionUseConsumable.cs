/*
 * Describes a UseConsumable quest completion that names a consumable master id and an optional
 * AllowAllVariations flag. Both fields are registered at indices 0 and 1 and are accessed by index
 * through IRecordAccessor. ConsumableMaster resolves the id through the MasterRepository stored by
 * SetRepository, so that call has to come before the property is read.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels {
    public class QuestCompletionUseConsumable : QuestCompletion, IRecordAccessor, IDependent<MasterRepository> {
        public override QuestCompletionType Discriminator => QuestCompletionType.UseConsumable;
        public int ConsumableMasterId { get; set; }
        /// <summary>
        /// Nullable, so a record can leave the flag unset instead of false.
        /// </summary>
        public bool? AllowAllVariations { get; set; }
        public QuestCompletionUseConsumable() { }
        public QuestCompletionUseConsumable(int consumableMasterId, bool? allowAllVariations) {
            ConsumableMasterId = consumableMasterId;
            AllowAllVariations = allowAllVariations;
        }
        public QuestCompletionUseConsumable(QuestCompletionUseConsumable x)
            : this(x.ConsumableMasterId, x.AllowAllVariations) {
        }
        static QuestCompletionUseConsumable() {
            TypeRepository.Register(typeof(QuestCompletionUseConsumable), new MergedChildTypeInfo(typeof(QuestCompletionUseConsumable), new[] {
                new RecordFieldInfo(typeof(int), "consumable_master_id", 0),
                new RecordFieldInfo(typeof(bool?), "allow_all_variations", 1)
            }, -1584354381, new System.Func<object>(New), 13));
        }
        private static QuestCompletionUseConsumable New() => new QuestCompletionUseConsumable();
        object IRecordAccessor.Get(int index) {
            switch (index) {
                case 0: return ConsumableMasterId;
                // An unset flag and an unknown index both return null.
                case 1: return AllowAllVariations;
                default: return null;
            }
        }
        void IRecordAccessor.Set(int index, object value) {
            switch (index) {
                case 0: ConsumableMasterId = (int)value; break;
                // The bool? cast lets null through, unlike index 0, where a null throws.
                case 1: AllowAllVariations = (bool?)value; break;
            }
        }
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository) => _masters = repository;
        /// <summary>
        /// Looked up afresh on every read, through the repository stored above.
        /// </summary>
        public ConsumableMaster ConsumableMaster => _masters.GetConsumable(ConsumableMasterId);
    }
}
