/*
 * Stores an int index and an int value. It exposes them to inventories through IIndexedValue as
 * longs and to the record framework through ordinals 0 and 1. Its identity comes from the index
 * alone.
 */
using System;
using GeneratedCommon;
using WelneLio.Inventories;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public class IndexedValue : IIndexedValue, IRecordAccessor, IRecordNumberAccessor, IIdentifiable
    {
        #region Providing IIndexedValue ----------
        /// <summary>
        /// The int index widens to long without loss; negative indexes stay negative.
        /// </summary>
        long IIndexedValue.Index
        {
            get
            {
                return Index;
            }
        }

        long IIndexedValue.LongValue
        {
            get
            {
                return Value;
            }
        }
        #endregion

        #region Members ----------
        /// <summary>
        /// int
        /// </summary>
        public int Index
        {
            get;
            set;
        }

        /// <summary>
        /// int
        /// </summary>
        public int Value
        {
            get;
            set;
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public IndexedValue()
        {
        }
        /// <summary>
        /// Constructor with all members.
        /// </summary>
        public IndexedValue(int index, int value)
        {
            Index = index;
            Value = value;
        }

        /// <summary>
        /// Register type to repository.
        /// </summary>
        static IndexedValue()
        {
            // Registers both fields as int with the boolean set to true; both are also the two
            // ordinals the number accessors handle.
            TypeRepository.Register(typeof(IndexedValue), new ComplexTypeInfo(typeof(IndexedValue), new RecordFieldInfo[]{
                new RecordFieldInfo(typeof(int), "index", 0, true),
                new RecordFieldInfo(typeof(int), "value", 1, true)
            }, 79800949, () => new IndexedValue(), null));
        }

        #region IRecordAccessor Members ----------
        /// <summary>
        /// Returns the boxed int at ordinal 0 or 1; any other ordinal yields null.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Index;
                case 1: return Value;
            }
            return null;
        }

        /// <summary>
        /// Any ordinal other than 0 or 1 gives a default Number instead of throwing.
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0: return (Number)Index;
                case 1: return (Number)Value;
            }
            return new Number();
        }

        /// <summary>
        /// Unboxing requires a boxed int: a boxed long or short throws InvalidCastException, and
        /// null throws as well. Unknown ordinals are ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Index = (int)value; break;
                case 1: Value = (int)value; break;
            }
        }

        /// <summary>
        /// Converts through Number's explicit int cast for ordinals 0 and 1 and ignores any other
        /// ordinal.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0: Index = (int)value; break;
                case 1: Value = (int)value; break;
            }
        }
        #endregion
        #endregion

        #region Indecies ----------
        /// <summary>
        /// Only Index is used, so two records with the same index but different values have the
        /// same identity.
        /// </summary>
        Identity IIdentifiable.Id
        {
            get
            {
                return Index.ToIdentity();
            }
        }
        #endregion
    }
}
