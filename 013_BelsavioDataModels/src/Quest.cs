/*
 * Quest record holding an id, a type, display text, an optional completion flag and a list of
 * reward plans. Its static constructor registers seven fields so the serializer can create it with
 * the parameterless constructor and populate it by index through Set. The id, type and completion
 * flag are also exposed through the Number accessors. Once loaded, SetRepository stores the master
 * repository and passes it down to the reward plans, and the IIdentifiable implementation exposes
 * the int id as an inventory Identity.
 */
using System.ComponentModel;
using GeneratedCommon.Serialization;
using GeneratedCommon.Dependency;
using GeneratedCommon.Repository;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;

namespace Belsavio.DataModels {
    public class Quest: IRecordAccessor, IRecordNumberAccessor, WelneLio.Inventories.IIdentifiable, GeneratedCommon.IDependent<MasterRepository> {
        /// <summary>
        /// Assigned only by SetRepository, so it stays null until that call.
        /// </summary>
        protected MasterRepository _masters;
        
        public int Id { get; set; }
        
        public QuestType QuestType { get; set; }
        
        public string? Name { get; set; }
        
        public string? Outline { get; set; }
        
        public string? Description { get; set; }
        
        public bool? IsCompleted { get; set; }
        
        public RewardPlan[]? Rewards { get; set; }
        
        public Quest() {
        }
        
        public Quest(
            int id, 
            QuestType questType, 
            string name, 
            string outline, 
            string description, 
            bool? isCompleted, 
            RewardPlan[] rewards) {
            this.Id = id;
            this.QuestType = questType;
            this.Name = name;
            this.Outline = outline;
            this.Description = description;
            this.IsCompleted = isCompleted;
            this.Rewards = rewards;
        }
        
        /// <summary>
        /// The boolean is true exactly for id, quest_type and is_completed, which are indices 0, 1
        /// and 5, the ones GetNumber and SetNumber handle. These indices must stay in step with the
        /// accessor switches.
        /// </summary>
        static Quest() {
            TypeRepository.Register(
                typeof(Quest),
                new ComplexTypeInfo(
                    typeof(Quest),
                    new RecordFieldInfo[] {
                        new RecordFieldInfo(typeof(int), "id", 0,true),
                        new RecordFieldInfo(typeof(QuestType), "quest_type", 1,true),
                        new RecordFieldInfo(typeof(string), "name", 2,false),
                        new RecordFieldInfo(typeof(string), "outline", 3,false),
                        new RecordFieldInfo(typeof(string), "description", 4,false),
                        new RecordFieldInfo(typeof(bool?), "is_completed", 5,true),
                        new RecordFieldInfo(typeof(RewardPlan[]), "rewards", 6,false),
                    },
                    -1151134072,
                    () => new Quest()));
        }
        
        object? IRecordAccessor.Get(int index) {
            switch (index) {
                case 0:
                    return this.Id;
                case 1:
                    return this.QuestType;
                case 2:
                    return this.Name;
                case 3:
                    return this.Outline;
                case 4:
                    return this.Description;
                case 5:
                    return this.IsCompleted;
                case 6:
                    return this.Rewards;
                default:
                    return null;
            }
        }
        
        /// <summary>
        /// The enum goes through int in both directions, so a QuestType with underlying value 3
        /// becomes Number 3 and comes back as the same QuestType. Non-numeric and unknown indices
        /// return a default Number.
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index) {
            switch (index) {
                case 0:
                    return (Number)this.Id;
                case 1:
                    return (Number)(int)this.QuestType;
                case 5:
                    return (Number)this.IsCompleted;
                default:
                    return new Number();
            }
        }
        
        /// <summary>
        /// Unboxing null at index 0 or 1 throws NullReferenceException. Index 5 is bool? and takes
        /// null, as do the reference slots, and other indices are ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, object? value) {
            switch (index) {
                case 0:
                    this.Id = (int)value!;
                    break;
                case 1:
                    this.QuestType = (QuestType)value!;
                    break;
                case 2:
                    this.Name = (string)value!;
                    break;
                case 3:
                    this.Outline = (string)value!;
                    break;
                case 4:
                    this.Description = (string)value!;
                    break;
                case 5:
                    this.IsCompleted = (bool?)value!;
                    break;
                case 6:
                    this.Rewards = (RewardPlan[])value!;
                    break;
            }
        }
        
        void IRecordNumberAccessor.SetNumber(int index, Number value) {
            switch (index) {
                case 0:
                    this.Id = (int)value;
                    break;
                case 1:
                    this.QuestType = (QuestType)(int)value;
                    break;
                case 5:
                    this.IsCompleted = (bool?)value;
                    break;
            }
        }
        /// <summary>
        /// The explicit implementation keeps the public int Id unchanged while giving inventory
        /// code an Identity built from it with ToIdentity.
        /// </summary>
        WelneLio.Inventories.Identity WelneLio.Inventories.IIdentifiable.Id {
            get {
                return this.Id.ToIdentity();
            }
        }
        private MasterRepository MasterRepository {
            get {
                return this._masters;
            }
        }
        /// <summary>
        /// Stores the repository before forwarding it, and forwards only when Rewards is present.
        /// Rewards assigned after this call are not given the repository, so call this once the
        /// record is fully populated.
        /// </summary>
        void GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository) {
            this._masters = repository;
            if (this.Rewards != null) {
                this.Rewards.SetRepository(repository);
            }
        }
    }
}
