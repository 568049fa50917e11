/*
 * Defines the equipment-delivered trigger condition, which carries no data beyond the inherited
 * IsPositive flag. The static constructor registers a one-field layout with TypeRepository. The
 * indexed accessors expose that flag as field 0, under the serialized name "exists".
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using System;

namespace Belsavio.DataModels {
    public class DramaTriggerConditionEquipmentDelivered : DramaTriggerCondition, IRecordAccessor, IRecordNumberAccessor {
        public override DramaTriggerConditionType Discriminator => DramaTriggerConditionType.EquipmentDelivered;

        public DramaTriggerConditionEquipmentDelivered() {
        }

        public DramaTriggerConditionEquipmentDelivered(bool isPositive) {
            IsPositive = isPositive;
        }

        /// <summary>
        /// The registration holds a single field, so index 0 is the only index any accessor below
        /// responds to.
        /// </summary>
        static DramaTriggerConditionEquipmentDelivered() {
            TypeRepository.Register(
                typeof(DramaTriggerConditionEquipmentDelivered),
                new MergedChildTypeInfo(
                    typeof(DramaTriggerConditionEquipmentDelivered),
                    new RecordFieldInfo[] {
                        new RecordFieldInfo(typeof(bool), "exists", 0, true),
                    },
                    1945200875,
                    () => new DramaTriggerConditionEquipmentDelivered(),
                    baseTypeAlign: 5,
                    parentAccessorFactory: null
                )
            );
        }

        Object IRecordAccessor.Get(int index) {
            switch ( index ) {
                case 0: return IsPositive;
            }
            return null;
        }

        /// <summary>
        /// IsPositive goes through Number's conversion from bool, and any other index yields
        /// default(Number).
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index) {
            switch ( index ) {
                case 0: return IsPositive;
            }
            return default;
        }

        /// <summary>
        /// Indexes other than 0 are silently ignored. A null or non-bool value at index 0 throws
        /// when unboxed.
        /// </summary>
        void IRecordAccessor.Set(int index, Object value) {
            switch ( index ) {
                case 0: IsPositive = (bool)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value) {
            switch ( index ) {
                case 0: IsPositive = (bool)(Number)value; break;
            }
        }
    }
}
