/*
 * Represents a trigger condition that holds a list of language codes as a string array. The static
 * constructor registers an exists field and a language_codes field of type string[], and Get and
 * Set read and write them at indices 0 and 1. Unlike a plain number, this payload is a reference
 * type, so whether an array is shared or copied depends on which path sets it.
 */
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    [DiscriminatedType(DramaTriggerConditionType.LanguageCode)]
    public class DramaTriggerConditionLanguageCode : DramaTriggerCondition, IRecordAccessor
    {
        public override DramaTriggerConditionType Discriminator => DramaTriggerConditionType.LanguageCode;

        public string[] LanguageCodes { get; set; }

        public DramaTriggerConditionLanguageCode()
        { // DO NOT USE! This constructor can use only when data is deserialized.
        }
        
        public DramaTriggerConditionLanguageCode(bool exists, IEnumerable<string> languageCodes)
        {
            Exists = exists;
            // ToArray builds a new array, so the condition does not hold the caller's sequence,
            // and the copy constructor gets its own array; a null argument leaves LanguageCodes
            // null.
            if (languageCodes != null) LanguageCodes = languageCodes.ToArray();
        }

        public DramaTriggerConditionLanguageCode(DramaTriggerConditionLanguageCode x) : this(x.Exists, x.LanguageCodes)
        {
        }

        static DramaTriggerConditionLanguageCode()
        {
            var fields = new[]
            {
                new RecordFieldInfo(typeof(bool), "exists", 0),
                new RecordFieldInfo(typeof(string[]), "language_codes", 1),
            };
            TypeRepository.Register(typeof(DramaTriggerConditionLanguageCode),
                new MergedChildTypeInfo(typeof(DramaTriggerConditionLanguageCode), fields, 1313324183, New, 15, null));
        }

        private static DramaTriggerConditionLanguageCode New() => new DramaTriggerConditionLanguageCode();

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Exists;
                case 1: return LanguageCodes;
                default: return null;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Exists = (bool)value; break;
                // Stores the array as given, without copying, so later changes to that array show
                // through this condition.
                case 1: LanguageCodes = (string[])value; break;
            }
        }
    }
}
