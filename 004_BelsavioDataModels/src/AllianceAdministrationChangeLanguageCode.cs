/*
 * Carries a language code string as one kind of alliance administration, tagged by a fixed
 * Discriminator. The static constructor registers the single field at position 0 with
 * TypeRepository as a child type, along with _New and a per-subclass number. Get and Set reach the
 * code only through position 0.
 */
#pragma warning disable 0219
using UniRx;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using WelneLio.Reflection;
using WelneLio.Inventories;
namespace Belsavio.DataModels
{
    public class AllianceAdministrationChangeLanguageCode : AllianceAdministration, IRecordAccessor
    {
        #region Properties

        public override AllianceAdministrationType Discriminator { get { return AllianceAdministrationType.ChangeLanguageCode; } }

        /// <summary>
        /// Stored as given, with no check of length or format, and null is accepted.
        /// </summary>
        public string LanguageCode { get; set; }

        #endregion

        #region Constructors

        public AllianceAdministrationChangeLanguageCode()
        {
            // Do nothing
        }

        public AllianceAdministrationChangeLanguageCode(string languageCode)
        {
            LanguageCode = languageCode;
        }

        /// <summary>
        /// Copies the reference. Strings are immutable, so the copy and the source cannot affect
        /// each other through it.
        /// </summary>
        public AllianceAdministrationChangeLanguageCode(AllianceAdministrationChangeLanguageCode x)
            :
            this(x.LanguageCode)
        {
            // Do nothing
        }

        #endregion

        #region Static

        static AllianceAdministrationChangeLanguageCode()
        {
            var r0 = TypeRepository.Register(typeof(AllianceAdministrationChangeLanguageCode),
                                             new MergedChildTypeInfo(typeof(AllianceAdministrationChangeLanguageCode),
                                                                     new[] {
                                                                         new RecordFieldInfo(typeof(string), "language_code", 0),
                                                                     },
                                                                     2101703931,
                                                                     _New,
                                                                     16384,
                                                                     null));
        }

        static AllianceAdministrationChangeLanguageCode _New()
        {
            return new AllianceAdministrationChangeLanguageCode();
        }

        #endregion

        #region IRecordAccessor members

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return LanguageCode;
            }
            // Every position except 0 returns null, the same as a null LanguageCode at position 0.
            return null;
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    // A null value is accepted. A non-string throws InvalidCastException, and any
                    // position but 0 is ignored.
                    LanguageCode = (string)value;
                    break;
            }
        }

        #endregion
    }
}
