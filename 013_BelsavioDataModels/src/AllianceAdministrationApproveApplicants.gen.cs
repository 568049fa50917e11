/*
 * Carries one alliance administration action that decides on a pending applicant: the user it
 * concerns and whether that user is accepted. The class is an AllianceAdministration subtype
 * tagged by its Discriminator value. Its static constructor registers it with TypeRepository,
 * along with a field table and a factory. Generic record code then reads and writes the two fields
 * by position, as boxed values through IRecordAccessor or as Number values through
 * IRecordNumberAccessor, using the indices the field table assigns.
 */
namespace Belsavio.DataModels {
    using GeneratedCommon;
    using GeneratedCommon.Reflection;

    /// <summary>
    /// The member status of applied alliance.
    /// </summary>
    public class AllianceAdministrationApproveApplicants : AllianceAdministration, GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.Reflection.IRecordNumberAccessor {
        public override AllianceAdministrationType Discriminator => AllianceAdministrationType.ApproveApplicants;

        public int UserId { get; set; }

        public bool Accept { get; set; }

        public AllianceAdministrationApproveApplicants() {
        }

        public AllianceAdministrationApproveApplicants(int userId, bool accept) {
            this.UserId = userId;
            this.Accept = accept;
        }

        static AllianceAdministrationApproveApplicants() {
            // C# runs this once, before the first instance is created or a static member is used,
            // and typeof alone does not trigger it, so TypeRepository does not know the type until
            // then. Indices 0 and 1 here must match the switch cases below, and the factory lambda
            // relies on the parameterless constructor.
            TypeRepository.Register(typeof(AllianceAdministrationApproveApplicants), new MergedChildTypeInfo(typeof(AllianceAdministrationApproveApplicants), new RecordFieldInfo[]{new RecordFieldInfo(typeof(int), "user_id", 0, true), new RecordFieldInfo(typeof(bool), "accept", 1, true)}, 1263873681, () => new AllianceAdministrationApproveApplicants(), 128, null));
        }

        object IRecordAccessor.Get(int index){
            switch (index) {
            case 0:
                return this.UserId;
            case 1:
                return this.Accept;
            default:
                return null;
            }
        }

        /// <summary>
        /// Both fields answer on the numeric path, and Accept becomes a Number through a conversion
        /// that Number itself supplies.
        /// </summary>
        GeneratedCommon.Serialization.Number IRecordNumberAccessor.GetNumber(int index){
            switch (index) {
            case 0:
                return this.UserId;
            case 1:
                return this.Accept;
            default:
                return default(GeneratedCommon.Serialization.Number);
            }
        }

        /// <summary>
        /// Unboxing is exact, so a null value or a boxed type other than int or bool throws, while
        /// an unknown index is ignored without error.
        /// </summary>
        void IRecordAccessor.Set(int index, object value){
            switch (index) {
            case 0:
                this.UserId = (int)value;
                break;
            case 1:
                this.Accept = (bool)value;
                break;
            default:
                break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value){
            switch (index) {
            case 0:
                this.UserId = (int)value;
                break;
            case 1:
                this.Accept = (bool)value;
                break;
            default:
                break;
            }
        }
    }
}
