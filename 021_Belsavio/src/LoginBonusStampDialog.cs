/*
 * Shows a stamp-card login bonus dialog. The model is built from an acquired bonus and its
 * limited-stamp master, and it marks each day's reward as received, receivable or scheduled for
 * the thumbnail list. Initialization yields the model's read of the bonus. When a model is bound,
 * a coroutine waits for the current day's thumbnail animation to end its first pass. It then plays
 * a character drama built from the day's messages, and only after that shows the close button and
 * allows external closing.
 */
using GeneratedCommon;
using GeneratedCommon.Tasks;
using I2.Loc;
using WelneLio;
using WelneLio.ComponentModel;
using WelneLio.UI;
using WelneLio.UI.Controls;
using Belsavio.Models;
using Belsavio.Platforms;
using Belsavio.Views.Notifications;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Belsavio.Common;
using Belsavio.Pages;
using Belsavio.Pages.Smithy;
using Belsavio.ResourceModel;
using TaskNavigation;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio {
    [DataContextType(typeof(LoginBonusStampDialogModel))]
    public class LoginBonusStampDialog : DialogBase
        , IComposite
        , IDataContextType
        , IAssetConsumer
        , IAudioConsumer {

        [SerializeField]
        private RawImage _titleRawImage = null;

        [SerializeField]
        private ListView _rewardThumbnailListView = null;

        [SerializeField]
        private CommonButton _closeButton = null;
        private Animator _faceAnimator;

        Type IDataContextType.DataContextType => typeof(LoginBonusStampDialogModel);

        /// <summary>
        /// A plain cast of DataContext: null when no context is set, and an InvalidCastException if
        /// the context is some other type.
        /// </summary>
        public LoginBonusStampDialogModel ViewModel =>
            (LoginBonusStampDialogModel)DataContext;

        /// <summary>
        /// Both the change subscription and the direct call for an already-set model go through
        /// SetBindingThis, which starts the reward sequence, and then load the title texture.
        /// </summary>
        private void OnStart() {
            DataContextChanged
                .Subscribe(dc => {
                    if (ViewModel == null) { return; }
                    SetBindingThis(ViewModel);
                    SetTitleImageId(ViewModel == null ? 0 : ViewModel.TitleImageId);
                });

            SourcePropertyChangedEvent
                .Subscribe(value => {
                    // Of the matched property names, only TitleImageId reloads anything; the rest
                    // are matched and left without action.
                    switch (value.EventArgs.PropertyName) {
                        case "Index": break;
                        case "TitleImageId": SetTitleImageId(ViewModel == null ? 0 : ViewModel.TitleImageId); break;
                        case "Rewards": break;
                        case "DailyReward": break;
                        case "DailyRewardName": break;
                        case "NextDayReward": break;
                        case "NextDayRewardName": break;
                        case "LastDayReward": break;
                        case "LastDayRewardName": break;
                    }
                });

            if (ViewModel != null) {
                SetBindingThis(ViewModel);
                SetTitleImageId(ViewModel == null ? 0 : ViewModel.TitleImageId);
            }
        }

        protected override IEnumerator InitializeIterator(CancellationToken ct) {
            // Yields the task that reads the login bonus for this stamp master; the cancellation
            // token is not passed on to it.
            yield return ViewModel.ReadLoginBonusAsync();
        }

        protected override void StartInternal() {
            OnStart();

            _closeButton.Label = ScriptLocalization.TermDefinition_Common.Close;
            // The close button stays hidden and disabled until ShowDramaIterator finishes, so the
            // dialog cannot be dismissed partway through the sequence.
            _closeButton.IsVisible = false;
            _closeButton.Interactable = false;

            Disposables.Add(
                _closeButton.Click
                .Subscribe(_ => {
                    Close();
                }));
        }

        private void SetBindingThis(LoginBonusStampDialogModel value) {
            // Runs the reward sequence as a fire-and-forget coroutine tied to NavigationToken, so
            // cancelling navigation stops it at its next check.
            TaskHelper.StartCoroutine(StartDramaIterator(value, NavigationToken), null).FireAndForget();
        }

        private void SetTitleImageId(int value) {
            // Not awaited; the texture arrives whenever the asset manager finishes. An id of 0 is
            // passed when no model is set.
            _titleRawImage.SetLoginBonusTitleTextureAsync(this.GetAssetManager(), value).FireAndForget();
        }

        /// <summary>
        /// Fills the thumbnail list, then polls every frame until the day's item animator is done
        /// before it chains ShowDramaIterator. Index must be below the item count, or ElementAt
        /// throws.
        /// </summary>
        private IEnumerator StartDramaIterator(LoginBonusStampDialogModel vm, CancellationToken ct) {
            // Unity's overloaded equality makes this == null true once the component is destroyed,
            // so the coroutine stops instead of touching dead objects.
            if (this == null || ct.IsCancellationRequested) { yield break; }

            // Assigning the reward array makes the list create one item per day, which the next
            // line indexes by Index.
            this._rewardThumbnailListView.DataContext = vm.Rewards.ToArray();
            var animator = _rewardThumbnailListView.Items.ElementAt(vm.Index).GetComponentInChildren<Animator>();
            while (true) {
                if (this == null || ct.IsCancellationRequested) { yield break; }
                // normalizedTime counts completed loops on layer 0, so 1.0 means the current state
                // has played through once.
                if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f) { break; }
                yield return new WaitForEndOfFrame();
            }

            // Started as a separate coroutine rather than yielded; the same token is passed so
            // cancellation still applies.
            TaskHelper.StartCoroutine(ShowDramaIterator(vm, ct), null).FireAndForget();
        }

        private IEnumerator ShowDramaIterator(LoginBonusStampDialogModel vm, CancellationToken ct) {
            if (this == null || ct.IsCancellationRequested) { yield break; }

            DataModels.Drama drama = ToDrama(vm.DailyReward);
            // A null drama means the day's reward has no messages, so playback is skipped and
            // closing is enabled at once.
            if (drama != null) {
                var dramaManager = this.GetDataBagValue<DramaManager>();
                // Waits until the drama completes before it enables closing.
                yield return dramaManager.PlayDramaAsync(drama, false, ct);
            }

            _closeButton.IsVisible = true;
            _closeButton.Interactable = true;
            CanCloseExternally = true;
        }

        /// <summary>
        /// Builds a single-libretto drama: a background action, then the reward character shown
        /// centered, then that character speaking every formatted message. Returns null when there
        /// are no messages.
        /// </summary>
        private DataModels.Drama ToDrama(DataModels.DailyReward dailyReward) {
            DataModels.DramaMessage[] messages = GetAllRewardDramaMessages(dailyReward);
            if (!messages.Any()) {
                return null;
            }

            var libretto = new DataModels.DramaLibretto() {
                Actions = new DataModels.DramaAction[] {
                    new DataModels.DramaActionBackground() {
                        Duration = 0.2,
                        Color = new DataModels.Color(127, 0, 0, 0),
                    },
                    new DataModels.DramaActionShowActor() {
                        Duration = 0.2,
                        Alignment = DataModels.DramaAlignment.Center,
                        ImageId = dailyReward.CharacterImageId,
                        AppearanceType = DataModels.DramaAppearanceType.Appear
                    },
                },
                TalkActor = new DataModels.DramaTalk() {
                    Alignment = DataModels.DramaAlignment.Center,
                    Name = dailyReward.CharacterName,
                    Messages = messages,
                }
            };
            var drama = new DataModels.Drama() {
                Librettos = new[] { libretto }
            };

            return drama;
        }

        private DataModels.DramaMessage[] GetAllRewardDramaMessages(DataModels.DailyReward dailyReward) {
            // Today's messages followed by tomorrow's, with a null list treated as empty, each
            // rewritten by ToRewardDramaMessage.
            return dailyReward.TodayMessages.EmptyIfNull().Concat(
                dailyReward.TomorrowMessages.EmptyIfNull()
                ).Select(x => ToRewardDramaMessage(x)).ToArray();
        }

        /// <summary>
        /// Copies a message and formats its text with {0} as today's reward name, {1} as the next
        /// day's and {2} as the last day's. With Index 6 of seven rewards, {1} becomes empty. A
        /// placeholder above {2} makes string.Format throw FormatException.
        /// </summary>
        private DataModels.DramaMessage ToRewardDramaMessage(DataModels.DramaMessage message) {
            return new DataModels.DramaMessage(
                message.VoiceName,
                message.FontSize,
                message.WaitSeconds,
                string.Format(message.Message, ViewModel.DailyRewardName, ViewModel.NextDayRewardName, ViewModel.LastDayRewardName),
                message.FacialType,
                message.EmotionType);
        }
    }

    /// <summary>
    /// Built once from an acquired login bonus. The master must be the limited-stamp type, or the
    /// cast throws. DailyReward and Rewards both come from the master's DailyRewards at Index, and
    /// the name and next/last reward properties are recomputed on each read.
    /// </summary>
    public class LoginBonusStampDialogModel : DisposeOnDetachingBindableBase {
        private Belsavio.Models.LoginBonusModel _model;
        private DataModels.LoginBonusMasterStampsLimited _master;

        public LoginBonusStampDialogModel(Belsavio.Models.LoginBonusModel model, DataModels.AcquiredLoginBonus acquiredLoginBonus) {
            _model = model;
            this.Index = acquiredLoginBonus.Index;
            _master = (DataModels.LoginBonusMasterStampsLimited)acquiredLoginBonus.LoginBonusMaster;
            this.TitleImageId = _master.ImageId;
            // Index must lie within DailyRewards, or the indexing throws.
            this.DailyReward = _master.DailyRewards[Index];
            this.Rewards = ToContentModels(_master.DailyRewards, Index).ToArray();
        }

        public int Index {
            get; private set;
        }

        public int TitleImageId {
            get; private set;
        }

        public LoginBonusDailyRewardContentModel[] Rewards {
            get; private set;
        }

        public DataModels.DailyReward DailyReward {
            get; private set;
        }

        public string DailyRewardName {
            get {
                return (DailyReward != null) ? DailyReward.Reward.GetTooltipText() : string.Empty;
            }
        }

        public DataModels.RewardPlan NextDayReward {
            get {
                // Example with 7 rewards: Index 5 gives Rewards[6], while Index 6 gives idx 7 ≥ 7
                // and null, so NextDayRewardName is empty.
                int idx = Index + 1;
                if (idx >= Rewards.Length) { return null; }
                return Rewards[idx].RewardPlan;
            }
        }

        public string NextDayRewardName {
            get {
                return (NextDayReward != null) ? NextDayReward.GetTooltipText() : string.Empty;
            }
        }

        public DataModels.RewardPlan LastDayReward {
            get {
                // The final day's reward plan, or null when Rewards is empty.
                if (Rewards.Length < 1) { return null; }
                return Rewards[Rewards.Length - 1].RewardPlan;
            }
        }

        public string LastDayRewardName {
            get {
                return (LastDayReward != null) ? LastDayReward.GetTooltipText() : string.Empty;
            }
        }

        /// <summary>
        /// A lazy iterator, materialized by ToArray in the constructor. With index 2 over five
        /// rewards it yields Received, Received, Receivable, Scheduled, Scheduled.
        /// </summary>
        private IEnumerable<LoginBonusDailyRewardContentModel> ToContentModels(DataModels.DailyReward[] dailyRewards, int index) {
            for (int i = 0; i < dailyRewards.Length; i++) {
                DataModels.DailyReward dailyReward = dailyRewards[i];
                var gainType = LoginBonusDailyRewardContentModel.DailyRewardEffectType.Scheduled;
                if (i < index) {
                    gainType = LoginBonusDailyRewardContentModel.DailyRewardEffectType.Received;
                }
                else if (i == index) {
                    gainType = LoginBonusDailyRewardContentModel.DailyRewardEffectType.Receivable;
                }
                yield return new LoginBonusDailyRewardContentModel(dailyReward.Reward, gainType);
            }
        }

        /// <summary>
        /// Forwards to LoginBonusModel with the master's Id; the dialog's InitializeIterator yields
        /// the returned task.
        /// </summary>
        public Task ReadLoginBonusAsync() {
            return this._model.ReadLoginBonusAsync(_master.Id);
        }
    }
}
