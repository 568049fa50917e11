/*
 * Describes an alliance mission variant that names a consumable and an optional flag about
 * accepting its variations. Its two fields are registered as index 0 consumable_master_id and
 * index 1 allow_all_variations, matching the property Order values and the Get and Set cases.
 */
namespace Belsavio.DataModels {
    [GeneratedCommon.DataContractAttribute()]
    public class AllianceMissionCompletionUseConsumable : AllianceMissionCompletion, GeneratedCommon.Reflection.IRecordAccessor {
        /// <summary>
        /// Returns UseConsumable for every instance.
        /// </summary>
        [GeneratedCommon.Reflection.AbstractType.DiscriminatorAttribute()]
        public override AllianceMissionCompletionType Discriminator {
            get {
                return AllianceMissionCompletionType.UseConsumable;
            }
        }
        [GeneratedCommon.DataMemberAttribute(Name="consumable_master_id", Order=0)]
        public Belsavio.DataModels.ConsumableCode ConsumableMasterId { get; set; }
        /// <summary>
        /// Nullable, so null stands for a flag that was never given, distinct from an explicit
        /// false.
        /// </summary>
        [GeneratedCommon.DataMemberAttribute(IsRequired=false, Name="allow_all_variations", Order=1, SerializationTiming=GeneratedCommon.SerializationTiming.Both)]
        public bool? AllowAllVariations { get; set; }
        public AllianceMissionCompletionUseConsumable() {
        }
        public AllianceMissionCompletionUseConsumable(Belsavio.DataModels.ConsumableCode consumableMasterId, bool? allowAllVariations) {
            this.ConsumableMasterId = consumableMasterId;
            this.AllowAllVariations = allowAllVariations;
        }
        /// <summary>
        /// Copies both values by plain assignment, with no deep clone of the kind the mission
        /// master applies to its nested objects.
        /// </summary>
        public AllianceMissionCompletionUseConsumable(Belsavio.DataModels.AllianceMissionCompletionUseConsumable x) : 
                this(x.ConsumableMasterId, x.AllowAllVariations) {
        }
        /// <summary>
        /// Runs once, before the first instance is created or a static member is used, so the type
        /// is registered only after something first touches it.
        /// </summary>
        static AllianceMissionCompletionUseConsumable() {
            GeneratedCommon.Reflection.TypeRepository.Register(
                        typeof(AllianceMissionCompletionUseConsumable),
                        new GeneratedCommon.Reflection.MergedChildTypeInfo(
                                typeof(AllianceMissionCompletionUseConsumable),
                                new GeneratedCommon.Reflection.RecordFieldInfo[] {
                                    new GeneratedCommon.Reflection.RecordFieldInfo(
                                            typeof(Belsavio.DataModels.ConsumableCode), "consumable_master_id", 0
                                        ),
                                    new GeneratedCommon.Reflection.RecordFieldInfo(
                                            typeof(bool?), "allow_all_variations", 1
                                        )
                                }, -473018628,
                                New,
                                8, null
                            )
                    );
        }
        private static Belsavio.DataModels.AllianceMissionCompletionUseConsumable New() {
            return new Belsavio.DataModels.AllianceMissionCompletionUseConsumable();
        }
        object GeneratedCommon.Reflection.IRecordAccessor.Get(int index) {
            switch (index) {
            case 0:
                return this.ConsumableMasterId;
            case 1:
                return this.AllowAllVariations;
            default:
                return null;
            }
        }
        /// <summary>
        /// Index 1 takes null or a boxed bool; any other boxed type throws InvalidCastException.
        /// Unknown indexes are ignored without error.
        /// </summary>
        void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value) {
            switch (index) {
            case 0:
                this.ConsumableMasterId = ((Belsavio.DataModels.ConsumableCode)(value));
                break;
            case 1:
                this.AllowAllVariations = ((bool?)(value));
                break;
            }
        }
    }
}
