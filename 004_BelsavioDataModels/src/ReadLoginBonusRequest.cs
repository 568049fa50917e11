/*
 * Models the login bonus start request as one integer id, registered with TypeRepository and read
 * or written at index 0 through IRecordAccessor.
 */
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    /// <summary>ログインボーナスの開始要求データです。</summary>
    public class ReadLoginBonusRequest : IRecordAccessor
    {
        /// <summary>ログインボーナスID。</summary>
        public int Id { get; set; }

        public ReadLoginBonusRequest() { }
        public ReadLoginBonusRequest(int id)
        {
            Id = id;
        }
        public ReadLoginBonusRequest(ReadLoginBonusRequest x) : this(x.Id) { }

        static ReadLoginBonusRequest()
        {
            TypeRepository.Register(typeof(ReadLoginBonusRequest), new ComplexTypeInfo(typeof(ReadLoginBonusRequest), new[]
            {
                new RecordFieldInfo(typeof(int), "id", 0),
            }, -1663996929, New, null));
        }

        private static ReadLoginBonusRequest New() => new ReadLoginBonusRequest();

        object IRecordAccessor.Get(int index)
        {
            if (index == 0) return Id;
            return null;
        }

        void IRecordAccessor.Set(int index, object value)
        {
            // Writes to any other index are ignored, and a value that is not a boxed int throws on
            // the unboxing cast.
            if (index == 0) Id = (int)value;
        }
    }
}
