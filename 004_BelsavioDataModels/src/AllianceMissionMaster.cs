/*
 * Holds one alliance mission definition: id, title and description, a completion condition, a
 * required point total, a rarity and a reward list. The value constructor deep-clones the
 * condition and each reward, so the new record shares no nested objects with its inputs, while the
 * indexed Set stores what it is given without cloning. SetRepository keeps the repository in
 * _masters and hands it on to the reward array. The explicit identity property exposes Id through
 * the inventory identity type.
 */
using System.Linq;
using System.Collections.Generic;

namespace Belsavio.DataModels {
    /// <summary>
    /// Field indexes 0 to 6 in the registration, in the property Order values and in the Get and
    /// Set cases must stay aligned; adding a field means extending all three.
    /// </summary>
    [GeneratedCommon.DataContractAttribute()]
    public class AllianceMissionMaster : GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.IDependent<MasterRepository>, WelneLio.Inventories.IIdentifiable {
        [GeneratedCommon.DataMemberAttribute(Name="id", Order=0)]
        public int Id { get; set; }
        [GeneratedCommon.DataMemberAttribute(Name="title", Order=1)]
        public string Title { get; set; }
        [GeneratedCommon.DataMemberAttribute(Name="description", Order=2)]
        public string Description { get; set; }
        /// <summary>
        /// Declared as the base type; the stored object is a concrete variant whose Discriminator
        /// tells which one.
        /// </summary>
        [GeneratedCommon.DataMemberAttribute(Name="completion_type", Order=3)]
        public Belsavio.DataModels.AllianceMissionCompletion CompletionType { get; set; }
        [GeneratedCommon.DataMemberAttribute(Name="required_point", Order=4)]
        public long RequiredPoint { get; set; }
        [GeneratedCommon.DataMemberAttribute(Name="rarity", Order=5)]
        public int Rarity { get; set; }
        [GeneratedCommon.DataMemberAttribute(AllowArrayExclusiveType=true, Name="rewards", Order=6)]
        public Belsavio.DataModels.RewardPlan[] Rewards { get; set; }
        /// <summary>
        /// Null until SetRepository runs; protected so derived types can reach it.
        /// </summary>
        protected MasterRepository _masters;
        public AllianceMissionMaster() {
        }
        /// <summary>
        /// Strings and scalars are assigned directly. A null condition or null rewards list leaves
        /// that property null; otherwise the condition is deep-cloned and the rewards are cloned
        /// one by one into a fresh array. For example, a list of two rewards yields a new
        /// two-element array of clones, so later edits to the caller's rewards do not affect this
        /// record.
        /// </summary>
        public AllianceMissionMaster(int id, string title, string description, Belsavio.DataModels.AllianceMissionCompletion completionType, long requiredPoint, int rarity, System.Collections.Generic.IEnumerable<Belsavio.DataModels.RewardPlan> rewards) {
            this.Id = id;
            this.Title = title;
            this.Description = description;
            if ((completionType != null)) {
                this.CompletionType = GeneratedCommon.Reflection.ClonerExtensions.DeepClone(completionType);
            }
            this.RequiredPoint = requiredPoint;
            this.Rarity = rarity;
            if ((rewards != null)) {
                // ToArray runs the Select at once, so each clone is made here once rather than
                // lazily on each enumeration.
                this.Rewards = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(rewards, a => GeneratedCommon.Reflection.ClonerExtensions.DeepClone(a)));
            }
        }
        /// <summary>
        /// Reuses the value constructor, so copying a master deep-clones its condition and rewards
        /// as well.
        /// </summary>
        public AllianceMissionMaster(Belsavio.DataModels.AllianceMissionMaster x) : 
                this(x.Id, x.Title, x.Description, x.CompletionType, x.RequiredPoint, x.Rarity, x.Rewards) {
        }
        static AllianceMissionMaster() {
            GeneratedCommon.Reflection.TypeRepository.Register(
                        typeof(AllianceMissionMaster),
                        new GeneratedCommon.Reflection.ComplexTypeInfo(
                                typeof(AllianceMissionMaster),
                                new GeneratedCommon.Reflection.RecordFieldInfo[] {
                                    new GeneratedCommon.Reflection.RecordFieldInfo(
                                            typeof(int), "id", 0
                                        ),
                                    new GeneratedCommon.Reflection.RecordFieldInfo(
                                            typeof(string), "title", 1
                                        ),
                                    new GeneratedCommon.Reflection.RecordFieldInfo(
                                            typeof(string), "description", 2
                                        ),
                                    new GeneratedCommon.Reflection.RecordFieldInfo(
                                            typeof(Belsavio.DataModels.AllianceMissionCompletion), "completion_type", 3
                                        ),
                                    new GeneratedCommon.Reflection.RecordFieldInfo(
                                            typeof(long), "required_point", 4
                                        ),
                                    new GeneratedCommon.Reflection.RecordFieldInfo(
                                            typeof(int), "rarity", 5
                                        ),
                                    new GeneratedCommon.Reflection.RecordFieldInfo(
                                            typeof(Belsavio.DataModels.RewardPlan[]), "rewards", 6
                                        )
                                }, -1969517369,
                                New,
                                null
                            )
                    );
        }
        private static Belsavio.DataModels.AllianceMissionMaster New() {
            return new Belsavio.DataModels.AllianceMissionMaster();
        }
        object GeneratedCommon.Reflection.IRecordAccessor.Get(int index) {
            switch (index) {
            case 0:
                return this.Id;
            case 1:
                return this.Title;
            case 2:
                return this.Description;
            case 3:
                return this.CompletionType;
            case 4:
                return this.RequiredPoint;
            case 5:
                return this.Rarity;
            case 6:
                return this.Rewards;
            default:
                return null;
            }
        }
        /// <summary>
        /// Values are stored as given, with no cloning. Indexes 0, 4 and 5 unbox to int, long and
        /// int, so a null or differently typed value throws; a boxed int passed to index 4 throws
        /// InvalidCastException rather than widening to long.
        /// </summary>
        void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value) {
            switch (index) {
            case 0:
                this.Id = ((int)(value));
                break;
            case 1:
                this.Title = ((string)(value));
                break;
            case 2:
                this.Description = ((string)(value));
                break;
            case 3:
                this.CompletionType = ((Belsavio.DataModels.AllianceMissionCompletion)(value));
                break;
            case 4:
                this.RequiredPoint = ((long)(value));
                break;
            case 5:
                this.Rarity = ((int)(value));
                break;
            case 6:
                this.Rewards = ((Belsavio.DataModels.RewardPlan[])(value));
                break;
            }
        }
        /// <summary>
        /// The repository is stored first, then passed to the rewards only when the array exists; a
        /// null Rewards skips that step without error. The condition object is not handed the
        /// repository here.
        /// </summary>
        void GeneratedCommon.IDependent<Belsavio.DataModels.MasterRepository>.SetRepository(Belsavio.DataModels.MasterRepository repository) {
            _masters = repository;
            if ((this.Rewards != null)) {
                GeneratedCommon.Dependency.DependentExtensions.SetRepository(this.Rewards, repository);
            }
        }
        /// <summary>
        /// Explicit implementation, reachable only through the interface; it converts Id with a
        /// cast to the identity type.
        /// </summary>
        WelneLio.Inventories.Identity WelneLio.Inventories.IIdentifiable.Id {
            get {
                return ((WelneLio.Inventories.Identity)(this.Id));
            }
        }
    }
}
