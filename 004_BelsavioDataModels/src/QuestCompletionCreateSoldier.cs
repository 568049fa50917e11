/*
 * Describes a CreateSoldier quest completion that carries a whole Soldier instead of an id. The
 * constructors store the result of DeepClone, while IRecordAccessor.Set stores the reference it is
 * given. Both SetRepository implementations keep their repository and pass it on to the soldier. A
 * soldier assigned after those calls does not receive them.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels {
    public class QuestCompletionCreateSoldier : QuestCompletion, IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository> {
        public override QuestCompletionType Discriminator => QuestCompletionType.CreateSoldier;
        public Soldier Soldier { get; set; }
        public QuestCompletionCreateSoldier() { }
        public QuestCompletionCreateSoldier(Soldier soldier) {
            // A null soldier leaves the property null; otherwise the clone is kept, not the
            // caller's object.
            if (soldier != null) this.Soldier = soldier.DeepClone();
        }
        /// <summary>
        /// Chains to the cloning constructor, so the new completion holds its own clone of
        /// x.Soldier.
        /// </summary>
        public QuestCompletionCreateSoldier(QuestCompletionCreateSoldier x)
            : this(x.Soldier) {
        }
        static QuestCompletionCreateSoldier() {
            TypeRepository.Register(typeof(QuestCompletionCreateSoldier), new MergedChildTypeInfo(typeof(QuestCompletionCreateSoldier), new[] {
                new RecordFieldInfo(typeof(Soldier), "soldier", 0)
            }, 1109403515, new System.Func<object>(New), 7));
        }
        private static QuestCompletionCreateSoldier New() => new QuestCompletionCreateSoldier();
        object IRecordAccessor.Get(int index) {
            switch (index) {
                case 0: return this.Soldier;
                default: return null;
            }
        }
        void IRecordAccessor.Set(int index, object value) {
            switch (index) {
                case 0: this.Soldier = (Soldier)value; break;
            }
        }
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository) {
            _masters = repository;
            // Nothing is passed on while no soldier is set.
            if (this.Soldier != null) this.Soldier.SetRepository(repository);
        }
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository) {
            _inventories = repository;
            // The soldier receives this repository as well; _inventories is assigned here but not
            // declared in this class.
            if (this.Soldier != null) this.Soldier.SetRepository(repository);
        }
    }
}
