/*
 * Displays one large gold-charge offer and raises the shared click stream when its purchase or
 * ticket button is pressed; the offer is shown as a banner image, gold amount, price, description,
 * an optional remaining-time label and a reward list. StartInternal calls OnStart first, which
 * subscribes to data-context and source-property changes and then pushes the current model's
 * values into the controls once. A model set before start and one set later therefore both reach
 * the UI. SetImageId owns _imageCts and cancels the previous banner load before starting the next.
 * A cancel registered in DataContextDisposables, plus HideImage, stop a pending load when the
 * context is replaced or cleared. The reward-list button opens a reward dialog through a
 * coroutine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reactive.Disposables;
using System.Threading;
using GeneratedCommon.Tasks;
using I2.Loc;
using WelneLio;
using WelneLio.UI.Controls;
using UnityEngine;
using UnityEngine.UI;
using Belsavio.DataModels;
using Belsavio.Dialog;
using Belsavio.ResourceModel;

namespace Belsavio.Pages.ChargeCoinShop
{
    /// <summary>
    /// ゴールドチャージ（大）のコンテンツです。
    /// </summary>
    [DataContextType(typeof(ChargeCoinShopLargeContentModel))]
    public class ChargeCoinShopLargeContent : CommonView, IComposite, IDataContextType, IAssetConsumer, IDialogUser
    {

        /// <summary>
        /// Loading indicator over the banner: HideImage shows it, and the completion callback of a
        /// banner load started by SetImageId hides it again.
        /// </summary>
        [SerializeField] private Animator _loadingAnimator = null;

        [SerializeField] private RawImage _bannerImage = null;

        /// <summary>
        /// Container that SetRemainderTime shows only when a remaining time exists; _timeText is
        /// written only in that case.
        /// </summary>
        [SerializeField] private GameObject _timeGroup = null;

        [SerializeField] private Text _timeText = null;

        [SerializeField] private Text _goldText = null;

        [SerializeField] private Text _descriptionText = null;

        /// <summary>
        /// The scroll rect is enabled only while ShowAllRewards is true, and the list view takes
        /// the reward array itself as its data context.
        /// </summary>
        [SerializeField] private ScrollRect _rewardScrollRect = null;
        [SerializeField] private ListView _rewardListView = null;
        [SerializeField] private CommonButton _rewardListButton = null;

        /// <summary>
        /// Of the two buttons below, SetBindingThis shows exactly one, chosen by Group.CanExchange;
        /// both emit the same click.
        /// </summary>
        [SerializeField] private Text _priceText = null;
        [SerializeField] private CommonButton _purchaseButton = null;
        [SerializeField] private CommonButton _ticketButton = null;

        /// <summary>
        /// 画像の読み込みに使用するキャンセルトークンソースです。
        /// </summary>
        private CancellationTokenSource _imageCts = null;



        /// <summary>
        /// モデルの型情報を取得します。
        /// </summary>
        Type IDataContextType.DataContextType { get { return typeof(ChargeCoinShopLargeContentModel); } }

        /// <summary>
        /// Casts DataContext, so it is null while there is no context and a context of another type
        /// throws InvalidCastException here.
        /// </summary>
        public ChargeCoinShopLargeContentModel ViewModel
        {
            get { return (ChargeCoinShopLargeContentModel)DataContext; }
        }


        private void OnStart()
        {
            // A null context makes the handler return without touching controls; clearing the
            // banner for that case is done by OnDataContextChanged through HideImage.
            // SetBindingThis runs before the value setters, so the cancel disposable is registered
            // and the button chosen before the banner load starts.
            DataContextChanged
                .Subscribe(dc =>
                {
                    if (this.ViewModel == null) return;

                    this.SetBindingThis(
                            this.ViewModel != null
                            ? this.ViewModel
                            : null
                    );

                    this.SetRewards(
                            this.ViewModel != null
                            ? this.ViewModel.Rewards
                            : null
                    );

                    this.SetShowAllRewards(
                            this.ViewModel != null
                            ? this.ViewModel.ShowAllRewards
                            : false
                    );

                    this.SetImageId(
                            this.ViewModel != null
                            ? this.ViewModel.ImageId
                            : 0
                    );

                    this.SetFormattedPrice(
                            this.ViewModel != null
                            ? this.ViewModel.FormattedPrice
                            : null
                    );

                    this.SetGold(
                            this.ViewModel != null
                            ? this.ViewModel.Gold
                            : 0
                    );

                    this.SetDescription(
                            this.ViewModel != null
                            ? this.ViewModel.Description
                            : null
                    );

                    this.SetRemainderTime(
                            this.ViewModel != null
                            ? this.ViewModel.RemainderTime
                            : default(TimeSpan?)
                    );
                });

            // Reacts to single model property changes by name. Only Rewards, ShowAllRewards,
            // ImageId, FormattedPrice, Gold, Description and RemainderTime update controls. Every
            // other listed name, and any unlisted one, has no effect here. A Group change does not
            // rerun SetBindingThis, so button visibility follows the Group present when the
            // context was set.
            SourcePropertyChangedEvent
                .Subscribe(value =>
                {
                    switch (value.EventArgs.PropertyName)
                    {
                        case nameof(ChargeCoinShopLargeContentModel.Rewards):
                            this.SetRewards(
                                    this.ViewModel != null
                                    ? this.ViewModel.Rewards
                                    : null);
                            break;

                        case nameof(ChargeCoinShopLargeContentModel.ShowAllRewards):
                            this.SetShowAllRewards(
                                    this.ViewModel != null
                                    ? this.ViewModel.ShowAllRewards
                                    : false
                            );
                            break;

                        case nameof(ChargeCoinShopLargeContentModel.Item):
                            break;
                        case nameof(ChargeCoinShopLargeContentModel.Items):
                            break;
                        case nameof(ChargeCoinShopLargeContentModel.Group):
                            break;

                        case nameof(ChargeCoinShopLargeContentModel.GroupId):
                            break;

                        // Each new ImageId cancels the in-flight load, so after several quick
                        // changes only the last load's token is left uncancelled.
                        case nameof(ChargeCoinShopLargeContentModel.ImageId):
                            this.SetImageId(
                                    this.ViewModel != null
                                    ? this.ViewModel.ImageId
                                    : 0);
                            break;

                        case nameof(ChargeCoinShopLargeContentModel.FormattedPrice):
                            this.SetFormattedPrice(
                                    this.ViewModel != null
                                    ? this.ViewModel.FormattedPrice
                                    : null);
                            break;

                        case nameof(ChargeCoinShopLargeContentModel.Gold):
                            this.SetGold(
                                    this.ViewModel != null
                                    ? this.ViewModel.Gold
                                    : 0);
                            break;

                        case nameof(ChargeCoinShopLargeContentModel.Description):
                            this.SetDescription(
                                    this.ViewModel != null
                                    ? this.ViewModel.Description
                                    : null);
                            break;

                        case nameof(ChargeCoinShopLargeContentModel.RemainderTime):
                            this.SetRemainderTime(
                                    this.ViewModel != null
                                    ? this.ViewModel.RemainderTime
                                    : default(TimeSpan?)
                            );
                            break;

                        case nameof(ChargeCoinShopLargeContentModel.DebugMessage):
                            break;

                        case nameof(ChargeCoinShopLargeContentModel.IsBirthDateUnregistered):
                            break;

                        case nameof(ChargeCoinShopLargeContentModel.IsAuthenticationRequired):
                            break;

                        case nameof(ChargeCoinShopLargeContentModel.RemainingValue):
                            break;

                        case nameof(ChargeCoinShopLargeContentModel.IsExpired):
                            break;

                        case nameof(ChargeCoinShopLargeContentModel.Price):
                            break;
                        default:
                            break;
                    }
                });

            // Applies a model that was already assigned before start, in the same order as the
            // DataContextChanged handler.
            if (this.ViewModel != null)
            {
                this.SetBindingThis(
                        this.ViewModel != null
                        ? this.ViewModel
                        : null
                );

                this.SetRewards(
                        this.ViewModel != null
                        ? this.ViewModel.Rewards
                        : null
                );

                this.SetShowAllRewards(
                        this.ViewModel != null
                        ? this.ViewModel.ShowAllRewards
                        : false
                );

                this.SetImageId(
                        this.ViewModel != null
                        ? this.ViewModel.ImageId
                        : 0
                );

                this.SetFormattedPrice(
                        this.ViewModel != null
                        ? this.ViewModel.FormattedPrice
                        : null
                );

                this.SetGold(
                        this.ViewModel != null
                        ? this.ViewModel.Gold
                        : 0
                );

                this.SetDescription(
                        this.ViewModel != null
                        ? this.ViewModel.Description
                        : null
                );

                this.SetRemainderTime(
                        this.ViewModel != null
                        ? this.ViewModel.RemainderTime
                        : default(TimeSpan?)
                );
            }
        }

        /// <summary>
        /// OnStart runs first so the model subscriptions exist before labels, sounds and button
        /// clicks are wired.
        /// </summary>
        protected override void StartInternal()
        {
            this.OnStart();

            _rewardListButton.Label = ScriptLocalization.TermDefinition.SeeAllReward;
            _purchaseButton.Label = ScriptLocalization.TermDefinition_Common.Buy;
            _ticketButton.Label = ScriptLocalization.TermDefinition_Common.Ticket;

            _purchaseButton.Sound = SoundEffectNames.Ok;
            _ticketButton.Sound = SoundEffectNames.Ok;

            // The coroutine is started and not awaited, so the click handler returns at once while
            // the dialog stays open.
            _rewardListButton.Click
                .Subscribe(_ => TaskHelper.StartCoroutine(ShowRewards(), null).FireAndForget());

            // Purchase and ticket both emit this view itself on _Click, so a listener cannot tell
            // the buttons apart from the event and must read the view's model.
            _purchaseButton.Click
                .Subscribe(_ => _Click.OnNext(this));
            _ticketButton.Click
                .Subscribe(_ => _Click.OnNext(this));
        }

        /// <summary>
        /// value and value.Group are dereferenced, so both must be non-null. The registered closure
        /// reads _imageCts when it is disposed, so it cancels whichever load is current at that
        /// moment, not the one current at registration.
        /// </summary>
        private void SetBindingThis(ChargeCoinShopLargeContentModel value)
        {
            this.DataContextDisposables.Add(
                Disposable.Create(() =>
                {
                    if (_imageCts != null)
                    {
                        _imageCts.Cancel();
                    }
                })
            );

            // For example, CanExchange true hides the purchase button and shows the ticket button;
            // false does the reverse.
            _purchaseButton.gameObject.SetActive(!value.Group.CanExchange);
            _ticketButton.gameObject.SetActive(value.Group.CanExchange);
        }

        /// <summary>
        /// Runs the base handling first; a null context then clears the banner and shows the
        /// loading indicator, while non-null contexts are handled by the DataContextChanged
        /// subscription.
        /// </summary>
        protected override void OnDataContextChanged()
        {
            base.OnDataContextChanged();

            if (this.DataContext == null)
            {
                this.HideImage();
            }
        }

        /// <summary>
        /// Cancels the current load but keeps the _imageCts reference; the next SetImageId replaces
        /// it.
        /// </summary>
        private void HideImage()
        {
            if (_imageCts != null)
            {
                _imageCts.Cancel();
            }
            _bannerImage.SetTexture(null);
            _loadingAnimator.gameObject.SetActive(true);
        }

        /// <summary>
        /// Cancels the previous source before creating a new one, so only the latest load can
        /// finish unhindered. The loading indicator is not shown here, only hidden when the load
        /// task completes; the null check matters because the callback can run after the view's
        /// objects are gone.
        /// </summary>
        private void SetImageId(int value)
        {
            if (_imageCts != null)
            {
                _imageCts.Cancel();
            }
            _imageCts = new CancellationTokenSource();
            _bannerImage.SetBannerTextureAsync(
                        this.GetAssetManager(),
                        value,
                        WWWBannerTextureType.ChargeCoinShop,
                        _imageCts.Token)
                    .Fire(_ =>
                    {
                        if (_loadingAnimator != null)
                        {
                            _loadingAnimator.gameObject.SetActive(false);
                        }
                    });
        }

        private void SetGold(int value)
        {
            // Appends the letter G to the amount as formatted by ToSeparateString.
            _goldText.text = value.ToSeparateString() + "G";
        }

        private void SetFormattedPrice(string value)
        {
            _priceText.text = value;
        }

        private void SetDescription(string value)
        {
            _descriptionText.text = value;
        }

        /// <summary>
        /// A null value hides the group and leaves the last text in _timeText; a value is formatted
        /// with the Format extension into the localized remaining-time format string.
        /// </summary>
        private void SetRemainderTime(TimeSpan? value)
        {
            _timeGroup.SetActive(value.HasValue);

            if (value.HasValue)
            {
                _timeText.text = string.Format(
                    ScriptLocalization.TermDefinition.RemainderWithSpaceFormat,
                    value.Value.Format());
            }
        }

        /// <summary>
        /// A null array is passed through unchanged as the list view's data context.
        /// </summary>
        private void SetRewards(RewardPlan[] value)
        {
            _rewardListView.DataContext = value;
        }

        private void SetShowAllRewards(bool value)
        {
            _rewardScrollRect.enabled = value;
        }

        /// <summary>
        /// Builds the dialog model from the Rewards and IsAuthenticationRequired values read at
        /// click time, so ViewModel must be non-null then, and waits until the dialog task
        /// completes, passing CancelOnUnsubscribed as the cancellation token.
        /// </summary>
        private IEnumerator ShowRewards()
        {
            var rewardDialogModel = new ChargeCoinShopRewardDialogModel(
                    this.ViewModel.Rewards,
                    isAuthenticationRequired: this.ViewModel.IsAuthenticationRequired
                );
            yield return this.GetDialogGroup()
                .ShowAsync(rewardDialogModel, CancelOnUnsubscribed).AsCoroutine()
                ;
        }

    }
}
