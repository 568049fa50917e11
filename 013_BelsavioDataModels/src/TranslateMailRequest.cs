/*
 * Carries a report identifier and a language code as a serializable record value. The static
 * constructor registers the two fields with TypeRepository, and Get and Set read or write them at
 * indexes 0 and 1. Neither field is flagged numeric, so the number accessors return
 * default(Number) and ignore writes.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    /// <summary>
    /// This is a struct, so calling Set through the interface on a variable boxes a copy, and the
    /// change lands on that box, not on the variable.
    /// </summary>
    public struct TranslateMailRequest : IRecordAccessor, IRecordNumberAccessor
    {
        public ReportId Id { get; set; }
        public string LanguageCode { get; set; }

        public TranslateMailRequest(ReportId id, string languageCode)
        {
            Id = id;
            LanguageCode = languageCode;
        }

        static TranslateMailRequest()
        {
            TypeRepository.Register(typeof(TranslateMailRequest), new ComplexTypeInfo(
                typeof(TranslateMailRequest),
                new RecordFieldInfo[]
                {
                    new RecordFieldInfo(typeof(ReportId), "id", 0, false),
                    new RecordFieldInfo(typeof(string), "language_code", 1, false),
                },
                -1010614424,
                () => new TranslateMailRequest(),
                null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Id;
                case 1: return LanguageCode;
                // Any index other than 0 or 1 reads as null instead of throwing.
                default: return null;
            }
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                default: return default(Number);
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                // A value of another type, or null, throws while unboxing here; the string cast at
                // index 1 accepts null.
                case 0: Id = (ReportId)value; break;
                case 1: LanguageCode = (string)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
            }
        }
    }
}
