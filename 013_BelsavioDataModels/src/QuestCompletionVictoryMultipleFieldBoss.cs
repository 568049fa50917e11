/*
 * Models a quest-completion condition that targets one field boss by master id and carries an int
 * count. The static constructor registers the id and count as fields 0 and 1 with TypeRepository,
 * along with a parameterless factory. Generic code moves the values through the Get/Set and
 * GetNumber/SetNumber index switches. A repository injected through IDependent<MasterRepository>
 * supports the FieldBossMaster property, which looks up the boss from MasterId.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using static GeneratedCommon.Serialization.MessagePackPrimitives;
using static GeneratedCommon.Serialization.MessagePackBinary;

namespace Belsavio.DataModels
{
    public class QuestCompletionVictoryMultipleFieldBoss : QuestCompletion, IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
    {
        /// <summary>
        /// A fixed enum member that is the same for every instance.
        /// </summary>
        public override QuestCompletionType Discriminator => QuestCompletionType.VictoryMultipleFieldBoss;

        /// <summary>master_idプロパティ</summary>
        public int MasterId { get; set; }

        /// <summary>countプロパティ</summary>
        public int Count { get; set; }

        /// <summary>
        /// The registered factory depends on this constructor; the id and count both start at 0.
        /// </summary>
        public QuestCompletionVictoryMultipleFieldBoss()
        {
        }
        public QuestCompletionVictoryMultipleFieldBoss(int masterId, int count)
        {
            this.MasterId = masterId;
            this.Count = count;
        }

        /// <summary>
        /// Runs once, on first use. The name "master_id" is the registered key for index 0, and it
        /// is this field that FieldBossMaster uses for its lookup.
        /// </summary>
        static QuestCompletionVictoryMultipleFieldBoss()
        {
            TypeRepository.Register(typeof(QuestCompletionVictoryMultipleFieldBoss), new MergedChildTypeInfo(typeof(QuestCompletionVictoryMultipleFieldBoss), new RecordFieldInfo[] {
                new RecordFieldInfo(typeof(int), "master_id", 0, true), // MasterId
                new RecordFieldInfo(typeof(int), "count", 1, true), // Count
            }, 743248795, () => new QuestCompletionVictoryMultipleFieldBoss(), 25, null));
        }
        #region IRecordAccessor
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
            case 0: return this.MasterId;
            case 1: return this.Count;
            // Example: Get(1) returns Count boxed as an int, while Get(2) returns null.
            default: return null;
            }
        }
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
            case 0: return this.MasterId;
            case 1: return this.Count;
            // Unknown indexes produce the default Number.
            default: return default(Number);
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
            case 0: this.MasterId = (int)value; break;
            // Both cases require a boxed int; any other boxed type or a null throws.
            case 1: this.Count = (int)value; break;
            default: break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
            case 0: this.MasterId = (int)value; break;
            case 1: this.Count = (int)value; break;
            // Indexes other than 0 and 1 change nothing.
            default: break;
            }
        }

        #endregion

        /// <summary>
        /// Only reachable through the interface. It replaces whatever repository _masters held
        /// before.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
        }



        /// <summary>FieldBossMaster</summary>
        public FieldBossMaster FieldBossMaster { get {return this.MasterRepository.GetFieldBoss(this.MasterId); } }
    }
}
