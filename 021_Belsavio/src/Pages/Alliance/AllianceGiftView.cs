/*
 * Drives the alliance gift page. Binding an AllianceGiftPageModel picks a list view, opens the
 * model's channel, and sends each progress message from it (ready, listed, opened, cleared, all
 * opened, error) to a coroutine here. On each Ready message the view enables the footer buttons
 * and waits for either a receive-button press or an all-receive click, then writes the winner back
 * as the message's response. Before all-receive wins, the view may walk the player through dialogs
 * until the VIP rank and active-VIP requirements are met. The view model's count, VIP rank and VIP
 * state are shown in labels, an icon, a lock group and button colors.
 */
using System;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using I2.Loc;
using WelneLio;
using Belsavio.Controls;
using WelneLio.Common;
using Belsavio.Dialog;
using WelneLio.Timeline;
using WelneLio.UI.Controls;
using Belsavio.DataModels;
using Belsavio.Pages.Alliance.Progress;
using TaskNavigation;
using TaskNavigation.Navigatables.Dialogs;
using TaskInteraction;
using UnityEngine;
using UnityEngine.UI;
using Belsavio.ResourceModel;
using WelneLio.Audio;

namespace Belsavio.Pages.Alliance
{
    [DataContextType(typeof(AllianceGiftPageModel))]
    public partial class AllianceGiftView : CommonView, IDataContextType, ICommonSuppressibleDialogUser, IAssetConsumer, IAudioConsumer, IConsumableDialogUser, IGoldConsumptionDialogUser
    {
        [SerializeField]
        private Text _titleText = default;
        [SerializeField]
        private Text _countLabelText = default;
        [SerializeField]
        private Text _countValeText = default;
        [SerializeField]
        private LoyaltyPointView _loyaltyPointView = default;
        [SerializeField]
        private Text _contentListText = default;
        [SerializeField]
        private ListView _largeContentListView = default;
        [SerializeField]
        private ListView _smallcontentListView = default;
        [SerializeField]
        private Image _vipIconImage = default;
        [SerializeField]
        private GameObject _vipLockGroup = default;
        [SerializeField]
        private Text _vipRequiredRankText = default;
        [SerializeField]
        private CommonButton _returnButton = default;
        [SerializeField]
        private List<CommonButton> _footerButtons = default;

        private float _repeatMillisecondsDelay = 1000f;
        private float _delayRatio = 1.1f;
        private bool _isAutomatedReceive;
        /// <summary>
        /// Holds the receive button's current pressed state, pushed on every press and release
        /// event; it starts false.
        /// </summary>
        private BehaviorSubject<bool> _receiving = new BehaviorSubject<bool>(false);
        /// <summary>
        /// Set on each binding to either the small or the large list view; every later list
        /// operation goes through it.
        /// </summary>
        private ListView _contentListView;

        Type IDataContextType.DataContextType => typeof(AllianceGiftPageModel);

        public new AllianceGiftPageModel ViewModel => (AllianceGiftPageModel)DataContext;

        private void OnStart()
        {
             // Rebinds on every data context change; a cleared (null) context is ignored, so the
             // old display stays.
             DataContextChanged.Subscribe(dc =>
             {
                 if (ViewModel == null)
                     return;

                 SetBindingThis(ViewModel);
                 SetGiftCount(ViewModel?.GiftCount ?? 0);
                 SetVipRank(ViewModel?.VipRank ?? 0);
                 SetVipState(ViewModel?.VipState ?? new AllianceGiftPageModel.VipStateFlags());
             });

            SourcePropertyChangedEvent
                .Subscribe(value =>
                {
                    // Only the count and VIP values are refreshed live; the other names are
                    // matched but ignored, so the list view choice, the loyalty points and the
                    // required rank text keep the values set during binding.
                    switch (value.EventArgs.PropertyName)
                    {
                        case "GiftCount":
                            SetGiftCount(ViewModel?.GiftCount ?? 0);
                            break;
                        case "LoyaltyPoint":
                            break;
                        case "VipRank":
                            SetVipRank(ViewModel?.VipRank ?? 0);
                            break;
                        case "VipState":
                            SetVipState(ViewModel?.VipState ?? new AllianceGiftPageModel.VipStateFlags());
                            break;
                        case nameof(ViewModel.IsAllianceGiftQuantityHigh):
                            break;
                        case nameof(ViewModel.RequiredRankForOpenAllAllianceGifts):
                            break;
                    }
               });

            // Covers a view model that is already present when OnStart runs.
            if (ViewModel != null)
            {
                SetBindingThis(ViewModel);
                SetGiftCount(ViewModel?.GiftCount ?? 0);
                SetVipRank(ViewModel?.VipRank ?? 0);
                SetVipState(ViewModel?.VipState ?? new AllianceGiftPageModel.VipStateFlags());
            }
        }

