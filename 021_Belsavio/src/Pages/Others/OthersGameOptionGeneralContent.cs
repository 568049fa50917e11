/*
 * Drives the general game-options tab. On start it fills localized labels and shows either the
 * Google Play or the Game Center link button depending on the client platform, and it hides the
 * link section on PC. When a model is bound, SetData checks its type, pushes the link state and
 * language list into the view, and then wires the input, button and list subscriptions into
 * DataContextDisposables. Actions the hosting page must finish, preloading assets or switching
 * language and logging out, are reported by setting Result and then pushing this view through
 * _Click.
 */
using System;
using System.Collections;
using I2.Loc;
using WelneLio;
using WelneLio.UI.Controls;
using WelneLio.Support.Unity;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using Belsavio.DataModels;
using Belsavio.Dialog;
using Belsavio.Platforms;
using GeneratedCommon.Tasks;
using TaskNavigation.Navigatables.Dialogs;
using Task = System.Threading.Tasks.Task;

namespace Belsavio.Pages.Others
{
    [DataContextType(typeof(OthersGameOptionGeneralContentModel))]
    public class OthersGameOptionGeneralContent : CommonView, IComposite, IDataContextType, IDialogUser, IViewResult<GameOptionContentResult>
    {
        // データバインド
        [SerializeField]
        private Text _goldWarningHeaderText = null;

        [SerializeField]
        private Text _goldWarningDescriptionText = null;

        [SerializeField]
        private InputField _goldWarningInputField = null;

        [SerializeField]
        private Text _linkHeaderText = null;

        [SerializeField]
        private CommonButton _gameCenterButton = null;

        [SerializeField]
        private CommonButton _googlePlayButton = null;

        [SerializeField]
        private Text _preloadHeaderText = null;

        [SerializeField]
        private Text _preloadDescriptionText = null;

        [SerializeField]
        private CommonButton _preloadButton = null;

        [SerializeField]
        private Text _preloadCautionText = null;

        [SerializeField]
        private Text _suppressionHeaderText = null;

        [SerializeField]
        private Text _suppressionDescriptionText = null;

        [SerializeField]
        private CommonButton _suppressionButton = null;

        [SerializeField]
        private Text _languageHeaderText = null;

        [SerializeField]
        private ListView _languageContentListView = null;

        [SerializeField]
        private OthersGameOptionVipSettingsView _vipSettingsView = null;

        public OthersGameOptionGeneralContent()
        {
        }

        /// <summary>
        /// Returns the same model type that the DataContextType attribute on the class declares.
        /// </summary>
        Type IDataContextType.DataContextType { get { return typeof(OthersGameOptionGeneralContentModel); } }

        /// <summary>
        /// Set to None on start, and changed only just before _Click fires, so a listener that
        /// reads it on that signal sees which action was chosen.
        /// </summary>
        public GameOptionContentResult Result { get; private set; }

        protected override void StartInternal()
        {
            base.StartInternal();

            Result = GameOptionContentResult.None;

            this._goldWarningHeaderText.text = ScriptLocalization.TermDefinition_OthersGameOptionGeneralContent.ConfigurationToConfirmBeforeGoldUse;
            this._goldWarningDescriptionText.text = ScriptLocalization.TermDefinition_OthersGameOptionGeneralContent.DisplayConfirmBeforeUsingMoreThanConfiguredAmmountOfGold;
            // Number pad plus Integer validation limit typing to digits and an optional leading
            // minus sign.
            this._goldWarningInputField.keyboardType = TouchScreenKeyboardType.NumberPad;
            this._goldWarningInputField.characterValidation = InputField.CharacterValidation.Integer;

            this._linkHeaderText.text = ScriptLocalization.TermDefinition_OthersGameOptionGeneralContent.Link.InsertAutoSpacing(10);

            // Any client platform other than Android gets the Game Center button. Only one of the
            // two buttons is activated here, and the other keeps the active state it already has.
            var service = this.GetDataBagValue<SocialController>();
            if (service.ClientPlatform == ClientPlatformType.Android)
            {
                this._googlePlayButton.gameObject.SetActive(true);
                this._googlePlayButton.Label = ScriptLocalization.TermDefinition_OthersGameOptionGeneralContent.LinkWithGooglePlay;
            }
            else
            {
                this._gameCenterButton.gameObject.SetActive(true);
                this._gameCenterButton.Label = ScriptLocalization.TermDefinition_OthersGameOptionGeneralContent.LinkWithGameCenter;
            }
            if (ScreenSetting.IsPC)
            {
                // The link header's grandparent is hidden on PC, which takes the whole link
                // section out of view after the button above was already set up.
                _linkHeaderText.transform.parent.parent.gameObject.SetActive(false);
            }
            this._preloadHeaderText.text = ScriptLocalization.TermDefinition_OthersGameOptionGeneralContent.FullDownload;
            this._preloadDescriptionText.text = ScriptLocalization.TermDefinition_OthersGameOptionGeneralContent.InGameLoadingTimeCanBeDecreaseByDownloadingRequiredDataAtOnce;
            this._preloadButton.Label = ScriptLocalization.TermDefinition_OthersGameOptionGeneralContent.StartDownload;
            this._preloadCautionText.text = ScriptLocalization.TermDefinition_OthersGameOptionGeneralContent.DownloadViaWiFiConnectionIsRecommended;

            this._suppressionHeaderText.text = ScriptLocalization.TermDefinition_OthersGameOptionGeneralContent.SuppressionOfConfirmScreen;
            this._suppressionDescriptionText.text = ScriptLocalization.TermDefinition_OthersGameOptionGeneralContent.UnsuppressingConfirmScreenThatWasMarkedAsSuppressed;
            this._suppressionButton.Label = ScriptLocalization.TermDefinition_OthersGameOptionGeneralContent.Suppression;

            this._languageHeaderText.text = ScriptLocalization.TermDefinition_OthersGameOptionGeneralContent.LanguageSetting;
            // The language section is activated explicitly rather than left in whatever state the
            // scene gives it.
            this._languageHeaderText.transform.parent.parent.gameObject.SetActive(true);
        }

