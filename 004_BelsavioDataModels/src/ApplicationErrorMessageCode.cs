/*
 * Three codes numbered 0 to 2, with Any as the default 0.
 */
namespace Belsavio.DataModels
{
    public enum ApplicationErrorMessageCode
    {
        /// <summary>もう何でも</summary>
        Any,
        /// 切断されました。
        Disconnected,
        /// このゲームは古いバージョンです。最新版へのアップデートを行って下さい。
        UpdateRequired,
    }
}
