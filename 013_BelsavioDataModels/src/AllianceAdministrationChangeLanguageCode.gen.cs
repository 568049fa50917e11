/*
 * Carries the administration action that changes an alliance's language to the code in
 * LanguageCode. The type registers itself with TypeRepository from its static constructor and
 * exposes its single string field at index 0 through IRecordAccessor. The field is registered with
 * false as its last argument. In every record type here, that flag is false exactly for the fields
 * the Number accessors leave out, so GetNumber and SetNumber handle no index at all.
 */
namespace Belsavio.DataModels {
    using GeneratedCommon;
    using GeneratedCommon.Reflection;

    /// <summary>
    /// Change the alliance business language.
    /// </summary>
    public class AllianceAdministrationChangeLanguageCode : AllianceAdministration, GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.Reflection.IRecordNumberAccessor {
        public override AllianceAdministrationType Discriminator => AllianceAdministrationType.ChangeLanguageCode;

        /// <summary>
        /// The language code for language localization.
        /// </summary>
        public string LanguageCode { get; set; }

        public AllianceAdministrationChangeLanguageCode() {
        }

        public AllianceAdministrationChangeLanguageCode(string languageCode) {
            this.LanguageCode = languageCode;
        }

        static AllianceAdministrationChangeLanguageCode() {
            // The factory lambda needs the public parameterless constructor, so that constructor
            // has to stay even though nothing else here calls it.
            TypeRepository.Register(typeof(AllianceAdministrationChangeLanguageCode), new MergedChildTypeInfo(typeof(AllianceAdministrationChangeLanguageCode), new RecordFieldInfo[]{new RecordFieldInfo(typeof(string), "language_code", 0, false)}, 462016684, () => new AllianceAdministrationChangeLanguageCode(), 16384, null));
        }

        object IRecordAccessor.Get(int index){
            switch (index) {
            case 0:
                return this.LanguageCode;
            default:
                return null;
            }
        }

        /// <summary>
        /// Every index, including 0, falls to the default case and yields a default Number, because
        /// the string field has no numeric form.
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
                // A null value stores null, and a value of any non-string type throws
                // InvalidCastException.
                this.LanguageCode = (string)value;
                break;
            default:
                break;
            }
        }

        /// <summary>
        /// Every call is ignored, so a numeric write can never change LanguageCode.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value){
            switch (index) {
            default:
                break;
            }
        }
    }
}
