/*
 * Error kinds start at 1 with Logout, so a default 0 matches no member; the rest number on
 * implicitly, which puts None at 7 and Quit at 11.
 */
namespace Belsavio.DataModels
{
    public enum ApplicationErrorType
    {
        /// <summary>ログアウトします</summary>
        Logout = 1,
        /// <summary>同期エラー</summary>
        Synchronize,
        /// <summary>アップデートが必要なエラー</summary>
        Update,
        /// <summary>再接続エラー</summary>
        Retry,
        /// <summary>再セッション</summary>
        Resession,
        /// <summary>初期化促しエラー</summary>
        ShouldInitialize,
        /// <summary>None</summary>
        None,
        /// <summary>お問い合わせエラー</summary>
        ContactCustomerSupport,
        /// <summary>必須初期化エラー</summary>
        MustInitialize,
        /// <summary>マスタ更新促しエラー</summary>
        UpdateMaster,
        /// <summary>ゲーム終了</summary>
        Quit,
        /// <summary>
        /// Numbering continues here, from 12 for ApiTokenChanged to 24 for DataCheckError;
        /// reordering any entry above changes these values.
        /// </summary>
        ApiTokenChanged,
        ConditionFailure,
        DecryptFailure,
        InvalidApplicationState,
        InvalidUserData,
        MiddlewareFailure,
        StorageAuthenticationFailed,
        TimeLimitReached,
        UnsupportedTable,
        WebQueryHeader,
        ExpiredSessionId,
        SocialServiceAuth,
        DataCheckError,
    }
}
