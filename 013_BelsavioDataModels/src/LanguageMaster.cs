/*
 * Holds one language entry, a code and a name, for the reflection layer and for WelneLio
 * inventories. Both string fields are exposed by position 0 and 1, neither as a number. The
 * entry's identity is derived from its language code alone.
 */
namespace Belsavio.DataModels
{

    using Serializable = GeneratedCommon.SerializableAttribute;
    using DataContance = GeneratedCommon.DataContractAttribute;
    using DataMember = GeneratedCommon.DataMemberAttribute;

#pragma warning disable RECS0021 // Enum に unchecked は付けられません。
#pragma warning disable CS0162 // 到達できないコードが検出されました

    /// <summary>
    /// 言語マスター
    /// </summary>
    public partial class LanguageMaster
        : GeneratedCommon.Reflection.IRecordAccessor
        , GeneratedCommon.Reflection.IRecordNumberAccessor
        , WelneLio.Inventories.IIdentifiable
    {
        [DataMember(IsRequired = true)]
        public string LanguageCode { get; set; }

        [DataMember(IsRequired = true)]
        public string Name { get; set; }

        public LanguageMaster() { }

        public LanguageMaster(string languageCode, string name)
        {
            LanguageCode = languageCode;
            Name = name;
        }

        # region Generated Reflector

        static LanguageMaster()
        {
            // Registers language_code and name at positions 0 and 1, neither flagged true; the
            // factory builds an empty instance through the parameterless constructor.
            GeneratedCommon.Reflection.TypeRepository.Register(typeof(LanguageMaster), new GeneratedCommon.Reflection.ComplexTypeInfo(typeof(LanguageMaster), new[] { new GeneratedCommon.Reflection.RecordFieldInfo(typeof(string), "language_code", 0), new GeneratedCommon.Reflection.RecordFieldInfo(typeof(string), "name", 1) }, 632139830, () => new LanguageMaster(), null));
        }
        object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return LanguageCode;
                case 1:
                    return Name;
            }
            return null;
        }
        /// <summary>
        /// No field is numeric, so every index gives the default Number, and SetNumber below
        /// ignores its input.
        /// </summary>
        GeneratedCommon.Serialization.Number GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
        {
            return default(GeneratedCommon.Serialization.Number);
        }
        /// <summary>
        /// Null is accepted for both strings; a non-string value throws InvalidCastException, and
        /// other indexes are ignored.
        /// </summary>
        void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    { LanguageCode = (string)value; break; }
                case 1:
                    { Name = (string)value; break; }
            }
        }
        void GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value)
        {
        }

        # endregion
        /// <summary>
        /// Recomputed from LanguageCode on each read, so it follows the code as it is now, and Name
        /// plays no part in it.
        /// </summary>
        WelneLio.Inventories.Identity WelneLio.Inventories.IIdentifiable.Id { get { return WelneLio.Inventories.IdentityExtensions.ToIdentity(LanguageCode); } }
    }

#pragma warning restore CS0162 // 到達できないコードが検出されました
#pragma warning restore RECS0021 // Enum に unchecked は付けられません。
}
