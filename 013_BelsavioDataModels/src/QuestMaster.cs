/*
 * Holds one quest record and exposes its ten properties to the serialization layer by position.
 * The static constructor registers a field table with TypeRepository, and the explicit
 * IRecordAccessor and IRecordNumberAccessor members read and write the same properties using the
 * indices from that table. Only indices 0, 1, 2 and 6 go through the Number path. Two repositories
 * arrive through the IDependent interfaces and are pushed down to MainQuest, Rewards and
 * CompletionCondition, so those children must be assigned before SetRepository is called.
 */
using System;
using WelneLio.Inventories;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using GeneratedCommon;
using GeneratedCommon.Dependency;

namespace Belsavio.DataModels
{
    public class QuestMaster : IRecordAccessor, IRecordNumberAccessor, IIdentifiable, IDependent<SyncRepository>, IDependent<MasterRepository>
    {
        /// <summary>
        /// Assigned only by the SyncRepository SetRepository below, and null until that runs.
        /// </summary>
        protected SyncRepository _inventories;
        protected MasterRepository _masters;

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

        public QuestMaster(int id, int? requiredQuestId, QuestType questType, string name, string outline, string description, int? order, MainQuestMaster mainQuest, RewardPlan[] rewards, QuestCompletion completionCondition)
        {
            Id = id;
            RequiredQuestId = requiredQuestId;
            QuestType = questType;
            Name = name;
            Outline = outline;
            Description = description;
            Order = order;
            MainQuest = mainQuest;
            Rewards = rewards;
            CompletionCondition = completionCondition;
        }

        static QuestMaster()
        {
            // Each entry gives the CLR type, the serialized name, the index used by Get/Set and a
            // flag. The flag is true exactly for the fields that GetNumber and SetNumber handle,
            // so the indices here, the switch cases below and the flags must change together.
            var fields = new[]
            {
                new RecordFieldInfo(typeof(int), "id", 0, true),
                new RecordFieldInfo(typeof(int?), "required_quest_id", 1, true),
                new RecordFieldInfo(typeof(QuestType), "quest_type", 2, true),
                new RecordFieldInfo(typeof(string), "name", 3, false),
                new RecordFieldInfo(typeof(string), "outline", 4, false),
                new RecordFieldInfo(typeof(string), "description", 5, false),
                new RecordFieldInfo(typeof(int?), "order", 6, true),
                new RecordFieldInfo(typeof(MainQuestMaster), "main_quest", 7, false),
                new RecordFieldInfo(typeof(RewardPlan[]), "rewards", 8, false),
                new RecordFieldInfo(typeof(QuestCompletion), "completion_condition", 9, false),
            };
            // The factory delegate creates an empty QuestMaster whose properties can then be
            // filled through Set; the final accessor argument is passed as null.
            TypeRepository.Register(typeof(QuestMaster), new ComplexTypeInfo(typeof(QuestMaster), fields, 1323649090, new Func<object>(() => new QuestMaster()), (Func<object, IRecordAccessor>)null));
        }

        /// <summary>
        /// Boxes the property at the registered index; any index outside 0–9 returns null instead
        /// of throwing.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Id;
                case 1: return RequiredQuestId;
                case 2: return QuestType;
                case 3: return Name;
                case 4: return Outline;
                case 5: return Description;
                case 6: return Order;
                case 7: return MainQuest;
                case 8: return Rewards;
                case 9: return CompletionCondition;
                default: return null;
            }
        }

        /// <summary>
        /// Serves only the int-backed fields, and converts QuestType through int first, so an enum
        /// value of 3 becomes Number 3. Text, object and array indices return default(Number).
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0: return (Number)Id;
                case 1: return (Number)RequiredQuestId;
                case 2: return (Number)(int)QuestType;
                case 6: return (Number)Order;
                default: return default(Number);
            }
        }

        /// <summary>
        /// Casts the boxed value to the property type, so a value of the wrong type throws, and
        /// null at index 0 or 2 throws because those properties are non-nullable value types.
        /// Unknown indices are ignored silently.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Id = (int)value; break;
                case 1: RequiredQuestId = (int?)value; break;
                case 2: QuestType = (QuestType)value; break;
                case 3: Name = (string)value; break;
                case 4: Outline = (string)value; break;
                case 5: Description = (string)value; break;
                case 6: Order = (int?)value; break;
                case 7: MainQuest = (MainQuestMaster)value; break;
                case 8: Rewards = (RewardPlan[])value; break;
                case 9: CompletionCondition = (QuestCompletion)value; break;
            }
        }

        /// <summary>
        /// Mirrors GetNumber by writing back only the four numeric fields, converting to int before
        /// the enum cast for QuestType; any other index is ignored.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0: Id = (int)value; break;
                case 1: RequiredQuestId = (int?)value; break;
                case 2: QuestType = (QuestType)(int)value; break;
                case 6: Order = (int?)value; break;
            }
        }

        /// <summary>
        /// Converts the integer Id to an Identity on every read, so the result always follows the
        /// current Id.
        /// </summary>
        Identity IIdentifiable.Id
        {
            get { return IdentityExtensions.ToIdentity(Id); }
        }

        /// <summary>
        /// Only CompletionCondition receives the sync repository. It is reached only if it is
        /// already assigned, so a CompletionCondition set after this call does not get the
        /// repository from it.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            if (CompletionCondition != null) DependentExtensions.SetRepository<SyncRepository>(CompletionCondition, repository);
        }

        private MasterRepository MasterRepository
        {
            get { return _masters; }
        }

        /// <summary>
        /// Stores the master repository and hands it to each non-null child, using the array
        /// overload for Rewards. A child that is null at this moment is skipped.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (MainQuest != null) DependentExtensions.SetRepository<MasterRepository>(MainQuest, repository);
            if (Rewards != null) DependentExtensions.SetRepository<RewardPlan, MasterRepository>(Rewards, repository);
            if (CompletionCondition != null) DependentExtensions.SetRepository<MasterRepository>(CompletionCondition, repository);
        }
    }
}
