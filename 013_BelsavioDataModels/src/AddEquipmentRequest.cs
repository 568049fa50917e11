/*
 * Holds four integer identifiers as a value-type record for the serialization layer. The static
 * constructor registers valiant_id, suite, slot and equipment_id at indices 0 to 3. The boxed
 * accessors (Get, Set) and the Number accessors (GetNumber, SetNumber) switch on those same
 * indices. A caller can therefore read or write any field by position without touching the
 * properties.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public partial struct AddEquipmentRequest : IRecordAccessor, IRecordNumberAccessor
    {
        public Int32 ValiantId { get; set; }
        public Int32 Suite { get; set; }
        public Int32 Slot { get; set; }
        public Int32 EquipmentId { get; set; }

        public AddEquipmentRequest(Int32 valiantId, Int32 suite, Int32 slot, Int32 equipmentId)
        {
            this.ValiantId = valiantId;
            this.Suite = suite;
            this.Slot = slot;
            this.EquipmentId = equipmentId;
        }

        /// <summary>
        /// Registration happens once, when the runtime initializes the type. If a field is added or
        /// reordered, its index here and its case in all four accessors must change together, or
        /// values would be read from or written to the wrong property.
        /// </summary>
        static AddEquipmentRequest()
        {
            TypeRepository.Register(typeof (AddEquipmentRequest), new ComplexTypeInfo(typeof (AddEquipmentRequest), new [] {
                new RecordFieldInfo(typeof (Int32), "valiant_id", 0, true),
                new RecordFieldInfo(typeof (Int32), "suite", 1, true),
                new RecordFieldInfo(typeof (Int32), "slot", 2, true),
                new RecordFieldInfo(typeof (Int32), "equipment_id", 3, true)
            }, 1709498955, () => default(AddEquipmentRequest), null));
        }

        /// <summary>
        /// An index outside 0 to 3 returns null rather than throwing.
        /// </summary>
        Object IRecordAccessor.Get(Int32 index)
        {
            switch (index)
            {
                case 0:
                    return (Object) this.ValiantId;
                case 1:
                    return (Object) this.Suite;
                case 2:
                    return (Object) this.Slot;
                case 3:
                    return (Object) this.EquipmentId;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Each case converts an Int32 to Number. An index outside 0 to 3 yields default(Number)
        /// instead of an error.
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(Int32 index)
        {
            switch (index)
            {
                case 0:
                    return (Number) this.ValiantId;
                case 1:
                    return (Number) this.Suite;
                case 2:
                    return (Number) this.Slot;
                case 3:
                    return (Number) this.EquipmentId;
                default:
                    return default(Number);
            }
        }

        /// <summary>
        /// Through an IRecordAccessor reference the struct is boxed, so the write changes that
        /// boxed copy, not the caller's original variable. Each case needs a boxed Int32 exactly;
        /// any other boxed type throws InvalidCastException, and an unknown index is silently
        /// ignored.
        /// </summary>
        void IRecordAccessor.Set(Int32 index, Object value)
        {
            switch (index)
            {
                case 0:
                    this.ValiantId = (Int32) value;
                    break;
                case 1:
                    this.Suite = (Int32) value;
                    break;
                case 2:
                    this.Slot = (Int32) value;
                    break;
                case 3:
                    this.EquipmentId = (Int32) value;
                    break;
            }
        }

        /// <summary>
        /// Works like Set but takes a Number and applies the explicit Int32 conversion; unknown
        /// indices are likewise ignored.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(Int32 index, Number value)
        {
            switch (index)
            {
                case 0:
                    this.ValiantId = (Int32) value;
                    break;
                case 1:
                    this.Suite = (Int32) value;
                    break;
                case 2:
                    this.Slot = (Int32) value;
                    break;
                case 3:
                    this.EquipmentId = (Int32) value;
                    break;
            }
        }
    }
}