        /// <summary>
        /// Indexes 0 and 1 of the serialized footer list, so the list must hold at least two
        /// buttons.
        /// </summary>
        private CommonButton ReceiveButton => _footerButtons[0];
        private CommonButton AllReceiveButton => _footerButtons[1];
        /// <summary>
        /// Passes only true values, so a wait on it completes when the receive button goes down,
        /// not when it is released.
        /// </summary>
        private IObservable<bool> Receiving => _receiving.Where(x => x);

        protected override void StartInternal()
        {
            OnStart();

            _titleText.text = ScriptLocalization.TermDefinition.AllianceGift;
            _countLabelText.text = ScriptLocalization.TermDefinition.NumberOfGifts;
            _returnButton.Label = ScriptLocalization.TermDefinition_Common.Back;
            AllReceiveButton.Label = ScriptLocalization.TermDefinition_AllianceGiftView.AllOpen;

            // The Ok sound is played from OnReady once a choice is made, not by the button itself.
            ReceiveButton.Sound = SoundEffectNames.Nil; // Playing sound manually.

            // Both footer buttons stay hidden until the first Ready message shows them through
            // SetReceiveButton.
            ReceiveButton.gameObject.SetActive(false);
            AllReceiveButton.gameObject.SetActive(false);

            ReceiveButton.Name = "ReceiveButton";
        }

        private void SetGiftCount(int value)
        {
            _countValeText.text = value.ToSeparateString();
        }

        private void SetBindingThis(AllianceGiftPageModel value)
        {
            // A high gift quantity selects the small list view; otherwise the large one is used.
            _contentListView = value.IsAllianceGiftQuantityHigh ? _smallcontentListView : _largeContentListView;
            var channel = value.CreateChannel();

            var listener = new Listener<IAllianceGiftAcquisitionProgress>();
            listener.SetAsyncHandler<Ready>(arg => TaskHelper.StartTask(this, OnReady(arg)));
            listener.SetAsyncHandler<AllianceGiftsListed>(arg => TaskHelper.StartTask(this, OnGiftsListed(arg)));
            // The quantity flag is captured at bind time and passed to each opened-gifts handler.
            listener.SetAsyncHandler<AllianceGiftsOpened>(arg => TaskHelper.StartTask(this, OnGiftsOpened(arg, value.IsAllianceGiftQuantityHigh)));
            listener.SetAsyncHandler<GiftsCleared>(arg => TaskHelper.StartTask(this, OnGiftsCleared(arg)));
            listener.SetAsyncHandler<AllianceGiftsAllOpened>(arg => TaskHelper.StartTask(this, OnAllianceGiftsAllOpened(arg)));
            listener.SetAsyncHandler<ErrorRaised>(arg => TaskHelper.StartTask(this, OnErrorRaised(arg)));
            channel.AddManualListener(listener);

            // The channel runs under the navigation token without being awaited; its messages
            // arrive through the listener above.
            channel.ExecuteAsync(this.GetNavigationToken()).FireAndForget();
            _loyaltyPointView.DataContext = new LoyaltyPointViewModel(value.LoyaltyPoint);
            _vipRequiredRankText.text = value.RequiredRankForOpenAllAllianceGifts.ToString();

            // Each press or release of the receive button feeds its IsPressed value into
            // _receiving; the subscription is disposed with the data context.
            DataContextDisposables.Add(ReceiveButton.Press.Subscribe(x =>
            {
                _receiving.OnNext(x.EventArgs.IsPressed);
            }));

        }

