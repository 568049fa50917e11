/*
 * Carries the administration action that replaces an alliance's description with the text in
 * Description. The static constructor registers the type and its single string field, index 0,
 * with TypeRepository. Generic record code reads and writes that field as a boxed object through
 * IRecordAccessor. The Number accessors exist only to satisfy IRecordNumberAccessor and do nothing
 * for this type.
 */
namespace Belsavio.DataModels {
    using GeneratedCommon;
    using GeneratedCommon.Reflection;

    /// <summary>
    /// Edit the description of alliance.
    /// </summary>
    public class AllianceAdministrationEditDescription : AllianceAdministration, GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.Reflection.IRecordNumberAccessor {
        public override AllianceAdministrationType Discriminator => AllianceAdministrationType.EditDescription;

        public string Description { get; set; }

        public AllianceAdministrationEditDescription() {
        }

        public AllianceAdministrationEditDescription(string description) {
            this.Description = description;
        }

        static AllianceAdministrationEditDescription() {
            // Index 0 here must agree with case 0 in Get and Set, so a new field needs its table
            // entry and its switch cases added together.
            TypeRepository.Register(typeof(AllianceAdministrationEditDescription), new MergedChildTypeInfo(typeof(AllianceAdministrationEditDescription), new RecordFieldInfo[]{new RecordFieldInfo(typeof(string), "description", 0, false)}, -791675082, () => new AllianceAdministrationEditDescription(), 8, null));
        }

        object IRecordAccessor.Get(int index){
            switch (index) {
            case 0:
                return this.Description;
            default:
                return null;
            }
        }

        /// <summary>
        /// No index is numeric, so GetNumber always returns the default Number and SetNumber below
        /// discards its argument.
        /// </summary>
        GeneratedCommon.Serialization.Number IRecordNumberAccessor.GetNumber(int index){
            switch (index) {
            default:
                return default(GeneratedCommon.Serialization.Number);
            }
        }

        void IRecordAccessor.Set(int index, object value){
            switch (index) {
            case 0:
                // A null value clears the description without error, while a non-string value
                // throws InvalidCastException.
                this.Description = (string)value;
                break;
            default:
                break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value){
            switch (index) {
            default:
                break;
            }
        }
    }
}
