/*
 * Holds an inventory limit as a current value and a maximum, and answers whether an extension of a
 * given size fits. The static constructor registers the two fields with TypeRepository, and the
 * IRecordAccessor Get and Set methods read and write them by the same indices.
 */
using GeneratedCommon.Reflection;
using Belsavio.DataModels;
using System;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    public class InventoryCapacity
    : IRecordAccessor
    {
        // 拡張可否（現在値 + Quantity <= 上限値 であれば true ）
        public CapacityExtensibility Validate(ConsumableValueMasterCapacityExtension cm)
            => Validate(cm.Quantity);
        public CapacityExtensibility Validate(long addValue)
        {
            // Once Value has reached or passed Max, the result is Unable whatever addValue is.
            if (!CanExtend)
                return CapacityExtensibility.Unable;
            // With Value 90 and Max 100, adding 10 gives Complete, while adding 20 gives
            // Incomplete because 110 exceeds 100.
            return Value + addValue <= Max ? CapacityExtensibility.Complete : CapacityExtensibility.Incomplete;
        }
        public bool CanExtend { get => Value < Max; }

        public long Value { get; set; }
        public long Max { get; set; }

        public InventoryCapacity()
        { }

        public InventoryCapacity(long value, long max)
        {
            Value = value;
            Max = max;
        }

        public InventoryCapacity(InventoryCapacity x)
            : this(x.Value, x.Max)
        { }

        static InventoryCapacity()
        {
            const int TYPE_HASH = -515136004;
            Func<object> createFn = New;
            // Field indices 0 and 1 registered here must match the cases in Get and Set.
            TypeRepository.Register(typeof(InventoryCapacity),
                new ComplexTypeInfo(typeof(InventoryCapacity), new RecordFieldInfo[]{
                    new RecordFieldInfo(typeof(long), "value", 0),
                    new RecordFieldInfo(typeof(long), "max", 1)
                }, TYPE_HASH, createFn, null));
        }

        private static InventoryCapacity New() => new InventoryCapacity();

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Value;
                case 1: return Max;
                // Unknown indices read as null, and Set ignores them.
                default: return null;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                // The cast unboxes directly, so the value must be a boxed long; a boxed int throws
                // InvalidCastException.
                case 0: Value = (long)value; break;
                case 1: Max = (long)value; break;
            }
        }
    }
}
