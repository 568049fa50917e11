/*
 * Defines the platform trigger condition, holding an optional array of ClientPlatformType values
 * beside the inherited IsPositive flag. The static constructor registers both fields with
 * TypeRepository, with the array's last flag set to false. The accessor pairs map index 0 to
 * IsPositive and index 1 to PlatformTypes. The array reaches callers only through the object
 * accessors.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using System;

namespace Belsavio.DataModels {
    public class DramaTriggerConditionPlatform : DramaTriggerCondition, IRecordAccessor, IRecordNumberAccessor {
        public override DramaTriggerConditionType Discriminator => DramaTriggerConditionType.Platform;

        /// <summary>
        /// Empty means all platforms.
        /// </summary>
        public ClientPlatformType[]? PlatformTypes { get; set; }

        /// <summary> For serializer </summary>
        public DramaTriggerConditionPlatform() {
        }

        public DramaTriggerConditionPlatform(bool isPositive, ClientPlatformType[]? platformTypes) {
            IsPositive = isPositive;
            PlatformTypes = platformTypes;
        }

        /// <summary>
        /// Field 1 is registered as an array type with its last flag false. This matches the other
        /// array and date fields, which the number accessors also skip.
        /// </summary>
        static DramaTriggerConditionPlatform() {
            TypeRepository.Register(
                typeof(DramaTriggerConditionPlatform),
                new MergedChildTypeInfo(
                    typeof(DramaTriggerConditionPlatform),
                    new RecordFieldInfo[] {
                        new RecordFieldInfo(typeof(bool), "exists", 0, true),
                        new RecordFieldInfo(typeof(ClientPlatformType[]), "platform_types", 1, false),
                    },
                    441414182,
                    () => new DramaTriggerConditionPlatform(),
                    baseTypeAlign: 16,
                    parentAccessorFactory: null
                )
            );
        }

        /// <summary>
        /// Returns the stored array reference rather than a copy. Changes a caller makes to its
        /// elements show up in PlatformTypes.
        /// </summary>
        Object IRecordAccessor.Get(int index) {
            switch ( index ) {
                case 0: return IsPositive;
                case 1: return PlatformTypes;
            }
            return null;
        }

        Number IRecordNumberAccessor.GetNumber(int index) {
            switch ( index ) {
                case 0: return IsPositive;
            }
            return default;
        }

        void IRecordAccessor.Set(int index, Object value) {
            switch ( index ) {
                case 0: IsPositive = (bool)value; break;
                // Null clears the array, and other indexes are ignored.
                case 1: PlatformTypes = (ClientPlatformType[]?)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value) {
            switch ( index ) {
                case 0: IsPositive = (bool)(Number)value; break;
            }
        }
    }
}