        /// <summary>
        /// Handles one Ready step. A first step that is already completed shows the no-gift text,
        /// and the buttons are enabled only while the step is not completed. When not completed, it
        /// waits for whichever button wins and stores ReadyResult.Receive or ReadyResult.ReceiveAll
        /// in arg.Response. In both cases it then plays the Ok sound.
        /// </summary>
        private IEnumerator OnReady(Ready arg)
        {
            var isCompleted = arg.IsCompleted;

            if (arg.IsFirst)
            {
                if (isCompleted)
                    _contentListText.text = ScriptLocalization.TermDefinition.NoGift;
            }

            SetReceiveButton(arg.GiftCount, !isCompleted);

            if (!isCompleted)
            {
                var cts = this.GetNavigationToken().ToCancellationTokenSourceOneWay();
                // WhenAny finishes with the first of the two waits; below, the first Result is
                // that finished task and the second is the chosen ReadyResult.
                var buttonTask = Task.WhenAny(AwaitReceivingButtonAsync(cts.Token), AwaitReceivingAllButtonAsync(arg, cts.Token));
                yield return buttonTask;

                // Cancelling stops the wait that lost, so it no longer listens for its button.
                cts.Cancel();
                arg.Response = buttonTask.Result.Result;
            }

            this.Play(SoundEffectNames.Ok).FireAndForget();
        }

        private Task<ReadyResult> AwaitReceivingButtonAsync(CancellationToken ct)
        {
            return Receiving.ToFirstTask(ct).OnSuccess(() => ReadyResult.Receive);
        }

        /// <summary>
        /// Runs the iterator below as a task and turns its completion into ReadyResult.ReceiveAll.
        /// </summary>
        private Task<ReadyResult> AwaitReceivingAllButtonAsync(Ready arg, CancellationToken ct)
        {
            return TaskHelper.StartCoroutine(AwaitReceivingAllButtonIterator(arg, ct), ct)
                .OnSuccess(() => ReadyResult.ReceiveAll);
        }

        /// <summary>
        /// Loops on all-receive clicks until one passes both VIP checks. If a click finds the rank
        /// too low, a warning shows the required rank. Declining, or a rank still too low after the
        /// VIP point dialog, goes back to waiting for the next click. The active-VIP check works
        /// the same way with the VIP activation boost dialog, and only the final break leaves with
        /// both requirements met.
        /// </summary>
        private IEnumerator AwaitReceivingAllButtonIterator(Ready arg, CancellationToken ct)
        {
            while (!ct.IsCancellationRequested)
            {
                yield return AllReceiveButton.Click.ToFirstTask(ct);
                ct.ThrowIfCancellationRequested();
                var state = arg.VipState;

                if (state.LacksVipRankForAllReceive)
                {
                    var tryUse = this.GetDialogGroup().ShowWarningMessageAsync(string.Format(ScriptLocalization.TermDefinition_AllianceGiftView.UseVipPointItemBecauseLockedBeOpenAllGiftFormat, arg.RequiredRankForOpenAllAllianceGifts) , ct);
                    yield return tryUse;

                    if (ct.IsCancellationRequested || !tryUse.Result)
                        continue;

                    var showDialog = this.GetConsumableDialogManager().ShowVipPointAsync(ct);

                    yield return showDialog;

                    if (ct.IsCancellationRequested)
                        continue;

                    // Read again after the dialog closes, so the check below sees the current
                    // state rather than the one from before the dialog.
                    state = arg.VipState;

                    if (state.LacksVipRankForAllReceive)
                        continue;
                }

                if (!state.HasActivatingVip)
                {
                    var tryUse = this.GetDialogGroup().ShowWarningMessageAsync(ScriptLocalization.TermDefinition_AllianceGiftView.UseVipActivateItemBecauseLockedBeOpenAllGift, ct);
                    yield return tryUse;

                    if (ct.IsCancellationRequested || !tryUse.Result)
                        continue;

                    var showDialog = this.GetConsumableDialogManager().ShowBoostAsync(ParameterCode.ActivateVip, ct);

                    yield return showDialog;

                    if (ct.IsCancellationRequested)
                        continue;

                    // Read again after the boost dialog closes, for the same reason as the rank
                    // check above.
                    state = arg.VipState;

                    if (!state.HasActivatingVip)
                        continue;
                }

                break;
            }
        }

