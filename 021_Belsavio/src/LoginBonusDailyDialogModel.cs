/*
 * Builds the dialog's view model from a login bonus model and the acquired bonus. The constructor
 * reads the master's Discriminator to choose today's DailyReward and the Rewards list.
 * Fixed-reward types wrap the master's one reward set and mark every entry Scheduled. Day-based
 * types index the master's DailyRewards by Index and mark each day received, receivable or
 * scheduled. The name properties derive tooltip texts for the dialog's message templates.
 * ReadLoginBonusAsync refreshes the server state for the master's Id.
 */
using Belsavio.DataModels;
using Belsavio.Models;
using WelneLio.ComponentModel;
using System.Linq;
using System.Threading.Tasks;

namespace Belsavio
{
    /// <summary>
    /// ログインボーナスの連続ログイン報酬ダイアログの ViewModel
    /// </summary>
    public class LoginBonusDailyDialogModel : DisposeOnDetachingBindableBase
    {
        /// <summary>
        /// 「ログインボーナス」モデル
        /// </summary>
        private LoginBonusModel _model;

        /// <summary>
        /// ログインボーナスのマスターデータ
        /// </summary>
        private LoginBonusMaster _master;

        public LoginBonusDailyDialogModel(LoginBonusModel model, AcquiredLoginBonus acquiredLoginBonus)
        {
            _model = model;
            // Index is the zero-based day position that today's reward is taken from.
            Index = acquiredLoginBonus.Index;
            // IsFixedRewards depends only on the master's limited and returning-user flags, not on
            // Discriminator.
            IsFixedRewards = acquiredLoginBonus.LoginBonusMaster.IsLimited() || acquiredLoginBonus.LoginBonusMaster.IsUserReturned();

            _master = acquiredLoginBonus.LoginBonusMaster;
            TitleImageId = _master.ImageId;

            // For any other Discriminator value, DailyReward and Rewards stay null.
            switch (_master.Discriminator)
            {
                case LoginBonusMasterType.AnniversaryDaily:
                    // AnniversaryDaily masters are read as LoginBonusMasterCollaboration and use
                    // their FixedRewards.
                    var aDailyRewards = ((LoginBonusMasterCollaboration)_master).FixedRewards;
                    // The DailyReward built here carries only the character and today's messages;
                    // the fields not set keep their defaults.
                    DailyReward = new DailyReward()
                    {
                        CharacterImageId = aDailyRewards.CharacterImageId,
                        CharacterName = aDailyRewards.CharacterName,
                        TodayMessages = aDailyRewards.Messages,
                    };

                    // Every entry is marked Scheduled whatever Index is.
                    this.Rewards = aDailyRewards.Rewards
                        .Select(x => new LoginBonusDailyRewardContentModel(x, LoginBonusDailyRewardContentModel.DailyRewardEffectType.Scheduled))
                        .ToArray();
                    break;
                case LoginBonusMasterType.AnniversaryWeekly:
                case LoginBonusMasterType.AnniversaryHolder:
                case LoginBonusMasterType.Collaboration:
                    // The three fixed-reward types share one path through the
                    // ILoginBonusFixedRewards cast.
                    var rewards = (ILoginBonusFixedRewards)_master;

                    DailyReward = new DailyReward()
                    {
                        CharacterImageId = rewards.CharacterImageId,
                        CharacterName = rewards.CharacterName,
                        TodayMessages = rewards.Messages,
                    };

                    this.Rewards = rewards.Rewards
                        .Select(x => new LoginBonusDailyRewardContentModel(x, LoginBonusDailyRewardContentModel.DailyRewardEffectType.Scheduled))
                        .ToArray();
                    break;
                case LoginBonusMasterType.FirstTimeDaily:
                    var dailyRewards = ((LoginBonusMasterFirstTimeDaily)_master).DailyRewards;
                    // Index must fall within DailyRewards, because array indexing throws when it
                    // does not.
                    DailyReward = dailyRewards[Index];
                    // ToContentModels yields lazily, and ToArray runs it once into a fixed array.
                    this.Rewards = ToContentModels(dailyRewards, Index).ToArray();
                    break;
                case LoginBonusMasterType.NormalDaily:
                    var nDailyRewards = ((LoginBonusMasterNormalDaily)_master).DailyRewards;
                    DailyReward = nDailyRewards[Index];
                    this.Rewards = ToContentModels(nDailyRewards, Index).ToArray();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 受取予定Indexを取得する
        /// </summary>
        public int Index { get; private set; }

        /// <summary>
        /// 受取報酬が固定の報酬かどうか
        /// </summary>
        public bool IsFixedRewards { get; private set; }

        /// <summary>
        /// タイトルIconID
        /// </summary>
        public int TitleImageId { get; private set; }

        /// <summary>
        /// 報酬データリスト
        /// </summary>
        public LoginBonusDailyRewardContentModel[] Rewards { get; private set; }

        /// <summary>
        /// 報酬のデータ
        /// </summary>
        public DailyReward DailyReward { get; private set; }

        /// <summary>
        /// 報酬のデータ名
        /// </summary>
        public string DailyRewardName => this.DailyReward?.Reward != null
            ? this.DailyReward.Reward.GetTooltipText()
            : string.Empty;

        /// <summary>
        /// 翌日報酬のデータ
        /// </summary>
        public RewardPlan NextDayReward
        {
            get
            {
                // For example, with 7 rewards, Index 5 gives Rewards[6], while Index 6 gives null.
                var nextIndex = Index + 1;
                return nextIndex < Rewards.Length
                    ? Rewards[nextIndex].RewardPlan
                    : null;
            }
        }

        /// <summary>
        /// 翌日報酬の名称
        /// </summary>
        public string NextDayRewardName => NextDayReward != null ? NextDayReward.GetTooltipText() : string.Empty;

        /// <summary>
        /// 最終日報酬のデータ
        /// </summary>
        public RewardPlan LastDayReward
        {
            get
            {
                // An empty Rewards array gives lastIndex -1 and so null.
                var lastIndex = Rewards.Length - 1;
                return lastIndex >= 0
                    ? Rewards[lastIndex].RewardPlan
                    : null;
            }
        }

        /// <summary>
        /// 最終日報酬の名称
        /// </summary>
        public string LastDayRewardName => LastDayReward != null ? LastDayReward.GetTooltipText() : string.Empty;

        /// <summary>
        /// バナーID
        /// </summary>
        public int? BannerId { get; private set; }

        /// <summary>
        /// ログインボーナス連続報酬をコンテンツモデルに変換する
        /// </summary>
        private System.Collections.Generic.IEnumerable<LoginBonusDailyRewardContentModel> ToContentModels(DailyReward[] dailyRewards, int index)
        {
            // For example, Index 2 over 5 days gives days 0 and 1 Received, day 2 Receivable, and
            // days 3 and 4 Scheduled.
            for (var x = 0; x < dailyRewards.Length; x++)
            {
                var rewardItem = dailyRewards[x];
                var gainType = LoginBonusDailyRewardContentModel.DailyRewardEffectType.Scheduled;
                if (x < index)
                {
                    gainType = LoginBonusDailyRewardContentModel.DailyRewardEffectType.Received;
                }
                else if (x == index)
                {
                    gainType = LoginBonusDailyRewardContentModel.DailyRewardEffectType.Receivable;
                }

                yield return new LoginBonusDailyRewardContentModel(rewardItem.Reward, gainType);
            }
        }


        /// <summary>
        /// サーバーのログインボーナス情報を更新する
        /// </summary>
        public Task ReadLoginBonusAsync()
        {
            if (_master.Discriminator == LoginBonusMasterType.AnniversaryDaily)
            {
                // アニバーサリーデイリーはサーバにLoginBonusインスタンスが存在しないのでreadを飛ばさない
                return Task.CompletedTask;
            }

            // All other masters delegate the read to the model using the master's Id.
            return _model.ReadLoginBonusAsync(_master.Id);
        }
    }
}
