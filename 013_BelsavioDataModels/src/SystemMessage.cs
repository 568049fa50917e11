/*
 * Holds one named message record with an image id, message text and language code. Its four fields
 * are exposed by index to the serialization layer through Get/Set, and the int field alone also
 * goes through GetNumber/SetNumber. The static constructor registers the field list with
 * TypeRepository, so each index there must match the switch cases below. A MasterRepository
 * supplied through SetRepository is kept and used only to resolve LanguageCode into a
 * LanguageMaster.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public class SystemMessage : IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
    {
        protected MasterRepository _masters;

        public string Name { get; set; }

        public int ImageId { get; set; }

        public string Message { get; set; }

        public string LanguageCode { get; set; }

        public SystemMessage()
        {
        }

        public SystemMessage(string name, int imageId, string message, string languageCode)
        {
            Name = name;
            ImageId = imageId;
            Message = message;
            LanguageCode = languageCode;
        }

        static SystemMessage()
        {
            // Indices 0 to 3 here drive the switch statements below. Only "i" is flagged true,
            // which matches index 1 being the one field the numeric accessors handle.
            TypeRepository.Register(typeof(SystemMessage), new ComplexTypeInfo(typeof(SystemMessage), new RecordFieldInfo[] { new RecordFieldInfo(typeof(string), "n", 0, false), new RecordFieldInfo(typeof(int), "i", 1, true), new RecordFieldInfo(typeof(string), "m", 2, false), new RecordFieldInfo(typeof(string), "l", 3, false) }, -861366558, () => new SystemMessage(), null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Name;
                case 1: return ImageId;
                case 2: return Message;
                case 3: return LanguageCode;
                default: return null;
            }
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 1: return ImageId;
                default: return default;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Name = (string)value; break;
                // This is an unboxing cast: a null value throws NullReferenceException and a boxed
                // value of another type, such as a long, throws InvalidCastException. The string
                // cases accept null.
                case 1: ImageId = (int)value; break;
                case 2: Message = (string)value; break;
                case 3: LanguageCode = (string)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 1: ImageId = (int)value; break;
            }
        }

        private MasterRepository MasterRepository => _masters;

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
        }

        /// <summary>
        /// Throws NullReferenceException until SetRepository has been called, because _masters is
        /// still null before then.
        /// </summary>
        public LanguageMaster LanguageMaster => MasterRepository.GetLanguage(LanguageCode);
    }
}
