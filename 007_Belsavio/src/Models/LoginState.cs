/*
 * Persists the login token and the last logged-in user in key-value storage, with the user kept as
 * JSON. Deleting the token removes both entries together.
 */
using Belsavio.DataModels;
using WelneLio;
using WelneLio.Storage;
using GeneratedCommon.Serialization.Json;

namespace Belsavio.Models
{
    /// <summary>
    /// ログイン状態。
    /// </summary>
    public class LoginState : ILoginState
    {
        /// <summary>
        /// ログイントークン。
        /// </summary>
        const string LoginTokenKey = "LoginToken";
        
        /// <summary>
        /// 最後にログインしたユーザー。
        /// </summary>
        const string LatestLoginUserKey = "LatestLoginUser";

        /// <summary>
        /// Key-Valueストレージ
        /// </summary>
        readonly IKeyValueStorage _storage;

        public LoginState(IKeyValueStorage storage)
        {
            _storage = storage;
        }

        /// <summary>
        /// ログイントークン
        /// </summary>
        public string LoginToken
        {
            get { return _storage.Read(LoginTokenKey); }
            set { _storage.Write(LoginTokenKey, value); }
        }

        /// <summary>
        /// ログイントークンを削除する。
        /// </summary>
        public void DeleteLoginToken()
        {
            _storage.Delete(LoginTokenKey);
            // The latest user goes with the token, so a later read of LatestLoginUser returns
            // null.
            _storage.Delete(LatestLoginUserKey);
        }

        /// <summary>
        /// 最後にログインしたユーザー
        /// </summary>
        public User LatestLoginUser
        {
            get
            {
                var json = _storage.Read(LatestLoginUserKey);
                // A missing entry returns null without attempting to deserialize it.
                if (json == null)
                    return null;
                return JsonSerializerFactory.Deserialize<User>(json);
            }

            set
            {
                // Assigning null deletes the key instead of writing text, so the getter's null
                // check applies again.
                if (value == null)
                {
                    _storage.Delete(LatestLoginUserKey);
                    return;
                }
                // Stored as JSON so that the getter can rebuild the User with
                // JsonSerializerFactory.
                _storage.Write(LatestLoginUserKey, value.ToJson());
            }
        }
    }
}
