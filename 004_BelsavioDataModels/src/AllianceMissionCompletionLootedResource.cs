/*
 * Describes an alliance mission variant whose completion condition carries one optional resource
 * type, and exposes that value to the shared record machinery. The static constructor registers a
 * descriptor whose single field, index 0 named resource_type, lines up with the Order on the
 * property and with case 0 of the indexed Get and Set, so those three must change together. The
 * registry receives New as the factory for blank instances, which the indexed Set then fills.
 */
namespace Belsavio.DataModels {
    /// <summary>同盟ミッションの種類(敵部隊の特定資源ｎ捕獲)</summary>
    [GeneratedCommon.DataContractAttribute()]
    public class AllianceMissionCompletionLootedResource : AllianceMissionCompletion, GeneratedCommon.Reflection.IRecordAccessor {
        /// <summary>
        /// Fixed tag for this variant; it ignores instance state, so every instance reports
        /// LootedResource.
        /// </summary>
        [GeneratedCommon.Reflection.AbstractType.DiscriminatorAttribute()]
        public override AllianceMissionCompletionType Discriminator {
            get {
                return AllianceMissionCompletionType.LootedResource;
            }
        }
        /// <summary>
        /// Nullable: a blank instance from New, or Set with a null value, leaves it null instead of
        /// the enum's zero value.
        /// </summary>
        [GeneratedCommon.DataMemberAttribute(Name="resource_type", Order=0)]
        public Belsavio.DataModels.ResourceType? ResourceType { get; set; }
        public AllianceMissionCompletionLootedResource() {
        }
        public AllianceMissionCompletionLootedResource(Belsavio.DataModels.ResourceType? resourceType) {
            this.ResourceType = resourceType;
        }
        /// <summary>
        /// Copies the single value; as a nullable value type it shares nothing with the source.
        /// </summary>
        public AllianceMissionCompletionLootedResource(Belsavio.DataModels.AllianceMissionCompletionLootedResource x) : 
                this(x.ResourceType) {
        }
        static AllianceMissionCompletionLootedResource() {
            GeneratedCommon.Reflection.TypeRepository.Register(
                        typeof(AllianceMissionCompletionLootedResource),
                        new GeneratedCommon.Reflection.MergedChildTypeInfo(
                                typeof(AllianceMissionCompletionLootedResource),
                                new GeneratedCommon.Reflection.RecordFieldInfo[] {
                                    new GeneratedCommon.Reflection.RecordFieldInfo(
                                            typeof(Belsavio.DataModels.ResourceType?), "resource_type", 0
                                        )
                                }, 166661363,
                                New,
                                9, null
                            )
                    );
        }
        private static Belsavio.DataModels.AllianceMissionCompletionLootedResource New() {
            return new Belsavio.DataModels.AllianceMissionCompletionLootedResource();
        }
        /// <summary>
        /// An unknown index yields null, the same as an unset field, so a caller cannot tell the
        /// two apart.
        /// </summary>
        object GeneratedCommon.Reflection.IRecordAccessor.Get(int index) {
            switch (index) {
            case 0:
                return this.ResourceType;
            default:
                return null;
            }
        }
        void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value) {
            switch (index) {
            case 0:
                this.ResourceType = ((Belsavio.DataModels.ResourceType?)(value));
                break;
            }
        }
    }
}
