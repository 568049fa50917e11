/*
 * A request that carries a single string Id. It is registered with TypeRepository as field id at
 * index 0. The record layer can build an empty instance through New, then read or write the value
 * through Get and Set.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    /// <summary>
    /// ログインアカウントIDの変更リクエスト
    /// </summary>
    public class ChangePortableAccountIdRequest
    : IRecordAccessor
    {
        /// <summary>
        /// ログインアカウント
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ChangePortableAccountIdRequest()
        {
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="id">ログインアカウント</param>
        public ChangePortableAccountIdRequest(string id)
        {
            // Strings are immutable, so when the copy constructor shares the same reference, the
            // copy cannot be changed through the source.
            this.Id = id;
        }
        /// <summary>
        /// コピーコンストラクタ
        /// </summary>
        /// <param name="x">コピー元</param>
        public ChangePortableAccountIdRequest(ChangePortableAccountIdRequest x)
        : this(x.Id)
        {
        }

        /// <summary>
        /// Runs once, on first use of the type. Field index 0 must match the case in Get and Set.
        /// </summary>
        static ChangePortableAccountIdRequest()
        {
            TypeRepository.Register(
                typeof(ChangePortableAccountIdRequest),
                new ComplexTypeInfo(
                    typeof(ChangePortableAccountIdRequest),
                    new RecordFieldInfo[]
                    {
                        new RecordFieldInfo(typeof(string), "id", 0),
                    },
                    0x67182410,
                    New,
                    null
                )
            );
        }

        static ChangePortableAccountIdRequest New() => new ChangePortableAccountIdRequest();

        object IRecordAccessor.Get(int index)
        {
            switch(index)
            {
                case 0:
                    return Id;
                default:
                    // Any index other than 0 returns null, which is the same result as an unset
                    // Id.
                    return null;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch(index)
            {
                case 0:
                    // A null value is accepted; a non-string value throws InvalidCastException.
                    // Any other index has no effect.
                    Id = (string)value;
                    break;
            }
        }
    }
}
