/*
 * Holds one day's login-bonus reward and whether it is scheduled, receivable or received. Both
 * values are set only in the constructor and have private setters, so they stay fixed afterwards.
 */
using Belsavio.DataModels;
using WelneLio.ComponentModel;

namespace Belsavio
{
    /// <summary>
    /// ログインボーナスの日替わりコンテンツのビューモデル。
    /// </summary>
    public class LoginBonusDailyRewardContentModel : DisposeOnDetachingBindableBase
    {
        /// <summary>
        /// コンストラクタ。
        /// </summary>
        public LoginBonusDailyRewardContentModel(RewardPlan reward, DailyRewardEffectType gainType)
        {
            // The values are stored as given; the reward is not checked for null.
            RewardPlan = reward;
            GainType = gainType;
        }

        /// <summary>獲得報酬</summary>
        public RewardPlan RewardPlan { get; private set; }

        /// <summary>報酬受け取り状態</summary>
        public DailyRewardEffectType GainType { get; private set; }

        /// <summary>報酬受け取り状態を表す列挙型。</summary>
        public enum DailyRewardEffectType
        {
            /// <summary>予定</summary>
            Scheduled,
            /// <summary>受け取り可能</summary>
            Receivable,
            /// <summary>受け取り済み</summary>
            Received,
        }
    }
}
