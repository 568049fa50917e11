/*
 * Holds three integer identifiers as a value-type record and exposes them to the serialization
 * layer by position. The static constructor registers the layout with TypeRepository as
 * equipment_id, slot and enhancer_id at indices 0 to 2. The four accessors switch on those same
 * indices, so a caller can read or write a field by number. Get and Set move boxed objects, while
 * GetNumber and SetNumber move Number values.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public partial struct AddEnhancerRequest : IRecordAccessor, IRecordNumberAccessor
    {
        public Int32 EquipmentId { get; set; }
        public Int32 Slot { get; set; }
        public Int32 EnhancerId { get; set; }

        public AddEnhancerRequest(Int32 equipmentId, Int32 slot, Int32 enhancerId)
        {
            this.EquipmentId = equipmentId;
            this.Slot = slot;
            this.EnhancerId = enhancerId;
        }

        /// <summary>
        /// The static constructor runs once, when the runtime initializes the type. The index given
        /// to each RecordFieldInfo must match the case that reads and writes that field below, or a
        /// value would travel under another field's name.
        /// </summary>
        static AddEnhancerRequest()
        {
            TypeRepository.Register(typeof (AddEnhancerRequest), new ComplexTypeInfo(typeof (AddEnhancerRequest), new [] {
                new RecordFieldInfo(typeof (Int32), "equipment_id", 0, true),
                new RecordFieldInfo(typeof (Int32), "slot", 1, true),
                new RecordFieldInfo(typeof (Int32), "enhancer_id", 2, true)
            }, -105498958, () => default(AddEnhancerRequest), null));
        }

        /// <summary>
        /// An index outside 0 to 2 returns null rather than throwing.
        /// </summary>
        Object IRecordAccessor.Get(Int32 index)
        {
            switch (index)
            {
                case 0:
                    return (Object) this.EquipmentId;
                case 1:
                    return (Object) this.Slot;
                case 2:
                    return (Object) this.EnhancerId;
                default:
                    return null;
            }
        }

        Number IRecordNumberAccessor.GetNumber(Int32 index)
        {
            switch (index)
            {
                case 0:
                    return (Number) this.EquipmentId;
                case 1:
                    return (Number) this.Slot;
                case 2:
                    return (Number) this.EnhancerId;
                default:
                    return default(Number);
            }
        }

        /// <summary>
        /// Called through an IRecordAccessor reference, the struct is boxed, so the change lands in
        /// that boxed copy and not in the variable it came from. Unboxing is exact: a boxed long or
        /// short throws InvalidCastException, and an unknown index is ignored.
        /// </summary>
        void IRecordAccessor.Set(Int32 index, Object value)
        {
            switch (index)
            {
                case 0:
                    this.EquipmentId = (Int32) value;
                    break;
                case 1:
                    this.Slot = (Int32) value;
                    break;
                case 2:
                    this.EnhancerId = (Int32) value;
                    break;
            }
        }

        /// <summary>
        /// Mirrors Set, using the explicit Number-to-Int32 conversion; unknown indices are ignored
        /// here too.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(Int32 index, Number value)
        {
            switch (index)
            {
                case 0:
                    this.EquipmentId = (Int32) value;
                    break;
                case 1:
                    this.Slot = (Int32) value;
                    break;
                case 2:
                    this.EnhancerId = (Int32) value;
                    break;
            }
        }
    }
}
