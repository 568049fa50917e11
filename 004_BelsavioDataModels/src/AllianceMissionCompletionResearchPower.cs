/*
 * Describes an alliance mission variant that carries no data beyond its fixed tag. It registers an
 * empty field list, so the indexed Get returns null for every index and Set does nothing, while
 * New supplies blank instances.
 */
namespace Belsavio.DataModels {
    /// <summary>同盟ミッションの種類(戦術研究値増減)</summary>
    [GeneratedCommon.DataContractAttribute()]
    public class AllianceMissionCompletionResearchPower : AllianceMissionCompletion, GeneratedCommon.Reflection.IRecordAccessor {
        /// <summary>
        /// With no fields, this tag is all an instance of this class carries.
        /// </summary>
        [GeneratedCommon.Reflection.AbstractType.DiscriminatorAttribute()]
        public override AllianceMissionCompletionType Discriminator {
            get {
                return AllianceMissionCompletionType.ResearchPower;
            }
        }
        public AllianceMissionCompletionResearchPower() {
        }
        /// <summary>
        /// Nothing is copied from the source because the type has no state; the result equals a new
        /// blank instance.
        /// </summary>
        public AllianceMissionCompletionResearchPower(Belsavio.DataModels.AllianceMissionCompletionResearchPower x) : 
                this() {
        }
        static AllianceMissionCompletionResearchPower() {
            GeneratedCommon.Reflection.TypeRepository.Register(
                        typeof(AllianceMissionCompletionResearchPower),
                        new GeneratedCommon.Reflection.MergedChildTypeInfo(
                                typeof(AllianceMissionCompletionResearchPower),
                                new GeneratedCommon.Reflection.RecordFieldInfo[] {
                                }, 1634104320,
                                New,
                                11, null
                            )
                    );
        }
        private static Belsavio.DataModels.AllianceMissionCompletionResearchPower New() {
            return new Belsavio.DataModels.AllianceMissionCompletionResearchPower();
        }
        object GeneratedCommon.Reflection.IRecordAccessor.Get(int index) {
            switch (index) {
            default:
                return null;
            }
        }
        /// <summary>
        /// Ignores every index, including 0, since no field is registered.
        /// </summary>
        void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value) {
            switch (index) {
            }
        }
    }
}
