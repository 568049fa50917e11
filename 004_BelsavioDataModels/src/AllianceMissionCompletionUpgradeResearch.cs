/*
 * Describes an alliance mission variant that names an ability by two optional ids, a tree id and a
 * node id. Registration lists them as fields 0 and 1 in the same order as the property Order
 * values and the Get and Set cases, so an index refers to the same field in all three places.
 * Blank instances from New start with both ids null, and the indexed Set fills them one at a time.
 */
namespace Belsavio.DataModels {
    /// <summary>同盟ミッションの種類(戦術研究のアビリティ解放)</summary>
    [GeneratedCommon.DataContractAttribute()]
    public class AllianceMissionCompletionUpgradeResearch : AllianceMissionCompletion, GeneratedCommon.Reflection.IRecordAccessor {
        /// <summary>
        /// Returns UpgradeResearch regardless of the ids held.
        /// </summary>
        [GeneratedCommon.Reflection.AbstractType.DiscriminatorAttribute()]
        public override AllianceMissionCompletionType Discriminator {
            get {
                return AllianceMissionCompletionType.UpgradeResearch;
            }
        }
        /// <summary>
        /// Both ids are nullable and are set independently; nothing here requires the node id to
        /// accompany the tree id.
        /// </summary>
        [GeneratedCommon.DataMemberAttribute(IsRequired=false, Name="ability_tree_master_id", Order=0, SerializationTiming=GeneratedCommon.SerializationTiming.Both)]
        public int? AbilityTreeMasterId { get; set; }
        [GeneratedCommon.DataMemberAttribute(IsRequired=false, Name="ability_node_master_id", Order=1, SerializationTiming=GeneratedCommon.SerializationTiming.Both)]
        public int? AbilityNodeMasterId { get; set; }
        public AllianceMissionCompletionUpgradeResearch() {
        }
        /// <summary>
        /// Stores the values as given; null is accepted for either id.
        /// </summary>
        public AllianceMissionCompletionUpgradeResearch(int? abilityTreeMasterId, int? abilityNodeMasterId) {
            this.AbilityTreeMasterId = abilityTreeMasterId;
            this.AbilityNodeMasterId = abilityNodeMasterId;
        }
        public AllianceMissionCompletionUpgradeResearch(Belsavio.DataModels.AllianceMissionCompletionUpgradeResearch x) : 
                this(x.AbilityTreeMasterId, x.AbilityNodeMasterId) {
        }
        static AllianceMissionCompletionUpgradeResearch() {
            GeneratedCommon.Reflection.TypeRepository.Register(
                        typeof(AllianceMissionCompletionUpgradeResearch),
                        new GeneratedCommon.Reflection.MergedChildTypeInfo(
                                typeof(AllianceMissionCompletionUpgradeResearch),
                                new GeneratedCommon.Reflection.RecordFieldInfo[] {
                                    new GeneratedCommon.Reflection.RecordFieldInfo(
                                            typeof(int?), "ability_tree_master_id", 0
                                        ),
                                    new GeneratedCommon.Reflection.RecordFieldInfo(
                                            typeof(int?), "ability_node_master_id", 1
                                        )
                                }, -509557412,
                                New,
                                2, null
                            )
                    );
        }
        private static Belsavio.DataModels.AllianceMissionCompletionUpgradeResearch New() {
            return new Belsavio.DataModels.AllianceMissionCompletionUpgradeResearch();
        }
        /// <summary>
        /// Index 0 is the tree id and 1 the node id; an unset id comes back as null rather than a
        /// boxed zero.
        /// </summary>
        object GeneratedCommon.Reflection.IRecordAccessor.Get(int index) {
            switch (index) {
            case 0:
                return this.AbilityTreeMasterId;
            case 1:
                return this.AbilityNodeMasterId;
            default:
                return null;
            }
        }
        /// <summary>
        /// The int? cast accepts null or a boxed int; a boxed value of another numeric type, such
        /// as a long, throws InvalidCastException instead of converting.
        /// </summary>
        void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value) {
            switch (index) {
            case 0:
                this.AbilityTreeMasterId = ((int?)(value));
                break;
            case 1:
                this.AbilityNodeMasterId = ((int?)(value));
                break;
            }
        }
    }
}
