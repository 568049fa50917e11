/*
 * Mutable record pairing an Id with an int value. Its static constructor registers the two fields
 * with TypeRepository, and the accessor switches read and write them by the same indices: 0 for
 * the id and 1 for the value. Through the Number accessors the id travels as a plain int and is
 * re-wrapped on the way back.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio.Inventories;

namespace GeneratedCommon.CommonTypes
{
    public struct IdValue<TAssociated> : IRecordAccessor, IRecordNumberAccessor, IIdentifiable
    {
        /// <summary>
        /// Convenience overload taking a raw int id; it forwards to the main constructor after an
        /// explicit cast.
        /// </summary>
        public IdValue(int id, int value) : this((Id<TAssociated>)id, value)
        {
        }

        private Id<TAssociated> _Id;
        private int _Value;
    #region DataMember
        public Id<TAssociated> Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        public int Value { get { return _Value; } set { _Value = value; } }
        #endregion
    #region Constructor
        public IdValue(Id<TAssociated> id = default(Id<TAssociated>), int value = default(int))
        {
            _Id = id; _Value = value;
        }
        /// <summary>
        /// A static constructor on a generic struct runs once for each closed type, so each
        /// IdValue&lt;X&gt; registers its own entry.
        /// </summary>
        static IdValue()
        {
            TypeRepository.Register(typeof(IdValue<TAssociated>), new ComplexTypeInfo(
                typeof(IdValue<TAssociated>),
                new[] { new RecordFieldInfo(typeof(Id<TAssociated>), "id", 0, true), new RecordFieldInfo(typeof(int), "value", 1, true) },
                59536375, () => new IdValue<TAssociated>(), null));
        }
        #endregion
        #region WelneLio.Serialization.IDataMemberAccessor
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return Id;
                case 1:
                    return Value;
                default:
                    return null;
            }
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0:
                    return (int)Id;
                case 1:
                    return Value;
                default:
                    return default(Number);
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    // Unboxing cast: the value must be a boxed Id<TAssociated>. A boxed int throws
                    // InvalidCastException, even though SetNumber accepts plain numbers for this
                    // index.
                    Id = (Id<TAssociated>)value;
                    break;
                case 1:
                    Value = (int)value;
                    break;
                default:
                    break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0:
                    Id = (Id<TAssociated>)(int)value;
                    break;
                case 1:
                    Value = (int)value;
                    break;
                default:
                    break;
            }
        }
        #endregion

        /// <summary>
        /// The identity comes from the id only; the value field plays no part.
        /// </summary>
        Identity IIdentifiable.Id => Id.Value.ToIdentity();
    }
}
