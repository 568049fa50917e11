/*
 * Describes one quest record: its id, an optional prerequisite quest id, type, texts, optional
 * order, main-quest data, reward plans and completion condition. It exposes the record to a
 * reflection layer by field index. The static constructor registers the field names at indices
 * 0–9, and the IRecordAccessor Get and Set switches use the same numbering so a record can be read
 * and filled by index. The copying constructors deep-clone the nested objects, while Set stores
 * whatever reference it is given. After the fields are filled, the two SetRepository calls hand
 * the master and sync repositories down to the nested objects present at that moment.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using WelneLio.Enums;
using WelneLio.Inventories;
using System.Collections.Generic;
using System.Linq;

namespace Belsavio.DataModels
{
    public class QuestMaster : IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>, IIdentifiable
    {
        /// <summary>
        /// Stays null until the MasterRepository SetRepository call, which also passes the same
        /// repository on to Rewards and CompletionCondition.
        /// </summary>
        protected MasterRepository _masters = null;
        /// <summary>
        /// Set only by the SyncRepository SetRepository call and null until then.
        /// </summary>
        protected SyncRepository _inventories = null;
        public int Id { get; set; }
        public int? RequiredQuestId { get; set; }
        public QuestType QuestType { get; set; }
        public string Name { get; set; }
        public string Outline { get; set; }
        public string Description { get; set; }
        public int? Order { get; set; }
        public MainQuestMaster MainQuest { get; set; }
        public RewardPlan[] Rewards { get; set; }
        public QuestCompletion CompletionCondition { get; set; }

        public QuestMaster()
        {
        }

        /// <summary>
        /// Copies through the full constructor, so scalars are copied as values and the nested
        /// objects come out as deep clones rather than shared references; the repository fields are
        /// not copied and start null.
        /// </summary>
        public QuestMaster(QuestMaster x) : this(x.Id, x.RequiredQuestId, x.QuestType, x.Name, x.Outline, x.Description, x.Order, x.MainQuest, x.Rewards, x.CompletionCondition)
        {
        }

        public QuestMaster(int id, int? requiredQuestId, QuestType questType, string name, string outline, string description, int? order, MainQuestMaster mainQuest, IEnumerable<RewardPlan> rewards, QuestCompletion completionCondition)
        {
            this.Id = id;
            this.RequiredQuestId = requiredQuestId;
            this.QuestType = questType;
            this.Name = name;
            this.Outline = outline;
            this.Description = description;
            this.Order = order;
            // A null child stays null instead of being cloned, so a source with Rewards null
            // yields a copy with Rewards null, not an empty array.
            if (mainQuest != null)
                this.MainQuest = mainQuest.DeepClone();
            // Any sequence is accepted and turned into a new array of cloned elements, so later
            // changes to the caller's collection do not reach this record.
            if (rewards != null)
                this.Rewards = rewards.Select(a => a.DeepClone()).ToArray();
            if (completionCondition != null)
                this.CompletionCondition = completionCondition.DeepClone();
        }

        static QuestMaster()
        {
            // Registers the field layout when the type is first used; each field's index must
            // match the case numbers in Get and Set, and New is supplied as the way to create an
            // empty instance.
            TypeRepository.Register(typeof(QuestMaster), new ComplexTypeInfo(typeof(QuestMaster), new[] {
                new RecordFieldInfo(typeof(int), "id", 0),
                new RecordFieldInfo(typeof(int?), "required_quest_id", 1),
                new RecordFieldInfo(typeof(QuestType), "quest_type", 2),
                new RecordFieldInfo(typeof(string), "name", 3),
                new RecordFieldInfo(typeof(string), "outline", 4),
                new RecordFieldInfo(typeof(string), "description", 5),
                new RecordFieldInfo(typeof(int?), "order", 6),
                new RecordFieldInfo(typeof(MainQuestMaster), "main_quest", 7),
                new RecordFieldInfo(typeof(RewardPlan[]), "rewards", 8),
                new RecordFieldInfo(typeof(QuestCompletion), "completion_condition", 9),
            }, 1883273284, New, null));
        }

        private static QuestMaster New() => new QuestMaster();



        /// <summary>
        /// Returns the property at the registered index, boxing value types; an index outside 0–9
        /// gives null rather than an error.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return this.Id;
                case 1: return this.RequiredQuestId;
                case 2: return this.QuestType;
                case 3: return this.Name;
                case 4: return this.Outline;
                case 5: return this.Description;
                case 6: return this.Order;
                case 7: return this.MainQuest;
                case 8: return this.Rewards;
                case 9: return this.CompletionCondition;
                default: return null;
            }
        }

        /// <summary>
        /// Writes the property at the registered index and ignores an index outside 0–9. The casts
        /// need the exact runtime type: null for index 0 or 2 throws when unboxed, while indices 1
        /// and 6 accept null.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: this.Id = (int)value; break;
                case 1: this.RequiredQuestId = (int?)value; break;
                case 2: this.QuestType = (QuestType)value; break;
                case 3: this.Name = (string)value; break;
                case 4: this.Outline = (string)value; break;
                case 5: this.Description = (string)value; break;
                case 6: this.Order = (int?)value; break;
                case 7: this.MainQuest = (MainQuestMaster)value; break;
                case 8: this.Rewards = (RewardPlan[])value; break;
                case 9: this.CompletionCondition = (QuestCompletion)value; break;
            }
        }

        /// <summary>
        /// Exposes Id through the explicit conversion from int to Identity.
        /// </summary>
        Identity IIdentifiable.Id => (Identity)this.Id;

        /// <summary>
        /// Only children that are non-null at the time of the call receive the repository, so this
        /// belongs after Rewards and CompletionCondition are filled; a Rewards array assigned later
        /// is not updated.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (Rewards != null)
                Rewards.SetRepository(repository);
            if (CompletionCondition != null)
                CompletionCondition.SetRepository(repository);
        }

        /// <summary>
        /// The sync repository goes only to CompletionCondition, not to Rewards as the master
        /// repository does.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            if (CompletionCondition != null)
                CompletionCondition.SetRepository(repository);
        }
    }
}