        private void OnDataInitialized(OthersGameOptionGeneralContentModel data)
        {
            // The field shows the model's current threshold, and the model is written back only
            // when editing ends, not on each keystroke. For example, an empty field parses to the
            // fallback 0.
            this._goldWarningInputField.text = data.ChargeCoinConsumptionWarningThreshold.ToString();
            this._goldWarningInputField.onEndEdit.AsObservable()
                .Subscribe(_ =>
                {
                    // 入力値を確定する。
                    // カンマや不正な値などは0とみなす
                    var value = _goldWarningInputField.ParseInt(0);
                    data.ChargeCoinConsumptionWarningThreshold = value;
                })
                .AddTo(this.DataContextDisposables);

            // Both social buttons share one handler, which picks sign-in or sign-out from the
            // model's GameCenterToggle rather than from which button was pressed.
            this._gameCenterButton.Click
                .Subscribe(_ => this.OnSocialButtonClick(data))
                .AddTo(this.DataContextDisposables);

            this._googlePlayButton.Click
                .Subscribe(_ => this.OnSocialButtonClick(data))
                .AddTo(this.DataContextDisposables);

            this.DataContextDisposables.Add(
                this._preloadButton.Click
                    .Subscribe(_ =>
                    {
                        // Result must be set before OnNext so listeners that read Result on the
                        // click see PreloadAsset.
                        Result = GameOptionContentResult.PreloadAsset;
                        this._Click.OnNext(this);
                    })
            );

            this.DataContextDisposables.Add(
                this._languageContentListView.ItemClicked
                    .Subscribe<OthersLanguageContentModel>(arg =>
                    {
                        // The tapped item's Label is inserted into the localized confirmation
                        // template.
                        var message = string.Format(ScriptLocalization.TermDefinition_OthersGameOptionGeneralContent.ChangeLanguageConfirmFormat, arg.Label);
                        this.GetDialogGroup().ShowConfirmationMessageAsync(message, CommonDialogMode.Confirmation)
                        .OnSuccess(r =>
                        {
                            // True means the user confirmed. The language is switched first, then
                            // Result is set, and only then is the host notified.
                            if (r)
                            {
                                I2LocalizationExtensions.ChangeCurrentLanguage(arg.LanguageCode);
                                this.Result = GameOptionContentResult.ChangeLanguageAndLogout;
                                this._Click.OnNext(this);
                            }
                            else
                            {
                                // On cancel, the list's DataContext is assigned again from the
                                // bound model's LanguageContents, the same array the
                                // LanguageContents property passes in.
                                this._languageContentListView.DataContext = this.ViewModel.LanguageContents;
                            }
                        })
                        .FireAndForget();
                    })
            );

            this.DataContextDisposables.Add(
                this._suppressionButton.Click
                    .Subscribe(_ =>
                    {
                        // The coroutine runs through TaskHelper, and its task is not awaited, so
                        // the click handler returns at once.
                        TaskHelper.StartCoroutine(this.ClearSuppressedDialogFlagIterator(data), null).FireAndForget();
                    })
            );

            this._vipSettingsView.DataContext = data.VipSettingsViewModel;
        }

        /// <summary>
        /// A true toggle means already linked, so this signs out and then reapplies the model's
        /// toggle, read after SignOut, to refresh the button labels. Otherwise sign-in runs inside
        /// the loading overlay with no cancellation.
        /// </summary>
        private void OnSocialButtonClick(OthersGameOptionGeneralContentModel data)
        {
            if (data.GameCenterToggle)
            {
                // ログアウト処理
                var service = this.GetDataBagValue<SocialController>();
                service.SignOut();
                this.GameCenterToggle = data.GameCenterToggle;
            }
            else
            { // ログイン選択された場合
                var service = this.GetDataBagValue<ILoading>();
                service.LoadingOn(_ => this.OnSignIn(data), System.Threading.CancellationToken.None)
                    .FireAndForget();
            }
        }

