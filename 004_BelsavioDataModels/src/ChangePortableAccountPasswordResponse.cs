/*
 * A response carrying one login token string. It is registered with TypeRepository as field
 * login_token at index 0. The record layer creates an empty instance through New and then fills
 * the token by index through Set.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    /// <summary>
    /// ログインアカウントパスワードの変更レスポンス
    /// </summary>
    public class ChangePortableAccountPasswordResponse
    : IRecordAccessor
    {
        /// <summary>
        /// ログイントークン
        /// </summary>
        public string LoginToken { get; set; }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ChangePortableAccountPasswordResponse()
        {
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="loginToken">ログイントークン</param>
        public ChangePortableAccountPasswordResponse(string loginToken)
        {
            // The token is stored unchanged, so a null token stays null. The copy constructor
            // routes the source token through here.
            this.LoginToken = loginToken;
        }
        /// <summary>
        /// コピーコンストラクタ
        /// </summary>
        /// <param name="x">コピー元</param>
        public ChangePortableAccountPasswordResponse(ChangePortableAccountPasswordResponse x)
        : this(x.LoginToken)
        {
        }

        /// <summary>
        /// Runs once, when the type is first touched. Field index 0 must agree with the cases in
        /// Get and Set.
        /// </summary>
        static ChangePortableAccountPasswordResponse()
        {
            TypeRepository.Register(
                typeof(ChangePortableAccountPasswordResponse),
                new ComplexTypeInfo(
                    typeof(ChangePortableAccountPasswordResponse),
                    new RecordFieldInfo[]
                    {
                        new RecordFieldInfo(typeof(string), "login_token", 0),
                    },
                    -0x0528b28d,
                    New,
                    null
                )
            );
        }

        static ChangePortableAccountPasswordResponse New() => new ChangePortableAccountPasswordResponse();

        object IRecordAccessor.Get(int index)
        {
            switch(index)
            {
                case 0:
                    // Any index other than 0 returns null, which cannot be told apart from an
                    // unset token.
                    return LoginToken;
                default:
                    return null;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch(index)
            {
                case 0:
                    // A non-string value throws InvalidCastException, and null is accepted. Any
                    // other index is ignored.
                    LoginToken = (string)value;
                    break;
            }
        }
    }
}
