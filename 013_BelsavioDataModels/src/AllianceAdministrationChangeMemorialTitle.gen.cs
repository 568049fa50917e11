/*
 * Carries the administration action that sets an alliance's memorial title by its id, and the id
 * is nullable. The static constructor registers the type with TypeRepository, after which generic
 * record code reads and writes the one field at index 0. Unlike the string-carrying actions, this
 * field takes part in both the boxed and the Number accessors, so a null id must survive both
 * paths.
 */
namespace Belsavio.DataModels {
    using GeneratedCommon;
    using GeneratedCommon.Reflection;

    /// <summary>
    /// Set the memorial title of alliance.
    /// </summary>
    public class AllianceAdministrationChangeMemorialTitle : AllianceAdministration, GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.Reflection.IRecordNumberAccessor {
        public override AllianceAdministrationType Discriminator => AllianceAdministrationType.ChangeMemorialTitle;

        /// <summary>
        /// The identification of memorial title.
        /// </summary>
        public int? MemorialTitleId { get; set; }

        public AllianceAdministrationChangeMemorialTitle() {
        }

        public AllianceAdministrationChangeMemorialTitle(int? memorialTitleId) {
            this.MemorialTitleId = memorialTitleId;
        }

        static AllianceAdministrationChangeMemorialTitle() {
            TypeRepository.Register(typeof(AllianceAdministrationChangeMemorialTitle), new MergedChildTypeInfo(typeof(AllianceAdministrationChangeMemorialTitle), new RecordFieldInfo[]{new RecordFieldInfo(typeof(int?), "memorial_title_id", 0, true)}, -424265478, () => new AllianceAdministrationChangeMemorialTitle(), 16, null));
        }

        object IRecordAccessor.Get(int index){
            switch (index) {
            case 0:
                return this.MemorialTitleId;
            default:
                return null;
            }
        }

        GeneratedCommon.Serialization.Number IRecordNumberAccessor.GetNumber(int index){
            switch (index) {
            case 0:
                // The nullable id goes to Number through Number's own conversion from int?, so
                // null is passed on here rather than replaced.
                return this.MemorialTitleId;
            default:
                return default(GeneratedCommon.Serialization.Number);
            }
        }

        void IRecordAccessor.Set(int index, object value){
            switch (index) {
            case 0:
                // Casting to int? accepts null or a boxed int, but a boxed value of another
                // numeric type such as long throws.
                this.MemorialTitleId = (int?)value;
                break;
            default:
                break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value){
            switch (index) {
            case 0:
                // The Number is read back through its conversion to int?, which keeps this path
                // symmetric with GetNumber.
                this.MemorialTitleId = (int?)value;
                break;
            default:
                break;
            }
        }
    }
}