        /// <summary>
        /// Requests sign-in with SignIn(true) and, in the continuation, refreshes the labels from
        /// the model's toggle. A task that completed with a false result is turned into an
        /// ApplicationException of type SocialServiceAuth. Faulted or cancelled tasks skip that
        /// throw.
        /// </summary>
        private Task OnSignIn(OthersGameOptionGeneralContentModel data)
        {
            return this.GetDataBagValue<SocialController>()
                .SignIn(true)
                .Then(t =>
                {
                    // This uses Unity's overloaded null check, which is true once the component is
                    // destroyed, so the continuation stops without touching destroyed UI.
                    if (this == null)
                        return;

                    this.GameCenterToggle = data.GameCenterToggle;
                    if (t.Status == System.Threading.Tasks.TaskStatus.RanToCompletion && t.Result == false)
                    {
                        throw new Belsavio.DataModels.ApplicationException(ApplicationErrorType.SocialServiceAuth, ScriptLocalization.TermDefinition_OthersGameOptionGeneralContent.FailedToSignIn);
                    }
                });
        }

        private IEnumerator ClearSuppressedDialogFlagIterator(OthersGameOptionGeneralContentModel data)
        {
            // The flags are cleared before the notice dialog is shown, so the reset holds even if
            // the dialog is never dismissed. The coroutine then yields until the dialog task ends.
            data.ClearSuppressedDialogFlag();
            yield return this.GetDialogGroup().ShowConfirmationMessageAsync(ScriptLocalization.TermDefinition_OthersGameOptionGeneralContent.UnsuppressedConfirmScreenThatWasMarkedAsSuppressed, CommonDialogMode.Ok);
        }

        /// <summary>
        /// This property is write-only and only swaps labels. True sets both buttons to their
        /// unlink text and false sets them to their link text, whichever button is visible.
        /// </summary>
        [BindingProperty("GameCenterToggle")]
        public bool GameCenterToggle
        {
            set
            {
                if (value)
                {
                    this._googlePlayButton.Label = ScriptLocalization.TermDefinition_OthersGameOptionGeneralContent.UnLinkWithGooglePlay;
                    this._gameCenterButton.Label = ScriptLocalization.TermDefinition_OthersGameOptionGeneralContent.UnLinkWithGameCenter;
                }
                else
                {
                    this._googlePlayButton.Label = ScriptLocalization.TermDefinition_OthersGameOptionGeneralContent.LinkWithGooglePlay;
                    this._gameCenterButton.Label = ScriptLocalization.TermDefinition_OthersGameOptionGeneralContent.LinkWithGameCenter;
                }
            }
        }

        [BindingProperty("LanguageContents")]
        public OthersLanguageContentModel[] LanguageContents
        {
            // This is write-only. Each assignment hands the array to the list view as its data
            // context.
            set { this._languageContentListView.DataContext = value; }
        }

        public OthersGameOptionGeneralContentModel ViewModel
        {
            // The direct cast throws InvalidCastException if DataContext holds another type, and
            // returns null when DataContext is null.
            get { return (OthersGameOptionGeneralContentModel)this.DataContext; }
        }

        protected override void SetData(object source)
        {
            // A null source or a destroyed component returns early without calling base, so the
            // previous binding stays in place.
            if (source == null || this == null) return;

            var data = source as OthersGameOptionGeneralContentModel;
            // A wrong model type throws, and the message names both the source type and the
            // expected type.
            if (data == null) throw new InvalidCastException(source.GetType() + " can't cast " + typeof(OthersGameOptionGeneralContentModel));

            base.SetData(source);

            // Because data is statically typed as the model, this call resolves to the private
            // typed overload, not back to this override.
            this.SetData(data);
        }

        private void SetData(OthersGameOptionGeneralContentModel data)
        {
            // The toggle labels and the language list are applied before OnDataInitialized adds
            // the subscriptions.
            this.GameCenterToggle = data.GameCenterToggle;
            this.LanguageContents = data.LanguageContents;

            this.OnDataInitialized(data);
        }

        protected override void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);

            var data = this.DataContext as OthersGameOptionGeneralContentModel;
            // Apart from the base call, this only checks the data context type and takes no
            // further action.
            if (data == null) return;
        }

        protected override void SourcePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.SourcePropertyChanged(sender, e);

            var data = this.DataContext as OthersGameOptionGeneralContentModel;
            if (data == null) return;

            // Only these two property names are handled, and they must match the model's property
            // names exactly. Other changes are left to the base class.
            if (e.PropertyName == "GameCenterToggle")
            {
                this.GameCenterToggle = data.GameCenterToggle;
            }

            if (e.PropertyName == "LanguageContents")
            {
                this.LanguageContents = data.LanguageContents;
            }
        }
    }
}
