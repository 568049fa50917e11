/*
 * Three Unity page views, for a portable account, support inquiries and asset preloading, fill
 * their localized labels on start, bind to a view model received through DataContext, and expose
 * Task-returning Await methods that a navigation flow can wait on. Each page's OnStart subscribes
 * to DataContextChanged and also applies any view model already present, so binding happens
 * whether the model arrives before or after start. The account page opens modal dialogs and passes
 * their results to asynchronous view model calls. The support page wires buttons to mail
 * composition. The preload page runs an asset preloader, mirrors its progress in a slider, and
 * completes a task once loading ends or nothing needs downloading.
 */
#pragma warning disable 649
namespace Belsavio.Pages.Others
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;
    using GeneratedCommon.Tasks;
    using GeneratedCommon.Api;
    using WelneLio;
    using WelneLio.Loader;
    using WelneLio.UI.Controls;
    using WelneLio.Common;
    using WelneLio.Inventories;
    using Belsavio.ResourceModel;
    using Belsavio.Dialog;
    using Belsavio.Pages.Startup;
    using Belsavio.Pages.Help;
    using UniRx;
    using UnityEngine;
    using UnityEngine.UI;
    using TaskNavigation.Behaviours;
    using TaskNavigation.Navigatables.Dialogs;
    using I2.Loc;
    using LocTerms = I2.Loc.ScriptLocalization.TermDefinition_OthersPortableAccountPage;

    [DataContextType(typeof(OthersPortableAccountPageModel))]
    public partial class OthersPortableAccountPage : PageViewBase<MainScene>, IComposite, IDataContextType, IDialogUser
    {
        [SerializeField]
        private Text _titleText = default;
        [SerializeField]
        private Text _messageText = default;

        [SerializeField]
        private Text _accountIdHeaderText = default;
        [SerializeField]
        private Text _accountIdText = default;

        [SerializeField]
        private Text _descriptionHeaderText=default;
        [SerializeField]
        private Text _descriptionText = default;

        /// <summary>
        /// Order in this list is fixed by the four properties below: index 0 is create, 1 is change
        /// ID, 2 is logout and 3 is change password, so the list needs at least four entries in
        /// that order.
        /// </summary>
        [SerializeField]
        private List<CommonButton> _footerButtons = default;

        [SerializeField]
        private CommonButton _returnButton = default;

        /// <summary>
        /// Created by AwaitLogout and completed by ConfirmLogoutDialogResult, so AwaitLogout must
        /// run before a logout is confirmed; each call replaces the previous source.
        /// </summary>
        private TaskCompletionSource<object> _tcs;

        private CommonButton CreateAccountButton => this._footerButtons[0];
        private CommonButton ChangeAccountIdButton => this._footerButtons[1];
        private CommonButton LogoutAccountButton => this._footerButtons[2];
        private CommonButton ChangeAccountPasswordButton => this._footerButtons[3];

        /// <summary>
        /// Reports the same model type as the DataContextType attribute on the class.
        /// </summary>
        Type IDataContextType.DataContextType => typeof(OthersPortableAccountPageModel);

        /// <summary>
        /// OnStart runs first so bindings are in place; the remaining lines only set fixed
        /// localized texts and button labels.
        /// </summary>
        protected override void StartInternal()
        {
            this.OnStart();

            this._titleText.text = I2.Loc.ScriptLocalization.TermDefinition_Common.PotableAccount;

            this._accountIdHeaderText.text = LocTerms.LoggedInID;
            this._descriptionHeaderText.text = LocTerms.WhatIsPortableAccount;
            this._messageText.text = LocTerms.ProtectPlayDataBySettingAccountIDAndPassword;
            this._descriptionText.text = LocTerms.PlayDataCanBeSavedByRegisteringPortableAccount;
            this.CreateAccountButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Registration;
            this.ChangeAccountIdButton.Label = LocTerms.ChangeID;
            this.LogoutAccountButton.Label = LocTerms.LogOut;
            this.ChangeAccountPasswordButton.Label = LocTerms.ChangePassword;
            this._returnButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Back;
        }

        /// <summary>
        /// The parameter is not read; the handlers reach the model through ViewModel when clicked.
        /// Each handler starts its dialog flow without awaiting it, and every subscription goes
        /// into DataContextDisposables.
        /// </summary>
        private void SetBindingThis(OthersPortableAccountPageModel value)
        {
            this.DataContextDisposables.Add(this.CreateAccountButton.Click.Subscribe(_ => ShowRegisterPortableAccountDialog().FireAndForget()));
            this.DataContextDisposables.Add(this.ChangeAccountIdButton.Click.Subscribe(_ => ShowChangePortableAccountIdDialog().FireAndForget()));
            this.DataContextDisposables.Add(this.ChangeAccountPasswordButton.Click.Subscribe(_ => ShowChangePortableAccountPasswordDialog().FireAndForget()));
            this.DataContextDisposables.Add(this.LogoutAccountButton.Click.Subscribe(_ => ShowLogoutDialog().FireAndForget()));
        }

        private void SetPortableAccountId(string value)
        {
            // A null or empty ID is shown as the localized None term rather than as a blank field.
            this._accountIdText.text = string.IsNullOrEmpty(value) ? I2.Loc.ScriptLocalization.TermDefinition_Common.None : value;
        }

        /// <summary>
        /// Registration toggles three buttons as a group: unregistered shows only create,
        /// registered shows change password and logout. The change ID button is left to
        /// SetCanChangeId.
        /// </summary>
        private void SetIsPortableAccountRegistered(bool value)
        {
            if (value)
            {
                this.CreateAccountButton.gameObject.SetActive(false);
                this.ChangeAccountPasswordButton.gameObject.SetActive(true);
                this.LogoutAccountButton.gameObject.SetActive(true);
            }
            else
            {
                this.CreateAccountButton.gameObject.SetActive(true);
                this.ChangeAccountPasswordButton.gameObject.SetActive(false);
                this.LogoutAccountButton.gameObject.SetActive(false);
            }
        }

        private void SetCanChangeId(bool value)
        {
            this.ChangeAccountIdButton.gameObject.SetActive(value);
        }

        /// <summary>
        /// Null when DataContext is unset or is another type, which is why callers check it or use
        /// the null-conditional operator.
        /// </summary>
        public OthersPortableAccountPageModel ViewModel => this.DataContext as OthersPortableAccountPageModel;

        /// <summary>
        /// Three paths keep the view in step with the model: a full rebind when the data context
        /// changes, a per-widget refresh on property change notifications, and an immediate apply
        /// for a model set before this method ran.
        /// </summary>
        private void OnStart()
        {
            this.DataContextChanged.Subscribe(dc =>
            {
                // A cleared or wrongly typed data context leaves the current texts and buttons
                // unchanged.
                if (this.ViewModel == null) return;
                this.SetBindingThis(this.ViewModel);

                this.SetPortableAccountId(this.ViewModel?.PortableAccountId);
                // Comparing with true turns the null produced by a missing model into false, so
                // the unregistered button layout is shown.
                this.SetIsPortableAccountRegistered(this.ViewModel?.IsPortableAccountRegistered == true);
                this.SetCanChangeId(this.ViewModel?.CanChangeId == true);
            });

            // Only the widget tied to the changed property is refreshed; property names other than
            // these three are ignored.
            this.SourcePropertyChangedEvent
                .Subscribe(value =>
                {
                    switch (value.EventArgs.PropertyName)
                    {
                        case nameof(OthersPortableAccountPageModel.PortableAccountId):
                            this.SetPortableAccountId(this.ViewModel?.PortableAccountId);
                            break;
                        case nameof(OthersPortableAccountPageModel.IsPortableAccountRegistered):
                            this.SetIsPortableAccountRegistered(this.ViewModel?.IsPortableAccountRegistered == true);
                            break;
                        case nameof(OthersPortableAccountPageModel.CanChangeId):
                            this.SetCanChangeId(this.ViewModel?.CanChangeId == true);
                            break;
                    }
                });

            // Covers a model assigned before the DataContextChanged subscription existed.
            if (this.ViewModel != null)
            {
                this.SetBindingThis(this.ViewModel);

                this.SetPortableAccountId(this.ViewModel?.PortableAccountId);
                this.SetIsPortableAccountRegistered(this.ViewModel?.IsPortableAccountRegistered == true);
                this.SetCanChangeId(this.ViewModel?.CanChangeId == true);
            }
        }
        /// <summary>
        /// ViewModel is dereferenced without a check, so the data context must be set before
        /// initialization; yielding the task makes the iterator wait for the account fetch.
        /// </summary>
        protected override IEnumerator InitializeIterator(CancellationToken ct)
        {
            var t = this.ViewModel.GetPortableAccountAsync();
            yield return t;
        }

        /// <summary>
        /// Completes on the first click of the return button or ends through the token; the cancel
        /// sound is assigned before waiting.
        /// </summary>
        public Task AwaitReturn(CancellationToken ct)
        {
            this._returnButton.Sound = SoundEffectNames.Cancel;
            return this._returnButton.Click.ToFirstTask(ct);
        }

        /// <summary>
        /// The returned task completes with null when the player confirms logout in
        /// ConfirmLogoutDialogResult.
        /// </summary>
        internal Task AwaitLogout(CancellationToken ct)
        {
            this._tcs = new TaskCompletionSource<object>();
            ct.Register(_tcs);

            return this._tcs.Task;
        }

        /// <summary>
        /// A null dialog result is treated as no action. An account result is registered, and the
        /// success message is started without being awaited. Any other result type throws inside
        /// the continuation, which faults the returned task.
        /// </summary>
        private Task ShowRegisterPortableAccountDialog()
        {
            return ShowPortableAccountDialog(PortableAccountDialogModel.PortableAccountDialogType.Register)
                .OnSuccessWithTask(r =>
                {
                    if (r == null) return Task.CompletedTask;
                    if (r is PortableAccountDialogResultAccount result)
                    {
                        return this.ViewModel.RegisterPortableAccountAsync(result.Account)
                            .OnSuccess(() => _ = this.GetDialogGroup().ShowConfirmationMessageAsync(LocTerms.RegisteredPortableAccount));
                    }
                    throw new ArgumentException(r.GetType().ToString() + " is unknown type");
                });
        }
        /// <summary>
        /// Only the AccountId of the dialog's account is forwarded, and success shows no
        /// confirmation message.
        /// </summary>
        private Task ShowChangePortableAccountIdDialog()
        {
            return ShowPortableAccountDialog(PortableAccountDialogModel.PortableAccountDialogType.Id)
                .OnSuccessWithTask(r =>
                {
                    if (r == null) return Task.CompletedTask;
                    if (r is PortableAccountDialogResultAccount result)
                    {
                        return this.ViewModel.ChangePortableAccountIdAsync(result.Account.AccountId)
                    .OnSuccess(() => { });
                    }
                    throw new ArgumentException(r.GetType().ToString() + " is unknown type");
                });
        }
        /// <summary>
        /// Only the Password of the dialog's account is forwarded, and success is followed by a
        /// confirmation message that is not awaited.
        /// </summary>
        private Task ShowChangePortableAccountPasswordDialog()
        {
            return ShowPortableAccountDialog(PortableAccountDialogModel.PortableAccountDialogType.Password)
                .OnSuccessWithTask(r =>
                {
                    if (r == null) return Task.CompletedTask;
                    if(r is PortableAccountDialogResultAccount result)
                    {
                        return this.ViewModel.ChangePortableAccountPasswordAsync(result.Account.Password)
                    .OnSuccess(() => _ = this.GetDialogGroup().ShowConfirmationMessageAsync(LocTerms.ChangedPortableAccountPassword));
                    }
                    throw new ArgumentException(r.GetType().ToString() + " is unknown type");
                });
        }

        /// <summary>
        /// The view model builds the dialog model for the requested type, and the modal's result is
        /// typed as IPortableAccountDialogResult for the three callers to inspect.
        /// </summary>
        private Task<IPortableAccountDialogResult> ShowPortableAccountDialog(PortableAccountDialogModel.PortableAccountDialogType type)
        {
            return this.GetDialogGroup().ShowModalResultDialogAsync<IPortableAccountDialogResult>(this.ViewModel.CreatePortableAccountDialogModel(type));
        }

        /// <summary>
        /// A yes/no confirmation; its boolean answer goes to ConfirmLogoutDialogResult once the
        /// dialog task succeeds.
        /// </summary>
        private Task ShowLogoutDialog()
        {
            return this.GetDialogGroup()
                .ShowConfirmationMessageAsync(LocTerms.LogoutWillShutdownTheGameYouNeedToEnterPortableAccountToLoginAgainYouCanEnterFromTitlePageProceedToLogout, CommonDialogMode.YesNo)
                .OnSuccess(ConfirmLogoutDialogResult);
        }

        /// <summary>
        /// Only a yes answer logs out. SetResult throws if the source is already completed, so
        /// every confirmed logout needs a fresh AwaitLogout call first.
        /// </summary>
        private void ConfirmLogoutDialogResult(bool r)
        {
            if (r)
            {
                this.ViewModel.LogoutPortableAccount();

                this._tcs.SetResult(null);
            }
        }
    }

    [DataContextType(typeof(OthersSupportPageModel))]
    public class OthersSupportPage : PageViewBase<MainScene>, IDataContextType
    {
        [SerializeField]
        private Text _titleText = default;

        [SerializeField]
        private Text _helpHeaderText = default;
        [SerializeField]
        private Text _helpOutlineText = default;
        /// <summary>
        /// Receives the model's help content array as its DataContext and builds its items from it.
        /// </summary>
        [SerializeField]
        private ListView _helpContentList = default;

        [SerializeField]
        private Text _cautionHeaderText = default;
        [SerializeField]
        private Text _quotationDescriptionText = default;
        [SerializeField]
        private Text _quotationText = default;
        /// <summary>
        /// Filled per model in SetBindingThis, because its text includes the model's HostName.
        /// </summary>
        [SerializeField]
        private Text _cautionText = default;

        [SerializeField]
        private Text _supportHeaderText = default;
        [SerializeField]
        private Text _supportDescriptionText = default;

        [SerializeField]
        private CommonButton _opinionButton = default;
        [SerializeField]
        private Text _opinionText = default;

        [SerializeField]
        private CommonButton _progressTroubleButton = default;
        [SerializeField]
        private Text _progressTroubleText = default;

        [SerializeField]
        private CommonButton _dataTroubleButton = default;
        [SerializeField]
        private Text _dataTroubleText = default;

        [SerializeField]
        private CommonButton _returnButton = default;

        /// <summary>
        /// Reports the same model type as the DataContextType attribute on the class.
        /// </summary>
        Type IDataContextType.DataContextType => typeof(OthersSupportPageModel);

        protected override void StartInternal()
        {
            this.OnStart();

            this._titleText.text = I2.Loc.ScriptLocalization.TermDefinition_Common.Inquiry;

            this._helpHeaderText.text = I2.Loc.ScriptLocalization.TermDefinition_OthersSupport.BeforeMakingAnInquiry;
            this._helpOutlineText.text = I2.Loc.ScriptLocalization.TermDefinition_OthersSupport.AppreciateIfYouCanTakeALookAtFrequentlyAskedQuestionAndAnswerAndListOfKnownIssueBeforeTheInquiry;

            this._cautionHeaderText.text = I2.Loc.ScriptLocalization.TermDefinition_OthersSupport.InquiringCaution;
            this._quotationDescriptionText.text = I2.Loc.ScriptLocalization.TermDefinition_OthersSupport.FollwingInformationWillBeQuotedAutomaticallyInMail;


            this._supportHeaderText.text = I2.Loc.ScriptLocalization.TermDefinition_Common.Inquiry;
            this._supportDescriptionText.text = I2.Loc.ScriptLocalization.TermDefinition_OthersSupport.PleaseTapApplicableContentAmongTheFollowingItemThisWillLaunchMailerPleaseFillInTheRequiredItemToMakeInquiry;

            this._opinionButton.Label = I2.Loc.ScriptLocalization.TermDefinition_OthersSupport.OpinionAndRequest;
            this._progressTroubleButton.Label = I2.Loc.ScriptLocalization.TermDefinition_OthersSupport.GameProgressRelatedProblem;
            this._dataTroubleButton.Label = I2.Loc.ScriptLocalization.TermDefinition_OthersSupport.InGamePurchaseRelatedProblem;

            this._opinionText.text = I2.Loc.ScriptLocalization.TermDefinition_OthersSupport.NeedThisKindOfInformationRequestToHoldAnEventEtc;
            this._progressTroubleText.text = I2.Loc.ScriptLocalization.TermDefinition_OthersSupport.NetworkErrorOccurredEtc;
            this._dataTroubleText.text = I2.Loc.ScriptLocalization.TermDefinition_OthersSupport.PurchasedGoldIsNotReflectedEtc;

            this._returnButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Back;
        }

        /// <summary>
        /// A null model leaves the page unbound. The lambdas capture value, so a click uses the
        /// model that was bound at that time. The opinion button sends mail with a subject and a
        /// fill-in prompt, and the other two send contact mail tagged with a problem category.
        /// </summary>
        private void SetBindingThis(OthersSupportPageModel value)
        {
            if (value == null) return;

            this._cautionText.text = string.Format(I2.Loc.ScriptLocalization.TermDefinition_OthersSupport.ThereAreCaseWhereTheIssueCanBeFoundInHelpOrAnnouncementPleaseConsultThemBeforeMakingAnInquiryFormat, value.HostName);

            this.DataContextDisposables.Add(this._opinionButton.Click.Subscribe(_ => value.SupportEmailInfo.SendMail(I2.Loc.ScriptLocalization.TermDefinition_OthersSupport.OpinionAndRequest, I2.Loc.ScriptLocalization.TermDefinition_OthersSupport.PleaseFillInTheFollowing)));
            this.DataContextDisposables.Add(this._progressTroubleButton.Click.Subscribe(_ => value.SupportEmailInfo.SendContactMail(I2.Loc.ScriptLocalization.TermDefinition_OthersSupport.GameRelatedProblem)));
            this.DataContextDisposables.Add(this._dataTroubleButton.Click.Subscribe(_ => value.SupportEmailInfo.SendContactMail(I2.Loc.ScriptLocalization.TermDefinition_OthersSupport.InGamePurchaseRelatedProblem)));

            // Shows the support mail info as text, matching the information the quotation
            // description says is added to the mail.
            this._quotationText.text = value.SupportEmailInfo.ToString();
        }

        /// <summary>
        /// The array is handed over as it is; a null array reaches the list unchanged.
        /// </summary>
        private void SetHelpContentModels(HelpDetailContentModel[] value)
        {
            this._helpContentList.DataContext = value;
        }

        public OthersSupportPageModel ViewModel=>this.DataContext as OthersSupportPageModel;

        /// <summary>
        /// Unlike the account page, this page has no property-change subscription, so a model's
        /// later changes to HostName or help content are not shown until the next rebind.
        /// </summary>
        private void OnStart()
        {
            this.DataContextChanged.Subscribe(dc =>
            {
                if (this.ViewModel == null) return;
                this.SetBindingThis(this.ViewModel);
                this.SetHelpContentModels(this.ViewModel?.HelpContentModels);
            });

            if (this.ViewModel != null)
            {
                this.SetBindingThis(this.ViewModel);
                this.SetHelpContentModels(this.ViewModel?.HelpContentModels);
            }
        }

        /// <summary>
        /// Completes on the first click of the return button or ends through the token; the cancel
        /// sound is set first.
        /// </summary>
        internal Task AwaitReturn(CancellationToken ct)
        {
            this._returnButton.Sound = SoundEffectNames.Cancel;
            return this._returnButton.Click.ToFirstTask(ct);
        }
    }

    [DataContextType(typeof(OthersPreloadPageModel))]
    public class OthersPreloadPage : PageViewBase<MainScene>, IComposite, IDataContextType, IAssetConsumer, IDialogUser
    {
        /// <summary>
        /// Passed to PreloadAllAsync together with MainScene.ConfirmRetryAsync as the retry
        /// callback.
        /// </summary>
        public const int AutoRetryCount = 3;

        [SerializeField]
        private Text _descriptionText = default;

        [SerializeField]
        private Slider _progressSlider = default;

        [SerializeField]
        private Text _progressText = default;

        [SerializeField]
        private CommonButton _cancelButton = default;

        /// <summary>
        /// One source per page instance. It is completed with TrySetResult from both the up-to-date
        /// path and the end of PreloadIterator, so a second completion is silently ignored.
        /// </summary>
        private readonly TaskCompletionSource<Null> _tcsCompleteAssetLoad = new TaskCompletionSource<Null>();

        Type IDataContextType.DataContextType => typeof(OthersPreloadPageModel);

        public OthersPreloadPageModel ViewModel => this.DataContext as OthersPreloadPageModel;

        private void OnStart()
        {
            this.DataContextChanged.Subscribe(dc =>
            {
                if (this.ViewModel == null) return;
                this.SetBindingThis(this.ViewModel);
            });

            if (this.ViewModel != null)
            {
                this.SetBindingThis(this.ViewModel);
            }
        }

        /// <summary>
        /// The base start logic runs before binding and label setup.
        /// </summary>
        protected override void StartInternal()
        {
            base.StartInternal();

            this.OnStart();

            this._descriptionText.text = I2.Loc.ScriptLocalization.TermDefinition_OthersPreloadPage.DownloadCanBeCanceledAtAnyPointCancellingWillNotAffectProgressOfTheGame;
            this._cancelButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Cancel;
        }

        /// <summary>
        /// The preloader is obtained for the model's ResourceInfos. A Bottom of 0 means nothing to
        /// load: the bar is set full, the up-to-date message is shown, and loading is marked
        /// complete once that dialog closes. Otherwise progress updates are subscribed and the
        /// preload coroutine is started, tied to CancelOnDestroy.
        /// </summary>
        private void SetBindingThis(OthersPreloadPageModel value)
        {
            var preLoader = this.GetAssetManager().GetPreLoader(value.ResourceInfos);
            if (preLoader.LoadingInfo.Item.Bottom == 0)
            {
                // Passing 1/1 instead of the preloader's 0-total value keeps UpdateProgress from
                // dividing by zero.
                this.UpdateProgress(new Fraction<int>(1, 1));
                this.GetDialogGroup().ShowConfirmationMessageAsync(I2.Loc.ScriptLocalization.TermDefinition_OthersPreloadPage.GameDataIsUpToDate)
                    .Then(_ => _tcsCompleteAssetLoad.TrySetResult(null)).FireAndForget();
                return;
            }

            this.DataContextDisposables.Add(preLoader.LoadingInfo.ItemUpdated().Subscribe(x =>
            {
                this.UpdateProgress(x);
            }));

            TaskHelper.StartCoroutine(PreloadIterator(preLoader), base.CancelOnDestroy).FireAndForget();
        }

        /// <summary>
        /// Converts the fraction to a float ratio. For example, Top 3 and Bottom 4 give 0.75, so
        /// the slider is set to 0.75 and the text reads "75.00/100%". A Bottom of 0 would divide by
        /// zero, which SetBindingThis avoids.
        /// </summary>
        private void UpdateProgress(Fraction<int> value)
        {
            var progress = (float)value.Top / (float)value.Bottom;

            this._progressSlider.value = progress;
            this._progressText.text = string.Format("{0:0.00}/{1}%", progress * 100, 100);
        }

        /// <summary>
        /// The download-completed message is chained with OnSuccessWithTask, so it follows only a
        /// successful preload. After the yielded task finishes, asset loading is marked complete.
        /// </summary>
        private IEnumerator PreloadIterator(AssetBundlePreloader preLoader)
        {
            yield return preLoader.PreloadAllAsync(AutoRetryCount, this.MainScene.ConfirmRetryAsync, base.CancelOnDestroy).OnSuccessWithTask(() => this.GetDialogGroup().ShowConfirmationMessageAsync(I2.Loc.ScriptLocalization.TermDefinition_OthersPreloadPage.DownloadCompleted));

            _tcsCompleteAssetLoad.TrySetResult(null);
        }

        /// <summary>
        /// Every caller receives the same task, so it can be awaited several times and completes
        /// for all waiters at once.
        /// </summary>
        public Task AwaitCompleteAssetLoad(CancellationToken ct)
        {
            ct.Register(this._tcsCompleteAssetLoad);

            return this._tcsCompleteAssetLoad.Task;
        }

        /// <summary>
        /// Completes on the first click of the cancel button or ends through the token.
        /// </summary>
        public Task AwaitReturn(CancellationToken ct)
        {
            return this._cancelButton.Click.ToFirstTask(ct);
        }
    }
}
