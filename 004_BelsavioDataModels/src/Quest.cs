/*
 * Holds a quest record: identity, type, texts, an optional completion flag and its reward plans.
 * The constructor deep-clones each reward so a copy shares no RewardPlan objects with its source,
 * but the IRecordAccessor Set stores an array as given. Registration with TypeRepository fixes the
 * field indices 0 to 6 that Get and Set switch on. SetRepository passes the master repository to
 * the quest and then to its rewards.
 */
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;

#pragma warning disable 1591

namespace Belsavio.DataModels
{
    public class Quest: IRecordAccessor, WelneLio.Inventories.IIdentifiable, IDependent<MasterRepository>
    {
        /// <summary>
        /// Set only through SetRepository; null until then.
        /// </summary>
        protected MasterRepository _masters;

        public int Id { get; set; }
        public QuestType QuestType { get; set; }
        public string Name { get; set; }
        public string Outline { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Nullable, so a record can leave the flag unset, which is different from false.
        /// </summary>
        public bool? IsCompleted { get; set; }
        public RewardPlan[] Rewards { get; set; }

        public Quest()
        {
        }
        public Quest(int id, QuestType questType, string name, string outline, string description, bool? isCompleted, IEnumerable<RewardPlan> rewards)
        {
            this.Id = id;
            this.QuestType = questType;
            this.Name = name;
            this.Outline = outline;
            this.Description = description;
            this.IsCompleted = isCompleted;
            // A null sequence leaves Rewards null rather than an empty array; otherwise each plan
            // is copied with DeepClone.
            if (rewards != null)
                this.Rewards = rewards.Select(x => x.DeepClone()).ToArray();
        }
        /// <summary>
        /// Because this goes through the main constructor, the copy gets cloned rewards but no
        /// repository, so _masters stays null.
        /// </summary>
        public Quest(Quest x): this(x.Id, x.QuestType, x.Name, x.Outline, x.Description, x.IsCompleted, x.Rewards)
        {
        }
        static Quest()
        {
            // The field indices here must match the Get and Set switches below.
            GeneratedCommon.Reflection.TypeRepository.Register(typeof(Quest), 
              new GeneratedCommon.Reflection.ComplexTypeInfo(typeof(Quest), 
                new GeneratedCommon.Reflection.RecordFieldInfo[]{
                  new GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "id", 0), 
                  new GeneratedCommon.Reflection.RecordFieldInfo(typeof(QuestType), "quest_type", 1), 
                  new GeneratedCommon.Reflection.RecordFieldInfo(typeof(string), "name", 2), 
                  new GeneratedCommon.Reflection.RecordFieldInfo(typeof(string), "outline", 3), 
                  new GeneratedCommon.Reflection.RecordFieldInfo(typeof(string), "description", 4), 
                  new GeneratedCommon.Reflection.RecordFieldInfo(typeof(bool?), "is_completed", 5), 
                  new GeneratedCommon.Reflection.RecordFieldInfo(typeof(RewardPlan[]), "rewards", 6)}, 
                  1698127431, 
                  New, 
                  null));
        }
        private static Quest New() => new Quest();
#region Accessor
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return Id;
                case 1:
                    return this.QuestType;
                case 2:
                    return Name;
                case 3:
                    return Outline;
                case 4:
                    return Description;
                case 5:
                    return IsCompleted;
                case 6:
                    return Rewards;
                default:
                    return null;
            }
        }
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    Id = (int)value;
                    break;
                case 1:
                    this.QuestType = (QuestType)value;
                    break;
                case 2:
                    Name = (string)value;
                    break;
                case 3:
                    Outline = (string)value;
                    break;
                case 4:
                    Description = (string)value;
                    break;
                case 5:
                    IsCompleted = (bool?)value;
                    break;
                case 6:
                    // Stores the array itself, without the cloning that the constructor applies.
                    Rewards = (RewardPlan[])value;
                    break;
            }
        }
#endregion // Accessor
        /// <summary>
        /// Exposes the int Id as an Identity through an explicit cast.
        /// </summary>
        WelneLio.Inventories.Identity IIdentifiable.Id { get { return (WelneLio.Inventories.Identity)Id; } }

        /// <summary>
        /// Rewards is checked for null because both the constructor and Set can leave it unset.
        /// Only rewards that exist when this is called receive the repository, so Rewards assigned
        /// later does not have it.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (Rewards != null)
                Rewards.SetRepository(repository);
        }
    }
}
