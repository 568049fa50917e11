/*
 * Shows one day of a login bonus as an animated dialog with a character, today's reward, the full
 * reward list and tomorrow's reward. InitializeIterator waits for the view model's server refresh.
 * StartInternal then binds the current view model and subscribes to context and property changes.
 * Binding loads the character prefab, and when it succeeds a coroutine fades and slides the
 * character in and plays the particle effect. That coroutine then steps through today's messages
 * and tomorrow's messages, waiting for one button click per message, and finally closes the
 * dialog. The loaded actor object is kept in a field so later face changes apply to it.
 */
using GeneratedCommon.Tasks;
using I2.Loc;
using WelneLio;
using WelneLio.Timeline;
using WelneLio.Timeline.Unity;
using WelneLio.UI.Controls;
using Belsavio.Common.Drama;
using Belsavio.DataModels;
using Belsavio.ResourceModel;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio
{
    /// <summary>
    /// ログインボーナスの連続ログイン報酬ダイアログ
    /// </summary>
    [DataContextType(typeof(LoginBonusDailyDialogModel))]
    public class LoginBonusDailyDialog :
        DialogBase,
        IComposite,
        IAssetConsumer,
        IAudioConsumer,
        IDataContextType
    {
        /// <summary>
        /// ダイアログのタイトル文字列
        /// </summary>
        [SerializeField]
        private RawImage _titleRawImage = null;

        /// <summary>
        /// アクターを格納しているグループ
        /// </summary>
        [SerializeField]
        private CanvasGroup _actorGroup = null;

        /// <summary>
        /// 報酬表示グループ
        /// </summary>
        [SerializeField]
        private GameObject _rewardGroup = null;

        /// <summary>
        /// VPポイント表示グループ
        /// </summary>
        [SerializeField]
        private GameObject _vipPointGroup = null;

        /// <summary>
        /// VPポイント画像
        /// </summary>
        [SerializeField]
        private Image _vipPointIconImage = null;

        /// <summary>
        /// VPポイント
        /// </summary>
        [SerializeField]
        private Text _vipPointText = null;

        /// <summary>
        /// メッセージグループ
        /// </summary>
        [SerializeField]
        private CanvasGroup _messageGroup = null;

        /// <summary>
        /// ログインボーナスのメッセージを表示するテキスト
        /// </summary>
        [SerializeField]
        private Text _messageText = null;

        /// <summary>
        /// 報酬表示テンプレート
        /// </summary>
        [SerializeField]
        private List<ContentControl> _rewardThumbnailContents = null;

        /// <summary>
        /// 本日の報酬を表示するリストビュー
        /// </summary>
        [SerializeField]
        private ListView _rewardThumbnailListView = null;

        /// <summary>
        /// エフェクト
        /// </summary>
        [SerializeField]
        private ParticleSystem _dialogParticle = null;

        /// <summary>
        /// ダイアログ上の「次へ」・「閉じる」ボタン
        /// </summary>
        [SerializeField]
        private CommonButton _dialogButton = null;

        /// <summary>
        /// 生成した表情アクターオブジェクト
        /// </summary>
        private GameObject _actorObject = null;

        /// <summary>
        /// Reports the same view model type as the DataContextType attribute on the class.
        /// </summary>
        Type IDataContextType.DataContextType => typeof(LoginBonusDailyDialogModel);

        /// <summary>
        /// VMを取得する
        /// </summary>
        public LoginBonusDailyDialogModel ViewModel => (LoginBonusDailyDialogModel)DataContext;

        /// <summary>
        /// 開始時処理
        /// </summary>
        private void OnStart()
        {
            // Rebinds the whole view whenever DataContext is replaced; a null context returns
            // early, so the previous display is left as it is.
            DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel is null)
                {
                    return;
                }

                // Each call starts a new actor load, and after a successful load it starts a new
                // click-waiting coroutine.
                SetBindingThis(ViewModel);
                SetTitleImageId(ViewModel?.TitleImageId ?? 0);
                SetRewards(ViewModel?.Rewards);
            });

            // Only TitleImageId and Rewards changes redraw anything; the other listed property
            // names are accepted and ignored.
            SourcePropertyChangedEvent.Subscribe(value =>
            {
                switch (value.EventArgs.PropertyName)
                {
                    case nameof(LoginBonusDailyDialogModel.Index):
                        // 何もしない
                        break;
                    case "IsLimited":
                        // 何もしない
                        break;
                    case nameof(LoginBonusDailyDialogModel.TitleImageId):
                        SetTitleImageId(ViewModel?.TitleImageId ?? 0);
                        break;
                    case nameof(LoginBonusDailyDialogModel.Rewards):
                        SetRewards(ViewModel?.Rewards);
                        break;
                    case nameof(LoginBonusDailyDialogModel.DailyReward):
                        // 何もしない
                        break;
                    case nameof(LoginBonusDailyDialogModel.NextDayReward):
                        // 何もしない
                        break;
                    case nameof(LoginBonusDailyDialogModel.BannerId):
                        // 何もしない
                        break;
                }
            });

            // Binds a view model that was already assigned when Start runs, without waiting for a
            // change event.
            if (ViewModel is object)
            {
                SetBindingThis(ViewModel);
                SetTitleImageId(ViewModel?.TitleImageId ?? 0);
                SetRewards(ViewModel?.Rewards);
            }
        }

        /// <summary>
        /// サーバーのログインボーナス情報を更新する
        /// </summary>
        protected override IEnumerator InitializeIterator(System.Threading.CancellationToken ct)
        {
            // The dialog waits on the view model's server refresh; for AnniversaryDaily masters
            // this task is already complete.
            yield return ViewModel.ReadLoginBonusAsync();
        }

        protected override void StartInternal()
        {
            OnStart();
            // The VIP point icon loads in the background and is not awaited.
            _vipPointIconImage.SetParameterCodeIconAsync(this.GetAssetManager(), ParameterCode.VipPoint).FireAndForget();
            // The button becomes clickable only in ShowTodayMessageIterator, once the message
            // sequence begins.
            _dialogButton.Interactable = false;  // ダイアログ遷移時点ではニュートラルにしておく
        }

        /// <summary>
        /// VMに合わせた描画をする
        /// </summary>
        private void SetBindingThis(LoginBonusDailyDialogModel value)
        {
            // The daily reward's CharacterImageId chooses the drama actor prefab, which is created
            // under _actorGroup.
            var actor = value.DailyReward.CharacterImageId;
            _actorGroup.gameObject.SetDramaActorPrefabAsync(this.GetAssetManager(), actor)
                .OnSuccess(actorObject =>
                {
                    // Stored before the coroutine starts, so every SetActorFace call inside that
                    // coroutine has an actor to change.
                    _actorObject = actorObject;
                    SetActorPosition(actorObject);
                    // The message sequence starts only from the load's success callback, so no
                    // clicks are awaited unless the actor loads.
                    TaskHelper.StartCoroutine(AwaitClickIterator(value, this.NavigationToken)).FireAndForget();
                })
                .FireAndForget();

            // Fixed-reward bonuses (limited or returning-user masters, per the model) hide today's
            // reward panel and the VIP group. The reward list view is still filled by SetRewards.
            if (value.IsFixedRewards)
            {
                _rewardGroup.SetActive(false);
            }
            else
            {
                // Slot 0 of _rewardThumbnailContents shows today's reward, and slot 1 is filled
                // with tomorrow's reward in ShowTomorrowMessageIterator.
                _rewardThumbnailContents[0].DataContext = value.DailyReward.Reward;
                _rewardGroup.SetActive(true);

                var vipPoint = value.DailyReward.VipPoint;
                // With zero VIP points the group's active state is not touched here; otherwise the
                // amount is shown through ToSeparateString.
                if (vipPoint != 0)
                {
                    _vipPointGroup.SetActive(true);
                    _vipPointText.text = vipPoint.ToSeparateString();
                }
            }
        }

        /// <summary>
        /// タイトル文言設定処理
        /// </summary>
        private void SetTitleImageId(int value)
        {
            // Loads the title texture by id in the background; callers pass 0 when there is no
            // view model.
            _titleRawImage.SetLoginBonusTitleTextureAsync(this.GetAssetManager(), value).FireAndForget();
        }

        /// <summary>
        /// 報酬データを設定する
        /// </summary>
        private void SetRewards(IList<LoginBonusDailyRewardContentModel> value)
        {
            // ToArray hands the list view a separate array built from the model's list.
            _rewardThumbnailListView.DataContext = value.ToArray();
        }

        /// <summary>
        /// 生成したアクターのローカル座標を調整する
        /// </summary>
        private void SetActorPosition(GameObject actorObject)
        {
            var face = actorObject.GetFaceObject();
            if (face != null)
            {
                // Moves the actor by the negative of its face's local position, so the face sits
                // at the parent's origin. For example, a face at (30, 120) puts the actor at (-30,
                // -120).
                actorObject.transform.localPosition = -face.transform.localPosition;
            }
        }

        /// <summary>
        /// 「次へ」・「閉じる」ボタン押下待機
        /// </summary>
        private IEnumerator AwaitClickIterator(LoginBonusDailyDialogModel vm, System.Threading.CancellationToken ct)
        {
            // `this == null` uses Unity's equality to detect a destroyed dialog. The same check
            // runs after every yield, because the dialog can be closed or cancelled while a step
            // is waiting.
            if (this == null || ct.IsCancellationRequested)
            {
                yield break;
            }

            var firstDramaMessage = vm.DailyReward.FirstDrama;
            var lastDramaMessage = vm.DailyReward.LastDrama;

            // This acts as a null check. Without a first message, the text and the face stay
            // unchanged until the first drama in the sequence.
            if (firstDramaMessage is DramaMessage)
            {
                SetActorFace(firstDramaMessage.FacialType);
                // Message templates take {0} today's reward name, {1} the next day's and {2} the
                // last day's.
                _messageText.text = string.Format(firstDramaMessage.Message,
                    vm.DailyRewardName,
                    vm.NextDayRewardName,
                    vm.LastDayRewardName);
            }

            // The fade to full opacity over 0.2 s is not awaited, so it runs alongside the slide
            // awaited on the next line.
            _actorGroup.FadeAsync(1f, 0.2f).FireAndForget();
            // Slides the character group to the fixed anchored position (-210, 253) in 0.2 s.
            yield return _actorGroup.GetComponent<RectTransform>().TweenAnchoredPositionAsync(0.2f, new Vector2(x: -210, y: 253));

            if (this == null || ct.IsCancellationRequested)
            {
                yield break;
            }

            // Turns on the particle effect, then pauses 0.05 s before the first message.
            _dialogParticle.gameObject.SetActive(true);
            yield return TaskHelper.Delay(0.05f, this, ct);

            if (this == null || ct.IsCancellationRequested)
            {
                yield break;
            }

            // Today's messages run before tomorrow's, and each message waits for its own click.
            yield return ShowTodayMessageIterator(vm.DailyReward.TodayMessages, firstDramaMessage, lastDramaMessage, ct);

            if (this == null || ct.IsCancellationRequested)
            {
                yield break;
            }

            // 翌日報酬受取処理
            yield return ShowTomorrowMessageIterator(vm.NextDayReward, vm.DailyReward.TomorrowMessages, lastDramaMessage, ct);

            if (this == null || ct.IsCancellationRequested)
            {
                yield break;
            }

            // Reached only when both sequences finish without cancellation or destruction.
            Close();
        }

        /// <summary>
        /// 本日分の報酬受取処理
        /// </summary>
        private IEnumerator ShowTodayMessageIterator(DramaMessage[] todayMessages, DramaMessage firstDramaMessage, DramaMessage lastDramaMessage, System.Threading.CancellationToken ct)
        {
            // With no messages for today, the button is enabled and nothing is awaited, so control
            // passes straight to tomorrow's sequence.
            if (todayMessages is null)
            {
                _dialogButton.Interactable = true;
                yield break;
            }

            // BackEase with amplitude 0.4 in EaseOut makes the message box overshoot slightly as
            // it pops in.
            var messageEasing = new BackEase()
            {
                Amplitude = 0.4f,
                Mode = EasingMode.EaseOut,
            };

            // The scale tween is started but not awaited, so the first message shows while the box
            // is still growing.
            var scaleTransform = _messageGroup.transform.TweenScaleAsync(Vector3.one, 0.26f, messageEasing);
            _dialogButton.Interactable = true;

            // The label reads "Next" when the first and last drama messages compare unequal and
            // "Close" otherwise. ShowDramasIterator switches it to "Close" once the last message
            // is reached.
            _dialogButton.Label =
                firstDramaMessage != lastDramaMessage
                ? ScriptLocalization.TermDefinition_LoginBonusDailyDialog.Next
                : ScriptLocalization.TermDefinition_Common.Close;
            yield return ShowDramasIterator(todayMessages, lastDramaMessage, ct);
            if (ct.IsCancellationRequested)
            {
                yield break;
            }
        }

        /// <summary>
        /// 翌日分の報酬受取処理
        /// </summary>
        private IEnumerator ShowTomorrowMessageIterator(RewardPlan nextDayReward, DramaMessage[] tomorrowMessages, DramaMessage lastDramaMessage, System.Threading.CancellationToken ct)
        {
            // With no messages for tomorrow, the tomorrow panel never appears and the dialog
            // closes next.
            if (tomorrowMessages is null)
            {
                yield break;
            }
            // 次回受け取る報酬を表示
            var tomorrowRewardContent = _rewardThumbnailContents[1];
            // nextDayReward is null when today is the last entry of the model's Rewards.
            tomorrowRewardContent.DataContext = nextDayReward;
            var canvas = tomorrowRewardContent.GetComponent<CanvasGroup>();

            // The 0.4 s fade is not awaited and runs in parallel with the 0.4 s scale tween
            // awaited below.
            canvas.FadeAsync(1f, 0.4f).FireAndForget();

            var rewardEasing = new CubicEase()
            {
                Mode = EasingMode.EaseOut,
            };
            // The VIP point group is hidden while tomorrow's reward is shown.
            _vipPointGroup.SetActive(false);

            yield return canvas.transform.TweenScaleAsync(Vector3.one, 0.4f, rewardEasing);
            if (ct.IsCancellationRequested)
            {
                yield break;
            }
            yield return ShowDramasIterator(tomorrowMessages, lastDramaMessage, ct);
            if (ct.IsCancellationRequested)
            {
                yield break;
            }

        }

        /// <summary>
        /// ドラマ表示処理
        /// </summary>
        private IEnumerator ShowDramasIterator(DramaMessage[] messages, DramaMessage lastDramaMessage, System.Threading.CancellationToken ct)
        {
            foreach (var x in messages)
            {
                // When the message equal to lastDramaMessage comes up, the label becomes "Close"
                // and external closing is allowed before that message is shown. If no message
                // matches, the label stays as it was.
                if (x == lastDramaMessage)
                {
                    _dialogButton.Label = ScriptLocalization.TermDefinition_Common.Close;
                    CanCloseExternally = true;
                }

                // Waits for one click per message; cancellation skips the remaining messages.
                yield return ShowDramaIterator(ct, x);
                if (ct.IsCancellationRequested)
                {
                    yield break;
                }
            }
        }

        private IEnumerator ShowDramaIterator(System.Threading.CancellationToken ct, DramaMessage drama)
        {
            // The text is formatted from the current DataContext rather than from the view model
            // passed to AwaitClickIterator, so a null context ends the step.
            if (this == null || ct.IsCancellationRequested || ViewModel is null)
            {
                yield break;
            }

            // Uses the same placeholder order as the first message: today's, next day's and last
            // day's reward names.
            _messageText.text = string.Format(drama.Message,
                        ViewModel.DailyRewardName,
                        ViewModel.NextDayRewardName,
                        ViewModel.LastDayRewardName);

            // A voice plays only when the message names one.
            if (!string.IsNullOrEmpty(drama.VoiceName))
            {
                this.PlayVoice(drama.VoiceName);
            }

            SetActorFace(drama.FacialType);

            // Waits for the first Click of the button or for cancellation.
            yield return _dialogButton.Click.ToFirstTask(ct, false);
        }

        /// <summary>
        /// 表情を設定する
        /// </summary>
        private void SetActorFace(FacialType? type)
        {
            // Applies the facial type to the actor stored when the prefab finished loading.
            type.SetFacialType(_actorObject);
        }

    }
}
