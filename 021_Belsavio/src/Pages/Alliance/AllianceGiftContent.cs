/*
 * Shows one alliance gift as an animated card with its name, a downloaded thumbnail, a grade frame
 * and a remaining-time label refreshed every second. After the gift is received, the card shows
 * either an expired state or the main reward plus the quantity of the first sub-reward.
 * AllianceGiftContentModel holds the gift and IsReceived as change-notifying properties. Receive
 * sets both, which reaches SetIsReceived through SourcePropertyChangedEvent. ClearAsync raises the
 * Clear event, which plays FadeOut and waits for that state to exit. Setup runs on each
 * DataContextChanged and once at start when a model already exists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reactive.Linq;
using System.Threading;
using GeneratedCommon.Tasks;
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using UniRx.Triggers;
using Belsavio.Controls;
using Belsavio.DataModels;
using Belsavio.ResourceModel;
using WelneLio;
using WelneLio.ComponentModel;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using SystemAsync;
using Belsavio.Common.Thumbnail;

namespace Belsavio.Pages.Alliance
{
    [DataContextType(typeof(AllianceGiftContentModel))]
    public class AllianceGiftContent : CommonView, IComposite, IDataContextType, IAssetConsumer, IAudioConsumer
    {
        [SerializeField] private Text _nameText;
        [SerializeField] private Image _thumbnailImage;
        [SerializeField] private Image _gradeImage;
        [SerializeField] private ContentControl _rewardContent;
        [SerializeField] private GameObject _expiredGroup;
        [SerializeField] private Text _expiredText;
        [SerializeField] private GameObject _pointGroup;
        [SerializeField] private Text _pointText;
        [SerializeField] private Text _timeText;
        [SerializeField] private Animator _animator;
        /// <summary>
        /// Defaults to 1 and is replaced by the model's AnimationSpeed in SetBindingThis. It is
        /// applied only at fade-in, and SetIsReceived puts the animator back to speed 1.
        /// </summary>
        private float _fadeInAnimationSpeed = 1f;
        /// <summary>
        /// Captured in StartInternal from the label's designed color, so the label can return to it
        /// whenever the gift is not expired.
        /// </summary>
        private Color32 _timeColor;

        System.Type IDataContextType.DataContextType => typeof(AllianceGiftContentModel);

        public AllianceGiftContentModel ViewModel => (AllianceGiftContentModel) this.DataContext;

        private void OnStart()
        {
            this.DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel == null) return;

                SetBindingThis(this.ViewModel);
                SetIsReceived(this.ViewModel?.IsReceived ?? false);
            });
            this.SourcePropertyChangedEvent.Subscribe(value =>
            {
                // Only "IsReceived" triggers work. The other listed names, and any unlisted ones,
                // change nothing on screen.
                switch (value.EventArgs.PropertyName)
                {
                    case "AllianceGift":
                        break;
                    case "IsReceived":
                        SetIsReceived(this.ViewModel?.IsReceived ?? false);
                        break;
                    case "IsExpired":
                        break;
                    case "AnimationSpeed":
                        break;
                    case "Clear":
                        break;
                }
            });
            if (ViewModel != null)
            {
                SetBindingThis(this.ViewModel);
                SetIsReceived(this.ViewModel?.IsReceived ?? false);
            }
        }

        protected override void StartInternal()
        {
            this.OnStart();

            _expiredText.text = ScriptLocalization.TermDefinition.Expired;
            _timeColor = _timeText.color;
        }

        private void SetBindingThis(AllianceGiftContentModel value)
        {
            _timeText.text = string.Empty;
            _fadeInAnimationSpeed = value.AnimationSpeed;
            if (_nameText != null)
            {
                _nameText.text = value.AllianceGift.Name;
            }

            // Clears any reward shown for a previous data context. A reward appears again only
            // once SetIsReceived runs with true.
            _rewardContent.DataContext = null;

            _pointGroup.SetActive(false);

            if (_gradeImage != null)
            {
                // The grade sprite is always requested with grade 1, whatever the gift is.
                _gradeImage.SetThumbnailGradeSpriteAsync(this.GetAssetManager(), 1, CancelOnUnsubscribed);
            }
            // Downloads the thumbnail and then fades the card in. CancelOnUnsubscribed stops it if
            // the data context goes away first.
            WelneLio.TaskHelper.StartCoroutine(OnReadyIterator(value.AllianceGift, CancelOnUnsubscribed), CancelOnUnsubscribed).FireAndForget();

            // Refreshes the remaining-time label once per second for as long as the interval stays
            // registered for this data context.
            AddIntervalUpdateForDataContext(() =>
            {
                UpdateRemainderTime(value);
            }, System.TimeSpan.FromSeconds(1.0));
            // Each Clear invocation starts the fade-out coroutine. The handler is registered in
            // DataContextDisposables, so it is bound to this data context.
            DataContextDisposables.Add(value.Clear.Subscribe((_, __) => WelneLio.TaskHelper.StartCoroutine(OnClearedIterator())));
        }

        private void SetIsReceived(bool value)
        {
            if (ViewModel == null) return;
            // A false value is ignored, so setting IsReceived back to false does not reset the
            // card's visuals.
            if (!value) return;

            _animator.speed = 1f;
            // IsExpired is also true when AllianceGift is null, so the parameterless Receive()
            // ends in the expired animation.
            if (ViewModel.IsExpired)
            {
                _expiredGroup.SetActive(true);
                _animator.SetTrigger("ExpiredReward");
            }
            else
            {
                _expiredGroup.SetActive(false);
                var viewModel = ViewModel.AllianceGift;
                _rewardContent.DataContext = viewModel.MainReward;
                _animator.SetTrigger("Reward");

                // Only the first sub-reward is shown, as points formatted with FormatSummary(2).
                // If there are no sub-rewards, the point group stays hidden.
                var reward = viewModel.SubRewards.FirstOrDefault();

                if(reward != null)
                {
                    _pointGroup.SetActive(true);
                    _pointText.text = reward.Quantity.FormatSummary(2);
                }
            }
        }

        private void UpdateRemainderTime(AllianceGiftContentModel data)
        {
            if (ViewModel == null) return;

            var gift = data.AllianceGift;
            // The label turns red once the gift is expired and otherwise uses the color captured
            // at start.
            _timeText.color = data.IsExpired ? ColorConstants.Red : _timeColor;
            _timeText.text = data.IsExpired ? ScriptLocalization.TermDefinition.Expired : gift.RemainderTime.Format();
        }

        private IEnumerator OnReadyIterator(AllianceGift gift, CancellationToken ct)
        {
            // 画像のダウンロード
            yield return _thumbnailImage.SetTreasureBoxThumbnailAsync(this.GetAssetManager(), gift.ImageId, ct);
            // After the download yields, this Unity null check stops the coroutine if the
            // component was destroyed in the meantime.
            if (this == null) yield break;

            // 少し遅らせて登場させる(ランダム + 前のアニメーションが走るのに待つ)
            yield return TaskHelper.Delay(UnityEngine.Random.Range(0.0F, 0.3F), this);
            if (_animator != null)
            {
                _animator.speed = _fadeInAnimationSpeed;
                _animator.SetTrigger("FadeIn");
            }
        }

        private IEnumerator OnClearedIterator()
        {
            // The animator controller must carry an ObservableStateMachineTrigger behaviour. The
            // coroutine ends when a state named FadeOut exits, or when the component is destroyed.
            var trigger = _animator.GetBehaviour<ObservableStateMachineTrigger>();
            _animator.SetTrigger("FadeOut");
            yield return trigger.OnStateExitAsObservable()
                .Where(x => x.StateInfo.IsName("FadeOut"))
                .ToFirstTask(this.CancelOnDestroy);
        }
    }

    public class AllianceGiftContentModel : DisposeOnDetachingBindableBase
    {
        struct NotifyRecord
        {
            public AllianceGift AllianceGift;
            public bool IsReceived;
        }
        /// <summary>
        /// The notifying values live in one struct so that SetProperty can update each field by
        /// reference.
        /// </summary>
        private NotifyRecord _value;
        private AsyncHandlerList<Null> _clear = new AsyncHandlerList<Null>();
        /// <summary>
        /// The event argument objects are cached statically so they are not allocated on every
        /// change notification.
        /// </summary>
        private static readonly PropertyChangedEventArgs __AllianceGiftProperty = new PropertyChangedEventArgs("AllianceGift");
        private static readonly PropertyChangedEventArgs __IsReceivedProperty = new PropertyChangedEventArgs("IsReceived");

        public AllianceGift AllianceGift { get { return _value.AllianceGift; } set { SetProperty(ref _value.AllianceGift, value, __AllianceGiftProperty); } }
        public bool IsReceived { get { return _value.IsReceived; } set { SetProperty(ref _value.IsReceived, value, __IsReceivedProperty); } }

        /// <summary>
        /// A null gift counts as expired.
        /// </summary>
        public bool IsExpired => AllianceGift == null || AllianceGift.IsExpired;
        public float AnimationSpeed { get; private set; }
        public IAsyncEvent<Null> Clear => _clear;

        public AllianceGiftContentModel(AllianceGift unreceivedGift, float animationSpeed)
        {
            AllianceGift = unreceivedGift;
            AnimationSpeed = animationSpeed;
        }

        /// <summary>
        /// Replaces the gift with its received version before raising IsReceived. The gift is
        /// already updated when SetIsReceived reads it.
        /// </summary>
        public void Receive(AllianceGift receivedGift)
        {
            AllianceGift = receivedGift;
            IsReceived = true;
        }

        public void Receive()
        {
            // Setting the gift to null makes IsExpired true, so the card shows the expired result.
            AllianceGift = null;
            IsReceived = true;
        }

        public System.Threading.Tasks.Task ClearAsync()
        {
            // The returned task lets callers wait on the Clear handlers, although each handler
            // here only starts a coroutine.
            return _clear.InvokeAsync(this, null);
        }
    }
}
