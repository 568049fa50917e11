/*
 * Pairs a ConsumableCode key with an int amount and exposes the pair through three views.
 * IIndexedValue gives the key and the amount as long values, IIdentifiable gives the key as an
 * Identity, and IRecordAccessor gives registry-driven access to the "index" and "value" fields.
 * Code is not stored; it is rebuilt from the key on every read.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    /// <summary>
    /// インデックス付きのコモン定数とその値の値の組
    /// </summary>
    public class ConsumableIndexedValue : IIndexedValue, IRecordAccessor, IIdentifiable
    {
        /// <summary>
        /// Casts the key to int, then widens it to long, so this view relies on ConsumableCode's
        /// int conversion.
        /// </summary>
        long IIndexedValue.Index { get { return (int)Index; } }
        /// <summary>
        /// Computed on each access: the stored key is cast to int and passed to
        /// ConsumableCode.Decode, and the result is returned.
        /// </summary>
        public ConsumableCode Code { get { return ConsumableCode.Decode((int)Index); } }
        long IIndexedValue.LongValue { get { return Value; } }
        /// <summary>
        /// The accessor is internal, so code outside the assembly reaches the key only through
        /// Code, the interface views or the record accessor.
        /// </summary>
        internal ConsumableCode Index { get; set; }
        public int Value { get; set; }

        public ConsumableIndexedValue()
        {
        }

        public ConsumableIndexedValue(ConsumableCode index, int value)
        {
            Index = index;
            Value = value;
        }

        /// <summary>
        /// Copies the key and the amount as they stand, with no validation.
        /// </summary>
        public ConsumableIndexedValue(ConsumableIndexedValue x) : this(x.Index, x.Value)
        {
        }

        static ConsumableIndexedValue()
        {
            TypeRepository.Register(typeof(ConsumableIndexedValue),
                                    new ComplexTypeInfo(typeof(ConsumableIndexedValue),
                                                        new[]
                                                        {
                                                            new RecordFieldInfo(typeof(ConsumableCode), "index", 0),
                                                            new RecordFieldInfo(typeof(int), "value", 1),
                                                        },
                                                        1903908916,
                                                        New,
                                                        null));
        }

        private static ConsumableIndexedValue New()
        {
            return new ConsumableIndexedValue();
        }

        object IRecordAccessor.Get(int index)
        {
            // Index 0 returns the stored key and index 1 the amount. Any other index returns null.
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
            // Casts directly to ConsumableCode or int. A value of any other runtime type throws
            // InvalidCastException. Unknown indices are ignored.
            switch (index)
            {
                case 0:
                    Index = (ConsumableCode)value;
                    break;
                case 1:
                    Value = (int)value;
                    break;
            }
        }

        /// <summary>
        /// Derived from the key alone through an int cast to Identity. Two instances with the same
        /// key therefore report the same Id whatever their Value.
        /// </summary>
        Identity IIdentifiable.Id { get { return (Identity)(int)Index; } }
    }
}
