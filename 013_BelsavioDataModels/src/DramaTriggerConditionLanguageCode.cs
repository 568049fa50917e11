/*
 * Defines the language-code trigger condition, holding an optional array of language codes beside
 * the inherited IsPositive flag. The static constructor registers both fields with TypeRepository,
 * with the codes typed as string[] and their last flag set to false. The accessors map index 0 to
 * IsPositive and index 1 to LanguageCodes. The class also accepts a MasterRepository through
 * IDependent and keeps it in _masters.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using System;

namespace Belsavio.DataModels {
    public class DramaTriggerConditionLanguageCode : DramaTriggerCondition, IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository> {
        public override DramaTriggerConditionType Discriminator => DramaTriggerConditionType.LanguageCode;

        /// <summary>
        /// Empty means all language.
        /// </summary>
        public string?[]? LanguageCodes { get; set; }

        public DramaTriggerConditionLanguageCode() {
        }

        public DramaTriggerConditionLanguageCode(bool isPositive, string?[]? languageCodes) {
            IsPositive = isPositive;
            LanguageCodes = languageCodes;
        }

        static DramaTriggerConditionLanguageCode() {
            TypeRepository.Register(
                typeof(DramaTriggerConditionLanguageCode),
                new MergedChildTypeInfo(
                    typeof(DramaTriggerConditionLanguageCode),
                    new RecordFieldInfo[] {
                        new RecordFieldInfo(typeof(bool), "exists", 0, true),
                        new RecordFieldInfo(typeof(string[]), "language_codes", 1, false),
                    },
                    1228769177,
                    () => new DramaTriggerConditionLanguageCode(),
                    baseTypeAlign: 15,
                    parentAccessorFactory: null
                )
            );
        }

        Object IRecordAccessor.Get(int index) {
            switch ( index ) {
                case 0: return IsPositive;
                case 1: return LanguageCodes;
            }
            return null;
        }

        /// <summary>
        /// Only IsPositive has a numeric form. GetNumber(1) returns default(Number) rather than the
        /// codes, so array access must go through Get.
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index) {
            switch ( index ) {
                case 0: return IsPositive;
            }
            return default;
        }

        void IRecordAccessor.Set(int index, Object value) {
            switch ( index ) {
                case 0: IsPositive = (bool)value; break;
                // The nullable array cast accepts null, so Set(1, null) clears the codes.
                case 1: LanguageCodes = (string?[]?)value; break;
            }
        }

        /// <summary>
        /// Index 1 is ignored here, matching GetNumber, so SetNumber cannot change the codes.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value) {
            switch ( index ) {
                case 0: IsPositive = (bool)(Number)value; break;
            }
        }

        /// <summary>
        /// Stores the repository passed in by the caller in _masters, replacing any earlier
        /// reference.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository) {   _masters = repository;   }
    }
}
