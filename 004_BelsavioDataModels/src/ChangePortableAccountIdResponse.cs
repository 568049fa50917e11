/*
 * A response that holds one login token string. It is registered with TypeRepository as field
 * login_token at index 0. The record layer creates an empty instance through New and then assigns
 * the token through Set.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    /// <summary>
    /// ログインアカウントIDの変更レスポンス
    /// </summary>
    public class ChangePortableAccountIdResponse
    : IRecordAccessor
    {
        /// <summary>
        /// ログイントークン
        /// </summary>
        public string LoginToken { get; set; }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ChangePortableAccountIdResponse()
        {
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="loginToken">ログイントークン</param>
        public ChangePortableAccountIdResponse(string loginToken)
        {
            // A null token is stored unchanged. The copy constructor passes the source token
            // through this constructor.
            this.LoginToken = loginToken;
        }
        /// <summary>
        /// コピーコンストラクタ
        /// </summary>
        /// <param name="x">コピー元</param>
        public ChangePortableAccountIdResponse(ChangePortableAccountIdResponse x)
        : this(x.LoginToken)
        {
        }

        /// <summary>
        /// Registration happens once, when the type is first used. Index 0 must stay matched with
        /// the cases in Get and Set.
        /// </summary>
        static ChangePortableAccountIdResponse()
        {
            TypeRepository.Register(
                typeof(ChangePortableAccountIdResponse),
                new ComplexTypeInfo(
                    typeof(ChangePortableAccountIdResponse),
                    new RecordFieldInfo[]
                    {
                        new RecordFieldInfo(typeof(string), "login_token", 0),
                    },
                    0x3c613405,
                    New,
                    null
                )
            );
        }

        static ChangePortableAccountIdResponse New() => new ChangePortableAccountIdResponse();

        object IRecordAccessor.Get(int index)
        {
            switch(index)
            {
                case 0:
                    // Returns the token as it is. Any index other than 0 returns null.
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
                    // A null value is allowed; a value that is not a string throws
                    // InvalidCastException. Any other index is ignored.
                    LoginToken = (string)value;
                    break;
            }
        }
    }
}
