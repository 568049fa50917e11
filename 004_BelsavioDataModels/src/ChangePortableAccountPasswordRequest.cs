/*
 * A request that carries one password string. It is registered with TypeRepository as field
 * password at index 0. The record layer can construct an empty instance through New and read or
 * write the password by index through Get and Set.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    /// <summary>
    /// ログインアカウントパスワードの変更リクエスト
    /// </summary>
    public class ChangePortableAccountPasswordRequest
    : IRecordAccessor
    {
        /// <summary>
        /// ログインアカウントパスワード
        /// </summary>
        public string Password { get; set; }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ChangePortableAccountPasswordRequest()
        {
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="password">ログインアカウントパスワード</param>
        public ChangePortableAccountPasswordRequest(string password)
        {
            // The string is stored unchanged, null included. The copy constructor shares the
            // source reference, which strings' immutability keeps independent of the source.
            this.Password = password;
        }
        /// <summary>
        /// コピーコンストラクタ
        /// </summary>
        /// <param name="x">コピー元</param>
        public ChangePortableAccountPasswordRequest(ChangePortableAccountPasswordRequest x)
        : this(x.Password)
        {
        }

        /// <summary>
        /// Runs only once, before the first use of the type. The field index 0 must match the case
        /// in Get and Set.
        /// </summary>
        static ChangePortableAccountPasswordRequest()
        {
            TypeRepository.Register(
                typeof(ChangePortableAccountPasswordRequest),
                new ComplexTypeInfo(
                    typeof(ChangePortableAccountPasswordRequest),
                    new RecordFieldInfo[]
                    {
                        new RecordFieldInfo(typeof(string), "password", 0),
                    },
                    0x55d73a77,
                    New,
                    null
                )
            );
        }

        static ChangePortableAccountPasswordRequest New() => new ChangePortableAccountPasswordRequest();

        object IRecordAccessor.Get(int index)
        {
            switch(index)
            {
                case 0:
                    // Only index 0 maps to a field; any other index returns null.
                    return Password;
                default:
                    return null;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch(index)
            {
                case 0:
                    // A null value is accepted; any non-string value throws InvalidCastException.
                    // An unknown index leaves the object unchanged.
                    Password = (string)value;
                    break;
            }
        }
    }
}
