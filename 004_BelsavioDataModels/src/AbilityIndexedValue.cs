/*
 * Holds one ability entry, a code paired with an integer amount, and exposes it three ways. It is
 * a generic indexed value with both parts widened to long. It is a positional record whose two
 * slots are registered with the type repository when the class is first used. It is also an
 * identifiable item keyed by its code alone.
 */
using System;
using WelneLio.Inventories;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    public class AbilityIndexedValue : IIndexedValue, IEquatable<AbilityIndexedValue>, IRecordAccessor, IIdentifiable
    {
        long IIndexedValue.Index => (long)Index;
        long IIndexedValue.LongValue => Value;
        /// <summary>
        /// Equality compares both code and amount, but the identity below uses only the code, so
        /// two entries with the same code and different amounts share an identity yet are not
        /// equal.
        /// </summary>
        public bool Equals(AbilityIndexedValue other) => Index == other.Index && Value == other.Value;
        public AbilityDisplay ToDisplay(MasterRepository masters) => new AbilityDisplay(this, masters);
        public AbilityCode Index { get; set; }
        public int Value { get; set; }
        public AbilityIndexedValue()
        {
        }
        public AbilityIndexedValue(AbilityCode index, int value)
        {
            Index = index;
            Value = value;
        }
        public AbilityIndexedValue(AbilityIndexedValue x) : this(x.Index, x.Value)
        {
        }
        static AbilityIndexedValue()
        {
            TypeRepository.Register(typeof(AbilityIndexedValue), new ComplexTypeInfo(typeof(AbilityIndexedValue), new RecordFieldInfo[]
            {
                new RecordFieldInfo(typeof(AbilityCode), "index", 0),
                new RecordFieldInfo(typeof(int), "value", 1)
            }, -1988268125, New));
        }
        static AbilityIndexedValue New() => new AbilityIndexedValue();
        /// <summary>
        /// Slot numbers here must match the positions given in the static registration, and an
        /// unknown slot reads as null.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return Index;
                case 1:
                    return Value;
            }
            return null;
        }
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    Index = (AbilityCode)value;
                    break;
                case 1:
                    Value = (int)value;
                    break;
            }
        }
        Identity IIdentifiable.Id => new Identity(Index);
    }
}
