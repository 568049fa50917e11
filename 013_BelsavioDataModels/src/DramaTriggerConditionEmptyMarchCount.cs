/*
 * Defines the empty-march-count trigger condition, a DramaTriggerCondition holding an integer
 * count beside the inherited IsPositive flag. Its static constructor registers the field layout
 * and a factory with TypeRepository. Two explicit accessor pairs let generic code read and write
 * fields by index, either boxed as objects or as Number values. Index 0, serialized as "exists",
 * maps to IsPositive, and index 1 maps to EmptyMarchCount, in the registered order.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using System;

namespace Belsavio.DataModels {
    public class DramaTriggerConditionEmptyMarchCount : DramaTriggerCondition, IRecordAccessor, IRecordNumberAccessor {
        public override DramaTriggerConditionType Discriminator => DramaTriggerConditionType.EmptyMarchCount;

        public int EmptyMarchCount { get; set; }

        public DramaTriggerConditionEmptyMarchCount() {
        }

        public DramaTriggerConditionEmptyMarchCount(bool isPositive, int emptyMarchCount) {
            IsPositive = isPositive;
            EmptyMarchCount = emptyMarchCount;
        }

        static DramaTriggerConditionEmptyMarchCount() {
            TypeRepository.Register(
                typeof(DramaTriggerConditionEmptyMarchCount),
                new MergedChildTypeInfo(
                    typeof(DramaTriggerConditionEmptyMarchCount),
                    new RecordFieldInfo[] {
                        new RecordFieldInfo(typeof(bool), "exists", 0, true),
                        new RecordFieldInfo(typeof(int), "empty_march_count", 1, true),
                    },
                    -1725017785,
                    () => new DramaTriggerConditionEmptyMarchCount(),
                    baseTypeAlign: 8,
                    parentAccessorFactory: null
                )
            );
        }

        /// <summary>
        /// Unknown indexes return null rather than throwing. Both fields are value types, so for
        /// this class a null result only ever means the index was out of range.
        /// </summary>
        Object IRecordAccessor.Get(int index) {
            switch ( index ) {
                case 0: return IsPositive;
                case 1: return EmptyMarchCount;
            }
            return null;
        }

        Number IRecordNumberAccessor.GetNumber(int index) {
            switch ( index ) {
                case 0: return IsPositive;
                case 1: return EmptyMarchCount;
            }
            return default;
        }

        /// <summary>
        /// Unboxes with direct casts, so index 0 needs a boxed bool and index 1 a boxed int. A
        /// boxed long or null throws, and other indexes are ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, Object value) {
            switch ( index ) {
                case 0: IsPositive = (bool)value; break;
                case 1: EmptyMarchCount = (int)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value) {
            switch ( index ) {
                case 0: IsPositive = (bool)(Number)value; break;
                case 1: EmptyMarchCount = (int)(Number)value; break;
            }
        }
    }
}
