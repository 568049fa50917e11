/*
 * Carries what a client sends to get a server URL: a version string, an optional platform, a login
 * token, a portable account or a social account, and a language code. Strings and the nullable
 * platform are copied by assignment, and strings are immutable. Each account object goes through
 * DeepClone when it is present. Six fields are registered with TypeRepository at indices 0 to 5,
 * and the Get and Set switches follow the same order. The documented limits are not checked
 * anywhere in this type: the version length of 1 to 32, the rule that the two accounts are
 * exclusive, and the language code pattern.
 */
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    /// <summary>
    /// クライアントがサーバURLを取得するための情報
    /// </summary>
    public class GetServerUrlRequest : IRecordAccessor
    {
        /// <summary>
        /// クライアント方面で処理を分けたいとき用
        /// | - | - |
        /// | minLength  | 1 |
        /// | maxLength  | 32 |
        /// </summary>
        public string ClientVersion
        {
            // Stored as given; a null, empty, or 40-character string all pass the constructor and
            // Set.
            get;
            set;
        } = default;

        /// <summary>
        /// 利用しない想定
        /// </summary>
        public ClientPlatformType? ClientPlatform
        {
            // A nullable enum, so leaving it null is representable.
            get;
            set;
        } = default;

        /// <summary>
        /// ログイントークン
        /// 有効なときにクライアント識別IDが返ってくる
        /// </summary>
        public string LoginToken
        {
            // Copied by reference without inspection; no token check happens in this type.
            get;
            set;
        } = default;

        /// <summary>
        /// ポータブルアドレス
        /// ソーシャルアカウントと排他
        /// </summary>
        public PortableAccount Account
        {
            // Documented as exclusive with SocialAccount; the constructor still accepts both set
            // or both null.
            get;
            set;
        } = default;

        /// <summary>
        /// ソーシャルアカウント情報
        /// アカウントと排他
        /// </summary>
        public SocialAccount SocialAccount
        {
            // Goes through the same null-checked DeepClone path as Account, independently of it.
            get;
            set;
        } = default;

        /// <summary>
        /// ユーザに関連付けられた言語コード
        /// DeviceLanguage がnullや非対応の言語の時に使われる
        /// DeviceLanguage には設定しないでください
        /// 以下が期待される値に当てはまれば何でもよい
        /// ```
        /// '^[a-z]+$|^[a-z]+-[A-Z][A-Z]$'
        /// ```
        /// 現在利用されてる値 
        /// - ja
        /// - ja-JP
        /// - en
        /// - en-US
        /// - cn
        /// - cn-HK
        /// </summary>
        public string LanguageCode
        {
            // By the documented pattern, "ja" and "en-US" match while "EN" and "en-us" do not; the
            // setter does not test this.
            get;
            set;
        } = default;

        /// <summary>
        /// new instance
        /// </summary>
        public GetServerUrlRequest()
        {

        }

        /// <summary>
        /// new instance
        /// </summary>
        /// <param name="clientVersion"><see cref="ClientVersion"/>クライアント方面で処理を分けたいとき用</param>
        /// <param name="clientPlatform"><see cref="ClientPlatform"/>利用しない想定</param>
        /// <param name="loginToken"><see cref="LoginToken"/>ログイントークン 有効なときにクライアント識別IDが返ってくる</param>
        /// <param name="account"><see cref="Account"/>ポータブルアドレス ソーシャルアカウントと排他</param>
        /// <param name="socialAccount"><see cref="SocialAccount"/>ソーシャルアカウント情報 アカウントと排他</param>
        /// <param name="languageCode"><see cref="LanguageCode"/>ユーザに関連付けられた言語コード DeviceLanguage がnullや非対応の言語の時に使われる DeviceLanguage には設定しないでください 以下が期待される値に当てはまれば何でもよい ```'^[a-z]+$|^[a-z]+-[A-Z][A-Z]$'``` 現在利用されてる値 - ja - ja-JP - en - en-US - cn - cn-HK </param>
        public GetServerUrlRequest(string clientVersion, ClientPlatformType? clientPlatform, string loginToken, PortableAccount account, SocialAccount socialAccount, string languageCode)
        {
            // Assignments follow the registered index order 0 to 5.
            this.ClientVersion = clientVersion;
            this.ClientPlatform = clientPlatform;
            this.LoginToken = loginToken;
            // Each account is cloned only when it is non-null, so passing only one leaves the
            // other property null.
            if (account is not null) this.Account = account.DeepClone();
            if (socialAccount is not null) this.SocialAccount = socialAccount.DeepClone();
            // No check against the pattern documented on LanguageCode.
            this.LanguageCode = languageCode;
        }
    
        /// <summary>
        /// clone constructor
        /// </summary>
        public GetServerUrlRequest(GetServerUrlRequest x) : this(x.ClientVersion, x.ClientPlatform, x.LoginToken, x.Account, x.SocialAccount, x.LanguageCode)
        { 
        
        }

        // for serialization 
        static GetServerUrlRequest()
        { 
            // Indices must stay aligned with both switches; reordering one without the others
            // would map values onto the wrong properties.
            TypeRepository.Register(typeof(GetServerUrlRequest), new ComplexTypeInfo(type: typeof(GetServerUrlRequest), fields: new RecordFieldInfo[]{new RecordFieldInfo(fieldType: typeof(string), name: "client_version", index: 0), new RecordFieldInfo(fieldType: typeof(ClientPlatformType?), name: "client_platform", index: 1), new RecordFieldInfo(fieldType: typeof(string), name: "login_token", index: 2), new RecordFieldInfo(fieldType: typeof(PortableAccount), name: "account", index: 3), new RecordFieldInfo(fieldType: typeof(SocialAccount), name: "social_account", index: 4), new RecordFieldInfo(fieldType: typeof(string), name: "language_code", index: 5), }, hashCode: -548506505, creator: New));
        }
    
        // for serialization
        private static GetServerUrlRequest New() => new GetServerUrlRequest();
    
        // for serialization
        object IRecordAccessor.Get(int index)
        {
            switch(index)
            {
                case 0: return ClientVersion;
                case 1: return ClientPlatform;
                case 2: return LoginToken;
                case 3: return Account;
                case 4: return SocialAccount;
                case 5: return LanguageCode;
            }
            // Indices outside 0 to 5 return null.
            return null;
        }

        // for serialization
        void IRecordAccessor.Set(int index, object value)
        {
            switch(index)
            {
                // String casts accept null, so each string field can be cleared through Set.
                case 0: this.ClientVersion = (string)value;
                    break;
                // The nullable enum cast accepts null for an absent platform.
                case 1: this.ClientPlatform = (ClientPlatformType?)value;
                    break;
                case 2: this.LoginToken = (string)value;
                    break;
                // Account objects assigned here skip the DeepClone that the constructor applies.
                case 3: this.Account = (PortableAccount)value;
                    break;
                case 4: this.SocialAccount = (SocialAccount)value;
                    break;
                case 5: this.LanguageCode = (string)value;
                    break;
            }
        }
    }
}
