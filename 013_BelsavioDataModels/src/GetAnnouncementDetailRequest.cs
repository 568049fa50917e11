/*
 * Carries the ID of the announcement whose detail is wanted, as an indexed record with one
 * non-nullable int field, index 0 "id". Both accessor pairs reach that field, so it can be read
 * and written either as an object or as a Number.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using System;

namespace Belsavio.DataModels
{
    /// <summary>
    /// 告知詳細取得のリクエストモデル
    /// </summary>
    public struct GetAnnouncementDetailRequest : IRecordAccessor, IRecordNumberAccessor
    {
        /// <summary>
        /// 情報ID
        /// </summary>
        public int Id { get; set; }

        public GetAnnouncementDetailRequest(int id)
            : this()
        {
            Id = id;
        }

        static GetAnnouncementDetailRequest()
        {
            // The default factory makes a record with Id 0.
            TypeRepository.Register(typeof(GetAnnouncementDetailRequest), new ComplexTypeInfo(
                typeof(GetAnnouncementDetailRequest),
                new[]
                {
                    new RecordFieldInfo(typeof(int), "id", 0, true),
                },
                1556735430,
                () => default(GetAnnouncementDetailRequest),
                (Func<object, IRecordAccessor>)null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Id;
            }
            return null;
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0: return (Number)Id;
            }
            return default(Number);
        }

        /// <summary>
        /// The value must be a boxed int. Unboxing null throws NullReferenceException, and any
        /// other boxed type, even a long, throws InvalidCastException.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Id = (int)value; break;
            }
        }

        /// <summary>
        /// Goes through the explicit conversion from Number to int, so whatever that conversion
        /// does with out-of-range values decides what Id gets.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0: Id = (int)value; break;
            }
        }
    }
}
