using Belsavio.DataModels;

namespace Belsavio.Models
{
   /// <summary>
    /// ログイン状態。
    /// </summary>
    public class MemoryLoginState : ILoginState
    {
        /// <summary>
        /// ログイントークン
        /// </summary>
        public string LoginToken { get; set; }

        /// <summary>
        /// ログイントークンを削除する。
        /// </summary>
        public void DeleteLoginToken()
        {
            // Cleared together, the same as the stored login state.
            LoginToken = null;
            LatestLoginUser = null;
        }

        /// <summary>
        /// 最後にログインしたユーザー
        /// </summary>
        public User LatestLoginUser { get; set; }
    }
}