        /// <summary>
        /// Shows the listed gifts, then waits for their animation: 1000 ms at speed 1, or
        /// (int)(1000 / 1.5) = 666 ms when _isAutomatedReceive is set.
        /// </summary>
        private IEnumerator OnGiftsListed(AllianceGiftsListed listed)
        {
            var animationSpeed = _isAutomatedReceive ? 1.5f : 1f;
            _contentListView.DataContext = listed.AllianceGifts.Select(x => new AllianceGiftContentModel(x, animationSpeed)).ToArray();
            yield return Task.Delay((int)(1000f / animationSpeed), this.GetNavigationToken());
        }

        /// <summary>
        /// Animates the loyalty point display from loyaltyPoint.Top to loyaltyPoint.Bottom over
        /// duration milliseconds, pushing a new view model on each step.
        /// </summary>
        private Task ToCountUpLoyaltyPointAsync(Fraction<long> loyaltyPoint, int duration, CancellationToken ct)
        {
            var anim = new LongIntegerAnimation()
            {
                Duration = new Duration(duration),
                From = loyaltyPoint.Top,
                To = loyaltyPoint.Bottom
            };

            // If the token is cancelled, the display jumps to the final value instead of staying
            // part way.
            ct.Register(() =>
            {
                // Unity's overloaded null check also catches a view that has been destroyed.
                if (_loyaltyPointView != null)
                    _loyaltyPointView.DataContext = new LoyaltyPointViewModel(loyaltyPoint.Bottom);
            });

            return anim.StartAsync(() =>
            {
                if (_loyaltyPointView != null)
                    _loyaltyPointView.DataContext = new LoyaltyPointViewModel(anim.Value);

            },  ct);
        }

        /// <summary>
        /// Each listed card whose gift came back opened shows it; the others show as expired. The
        /// loyalty points then count up from before to after, faster while the receive button is held.
        /// </summary>
        private IEnumerator OnGiftsOpened(AllianceGiftsOpened arg, bool isAllianceGiftQuantityHigh)
        {
            var animationSpeed = _isAutomatedReceive ? 1.5f : 1f;
            var collection = _contentListView.ItemsSource as IEnumerable<AllianceGiftContentModel>;
            // A list source that is not a sequence of AllianceGiftContentModel is treated as
            // empty.
            foreach (var content in collection ?? Enumerable.Empty<AllianceGiftContentModel>())
            {
                // Cards are matched to opened gifts by Id; a card with no gift, or with no match,
                // gets the argument-less Receive.
                var opened = content.AllianceGift == null ? null : arg.AllianceGifts.FirstOrDefault(x => x.Id == content.AllianceGift.Id);
                if (opened != null)
                    content.Receive(opened);
                else
                    content.Receive();
            }

            yield return ToCountUpLoyaltyPointAsync(arg.LoyaltyPoint, (int)(1000f / animationSpeed), this.GetNavigationToken());
        }

