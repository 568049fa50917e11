/*
 * Carries the three strings of a game-setting request and exposes them to the record serializer by
 * position. The static constructor registers the field table, and Get and Set read or write a
 * property at the same positions 0 to 2 that the table lists, so the table and both switches must
 * change together. Every field is a string, so the number accessor returns default values and
 * ignores writes.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public struct GetGameSettingRequest : IRecordAccessor, IRecordNumberAccessor
    {
        public string ResourceVersion { get; set; }

        public string ResourceTarget { get; set; }

        /// <summary>
        /// ゲームで利用する言語のコード
        /// </summary>
        public string LanguageCode { get; set; }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="resourceVersion">Setter for ResourceVersion.See also <see cref="ResourceVersion"/>.</param>
        /// <param name="resourceTarget">Setter for ResourceTarget.See also <see cref="ResourceTarget"/>.</param>
        /// <param name="languageCode">Setter for LanguageCode.See also <see cref="LanguageCode"/>.</param>
        public GetGameSettingRequest(string resourceVersion, string resourceTarget, string languageCode)
        {
            ResourceVersion = resourceVersion;
            ResourceTarget = resourceTarget;
            LanguageCode = languageCode;
        }

        static GetGameSettingRequest()
        {
            // Each RecordFieldInfo gives the CLR type, the wire name, the position used by Get and
            // Set, and a flag that is false here for all three string fields; the factory lambda
            // returns an empty default instance.
            TypeRepository.Register(typeof(GetGameSettingRequest), new ComplexTypeInfo(typeof(GetGameSettingRequest), new RecordFieldInfo[]
            {
                new RecordFieldInfo(typeof(string), "resource_version", 0, false),
                new RecordFieldInfo(typeof(string), "resource_target", 1, false),
                new RecordFieldInfo(typeof(string), "language_code", 2, false)
            }, 833616270, () => default(GetGameSettingRequest), null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return ResourceVersion;
                case 1:
                    return ResourceTarget;
                case 2:
                    return LanguageCode;
                default:
                    return null;
            }
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            return default(Number);
        }

        /// <summary>
        /// Each cast accepts null because string is a reference type, while a value of any other
        /// type throws InvalidCastException; an index outside 0 to 2 matches no case and is
        /// ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    ResourceVersion = (string)value;
                    break;
                case 1:
                    ResourceTarget = (string)value;
                    break;
                case 2:
                    LanguageCode = (string)value;
                    break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
        }
    }
}