        /// <summary>
        /// Counts the loyalty points up, then shows what opening every gift gave.
        /// </summary>
        private IEnumerator OnAllianceGiftsAllOpened(AllianceGiftsAllOpened arg)
        {
            // Here the count-up runs for a fixed 1000 ms, and the result dialog opens only after
            // it finishes.
            yield return ToCountUpLoyaltyPointAsync(arg.LoyaltyPoint, 1000, this.GetNavigationToken());

            // The result dialog is built from arg.Response by the factory held in the data bag.
            var dialogModel = this.GetDataBagValue<DialogModelFactory>().CreateAllianceGiftAllOpenResult(arg.Response);
            yield return this.GetDialogGroup().ShowModalDialogAsync(dialogModel, this.GetNavigationToken());
        }

        /// <summary>
        /// Waits for every card's clear animation, then empties the list.
        /// </summary>
        private IEnumerator OnGiftsCleared(GiftsCleared arg)
        {
            var collection = _contentListView.ItemsSource as IEnumerable<AllianceGiftContentModel>;

            yield return Task.WhenAll(
                collection.Select(x => x.ClearAsync()));

            // Unity's overloaded equality makes this true once the view has been destroyed during
            // the wait, which ends the coroutine before the list is touched.
            if (this == null)
               yield break;
            
            _contentListView.DataContext = null;
        }

        private void CheckHold()
        {
            _isAutomatedReceive = _receiving.Value;
            Screen.sleepTimeout = _isAutomatedReceive ? SleepTimeout.NeverSleep : SleepTimeout.SystemSetting;
        }

        /// <summary>
        /// Hands the reported exception to the ExceptionHandler from the data bag and waits for it
        /// to finish.
        /// </summary>
        private IEnumerator OnErrorRaised(ErrorRaised arg)
        {
            var handler = this.GetDataBagValue<ExceptionHandler>();
            yield return handler.Handle(arg.Exception);
        }

        /// <summary>
        /// Shows both footer buttons and enables or disables them together. With giftCount 3 the
        /// receive label is the OpenTimesFormat text filled with 3; with 0 or less it is the plain
        /// Open text.
        /// </summary>
        private void SetReceiveButton(int giftCount, bool isEnable)
        {
            ReceiveButton.gameObject.SetActive(true);
            AllReceiveButton.gameObject.SetActive(true);
            var receiveLabel = giftCount > 0
                ? string.Format(ScriptLocalization.TermDefinition_Common.OpenTimesFormat, giftCount)
                : ScriptLocalization.TermDefinition_AllianceGiftView.Open;

            ReceiveButton.Label = receiveLabel;

            ReceiveButton.Interactable = isEnable;
            AllReceiveButton.Interactable = isEnable;
        }

        /// <summary>
        /// Completes on the first click of the return button; the Cancel sound is set just before
        /// the wait starts.
        /// </summary>
        public Task AwaitReturn(CancellationToken ct)
        {
            _returnButton.Sound = SoundEffectNames.Cancel;
            return _returnButton.Click.ToFirstTask(ct);
        }

        protected override void OnDestroyInternal()
        {
            base.OnDestroyInternal();
            // The view can set the screen to never sleep, so the system setting is restored when
            // it is destroyed.
            Screen.sleepTimeout = SleepTimeout.SystemSetting;
        }

        private void SetVipRank(int value)
        {
            // The icon load is not awaited; it is cancelled through CancelOnUnsubscribed.
            _vipIconImage.SetVipSmallIconAsync(this.GetAssetManager(), value, CancelOnUnsubscribed).FireAndForget();
        }

        /// <summary>
        /// The lock group shows when the rank is too low. The all-receive button is grayed out when
        /// the rank is too low or no VIP is active, and gets default colors only when both checks
        /// pass. Only the colors change, so clicks still reach the VIP prompts.
        /// </summary>
        private void SetVipState(AllianceGiftPageModel.VipStateFlags value)
        {
            _vipLockGroup.SetActive(value.LacksVipRankForAllReceive);

            if (value.LacksVipRankForAllReceive)
            {
                AllReceiveButton.UIButton.colors = AdvancedButton.GrayoutColors;
            }
            else
            {
                AllReceiveButton.UIButton.colors = value.HasActivatingVip ? AdvancedButton.DefaultColors : AdvancedButton.GrayoutColors;
            }
        }
    }
}
