/*
 * Two Unity views make up the captured-valiants list: a dialog bound to
 * CapturedValiantsDialogModel and a row view bound to CapturedValiantsDialogContentModel. When its
 * model arrives, the dialog subscribes to row results from its list view, chooses the description
 * text and dummy-capture button by IsPlayers, and passes Contents to the grid list. Each row shows
 * thumbnails, name, level and capture progress. Its release button opens a Yes/No confirmation,
 * and a Yes publishes the row's JobId as a CapturedValiantContentResult. The dialog's result
 * handler answers that result by calling CancelCapturingJobAsync on its own model.
 */
using System;
using System.Linq;
using GeneratedCommon.Tasks;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.Controls;
namespace Belsavio.Common
{
    namespace Profile
    {
        #region View
        /// <summary>
        /// 포로들의 리스트
        /// </summary>
        [global::WelneLio.DataContextTypeAttribute(typeof(global::Belsavio.Common.Profile.CapturedValiantsDialogModel))]
        public partial class CapturedValiantsDialog :
            global::TaskNavigation.Navigatables.Dialogs.DialogBase,
            global::WelneLio.UI.Controls.IComposite
            , global::Belsavio.Controls.ICommonSuppressibleDialogUser
            , global::WelneLio.IDataContextType
            , global::Belsavio.Controls.IConsumableDialogUser
        {
            [global::UnityEngine.SerializeField]
            global::UnityEngine.UI.Text _titleText;
            [global::UnityEngine.SerializeField]
            global::UnityEngine.UI.Text _descriptionText;
            [global::UnityEngine.SerializeField]
            global::UnityEngine.UI.Text _headerText;
            /// <summary>
            /// Gets the Contents array as its DataContext in SetContents. SetBindingThis also
            /// subscribes to CapturedValiantContentResult values through it.
            /// </summary>
            [global::UnityEngine.SerializeField]
            global::Belsavio.VirtualizingGridListView _contentListView;
            [global::UnityEngine.SerializeField]
            global::UnityEngine.UI.Text _contentListText;
            [global::UnityEngine.SerializeField]
            global::Belsavio.CommonButton _closeButton;
            /// <summary>
            /// Shown only by SetBindingThis, and only for a model whose IsPlayers is true.
            /// </summary>
            [global::UnityEngine.SerializeField]
            global::Belsavio.CommonButton _captureDummyValiantButton;

            protected override void StartInternal()
            {
                // Hidden before OnStart because OnStart may bind a model that is already set and
                // show the button again. Hiding it after OnStart would leave it hidden even for
                // the player's own list.
                this._captureDummyValiantButton.gameObject.SetActive(false);
                this.OnStart();
                this._titleText.text = I2.Loc.ScriptLocalization.TermDefinition_CapturedValiantsDialog.CapturedValiants;
                this._headerText.text = I2.Loc.ScriptLocalization.TermDefinition_CapturedValiantsDialog.ListOfPrisoner;
                this._closeButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Close;
                this._captureDummyValiantButton.Label = I2.Loc.ScriptLocalization.TermDefinition_PrisonPage.DummyValiant;
                this._closeButton.Sound = global::Belsavio.SoundEffectNames.Cancel;
                // Goes into Disposables, not DataContextDisposables, because closing does not
                // depend on which model is bound.
                this.Disposables.Add(this._closeButton.Click.Subscribe(() => this.Close()));
            }

            /// <summary>
            /// Called once for each bound model, by OnStart or by a data-context change. Its
            /// subscriptions go into DataContextDisposables, apart from the view-lifetime
            /// Disposables. The model passed in is captured, so the result handler cancels jobs on
            /// that instance and not on whatever ViewModel holds later.
            /// </summary>
            void SetBindingThis(global::Belsavio.Common.Profile.CapturedValiantsDialogModel value)
            {
                this.DataContextDisposables.Add(
                    this._contentListView.SubscribeResult<global::Belsavio.Pages.Prison.CapturedValiantContentResult>(r =>
                    {
                        // A row whose model had a null JobId produces a result with no JobId, and
                        // nothing is cancelled. The cancel task is started and not awaited, so the
                        // handler returns at once.
                        if (r.JobId.HasValue)
                        {
                            value
                                .CancelCapturingJobAsync(r.JobId.Value)
                                .FireAndForget();
                        }
                    }));

                // IsPlayers picks the mode: the player's own prisoners get the dummy-capture
                // button and the ReleaseIfLose text. Any other user's list gets DescriptionFormat
                // filled with UserName. The else branch never hides the button, so hiding relies
                // on StartInternal.
                if (value.IsPlayers)
                {
                    this._captureDummyValiantButton.gameObject.SetActive(true);
                    this.DataContextDisposables.Add(
                        this._captureDummyValiantButton.Click.Subscribe(
                            () => this.GetConsumableDialogManager().ShowCaptureDummyValiantAsync(this.NavigationToken).FireAndForget()));
                    // Format is called with no arguments, so the localized text is shown as it is
                    // apart from brace escapes.
                    this._descriptionText.text = string.Format(
                        I2.Loc.ScriptLocalization.TermDefinition_CapturedValiantsDialog.ReleaseIfLose);
                }
                else
                {
                    this._descriptionText.text = string.Format(
                        I2.Loc.ScriptLocalization.TermDefinition_CapturedValiantsDialog.DescriptionFormat, value.UserName);
                }
            }

            /// <summary>
            /// The placeholder text depends on whether any prisoners exist. A null or empty array
            /// shows NoPrisonerFound. With three entries the text is cleared and the grid shows the
            /// rows.
            /// </summary>
            void SetContents(global::Belsavio.Common.Profile.CapturedValiantsDialogContentModel[] value)
            {
                this._contentListText.text =
                    value.EmptyIfNull().Any()
                        ? string.Empty
                        : I2.Loc.ScriptLocalization.TermDefinition_CapturedValiantsDialog.NoPrisonerFound;

                // Null is passed to the list view unchanged; only the text check above treats null
                // as empty.
                this._contentListView.DataContext = value;
            }

            /// <summary>
            /// Returns the same model type named in the class attribute.
            /// </summary>
            global::System.Type global::WelneLio.IDataContextType.DataContextType
            {
                get
                {
                    return typeof(global::Belsavio.Common.Profile.CapturedValiantsDialogModel);
                }
            }

            /// <summary>
            /// A null DataContext gives null. A non-null DataContext of another type throws
            /// InvalidCastException.
            /// </summary>
            public global::Belsavio.Common.Profile.CapturedValiantsDialogModel ViewModel => (global::Belsavio.Common.Profile.CapturedValiantsDialogModel)this.DataContext;

            /// <summary>
            /// Sets up binding in three steps: react to later data-context changes, react to
            /// property changes on the current model, and bind a model that is already present when
            /// this runs.
            /// </summary>
            void OnStart()
            {
                this.DataContextChanged
                    .Subscribe(
                        dc =>
                        {
                            // When the context is cleared to null, the previous texts and list
                            // stay on screen.
                            if (this.ViewModel == null) return;

                            SetBindingThis(this.ViewModel);

                            SetContents(this.ViewModel?.Contents);
                        });

                this.SourcePropertyChangedEvent
                    .Subscribe(
                        value =>
                        {
                            // Only Contents is re-rendered. IsPlayers and UserName changes are
                            // ignored, so the button and description keep the values read at
                            // binding time.
                            switch (value.EventArgs.PropertyName)
                            {
                                case nameof(Belsavio.Common.Profile.CapturedValiantsDialogModel.Contents):
                                    this.SetContents(this.ViewModel?.Contents);
                                    break;

                                case nameof(Belsavio.Common.Profile.CapturedValiantsDialogModel.IsPlayers):
                                    break;

                                case nameof(Belsavio.Common.Profile.CapturedValiantsDialogModel.UserName):
                                    break;
                            }
                        });

                // Binds a model assigned before Start, so the dialog is filled without waiting for
                // another change.
                if (this.ViewModel != null)
                {
                    SetBindingThis(this.ViewModel);

                    this.SetContents(this.ViewModel?.Contents);
                }
            }
        }

        [global::WelneLio.DataContextTypeAttribute(typeof(global::Belsavio.Common.Profile.CapturedValiantsDialogContentModel))]
        public partial class CapturedValiantsDialogContent : 
            global::WelneLio.UI.Controls.CommonView,
            global::WelneLio.UI.Controls.IComposite
          , global::WelneLio.IDataContextType
          , global::Belsavio.Dialog.IDialogUser, global::WelneLio.UI.Controls.IViewResult<global::Belsavio.Pages.Prison.CapturedValiantContentResult>
        {
            [global::UnityEngine.SerializeField]
            global::Belsavio.ContentControl _heroThumbnailContentControl;
            [global::UnityEngine.SerializeField]
            global::Belsavio.ContentControl _userThumbnailContentControl;
            [global::UnityEngine.SerializeField]
            global::UnityEngine.UI.Text _nameText;
            [global::UnityEngine.SerializeField]
            global::UnityEngine.UI.Text _valiantLevelText;
            [global::UnityEngine.SerializeField]
            global::UnityEngine.UI.Slider _progressSlider;
            [global::UnityEngine.SerializeField]
            global::UnityEngine.UI.Text _progressSliderText;
            [global::UnityEngine.SerializeField]
            global::Belsavio.CommonButton _releaseButton;

            /// <summary>
            /// Runs the base start before OnStart, then sets the release label, which does not
            /// depend on the model.
            /// </summary>
            protected override void StartInternal()
            {
                base.StartInternal();

                this.OnStart();

                this._releaseButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Release;
            }

            /// <summary>
            /// The release click captures this model instance. The confirmation later reads its
            /// JobId when the user answers, so a JobId changed in between is the one used.
            /// </summary>
            void SetBindingThis(global::Belsavio.Common.Profile.CapturedValiantsDialogContentModel value)
            {
                this.DataContextDisposables.Add(
                    this._releaseButton.Click
                        .Subscribe(_ => global::WelneLio.TaskHelper.StartCoroutine(this.ConfirmReleaseIterator(value), null).FireAndForget()));

                // The slider is shown only when Progress has a value. SetProgress does nothing on
                // null, so the hidden slider keeps its last text and value.
                if (value.Progress.HasValue)
                {
                    this._progressSlider.gameObject.SetActive(true);
                }
                else
                {
                    this._progressSlider.gameObject.SetActive(false);
                }
            }

            /// <summary>
            /// Typed as object, so whatever CapturedValiantThumbnail holds goes to the content
            /// control unchanged.
            /// </summary>
            void SetCapturedValiantThumbnail(object value)
            {
                this._heroThumbnailContentControl.DataContext = value;
            }

            void SetUserThumbnail(global::Belsavio.Views.User.UserThumbnailContentModel value)
            {
                this._userThumbnailContentControl.DataContext = value;
            }

            void SetName(string value)
            {
                this._nameText.text = value;
            }

            /// <summary>
            /// With a null model the callers pass 0, so the text becomes LevelFormat filled with 0.
            /// </summary>
            void SetValiantLevel(int value)
            {
                this._valiantLevelText.text = string.Format(
                    I2.Loc.ScriptLocalization.TermDefinition_Common.LevelFormat, value);
            }

            /// <summary>
            /// The execution type picks the format string, and the remaining time fills it. The
            /// slider value is assigned directly, and Unity's Slider clamps it to its min and max.
            /// </summary>
            void SetProgress(global::Belsavio.Common.Profile.CapturedValiantsDialogContentModel.ProgressInfo? value)
            {
                if (value == null)
                {
                    return;
                }

                var format = 
                    value.Value.ExecutionType.GetCapturedValiantExecutionTypeFormat();

                this._progressSliderText.text = string.Format(format, value.Value.RemainderTime.Format());

                this._progressSlider.value = value.Value.Progress;
            }

            void SetShowReleaseButton(bool value)
            {
                this._releaseButton.gameObject.SetActive(value);
            }

            global::System.Type global::WelneLio.IDataContextType.DataContextType
            {
                get
                {
                    return typeof(global::Belsavio.Common.Profile.CapturedValiantsDialogContentModel);
                }
            }

            public global::Belsavio.Common.Profile.CapturedValiantsDialogContentModel ViewModel => (global::Belsavio.Common.Profile.CapturedValiantsDialogContentModel)this.DataContext;

            void OnStart()
            {
                this.DataContextChanged
                    .Subscribe(
                        dc =>
                        {
                            // A null context leaves the row's previous contents in place, the same
                            // as the dialog.
                            if (this.ViewModel == null) return;

                            SetBindingThis(this.ViewModel);

                            this.SetUserThumbnail(this.ViewModel?.UserThumbnail);
                            this.SetCapturedValiantThumbnail(this.ViewModel?.CapturedValiantThumbnail);

                            this.SetName(this.ViewModel?.Name);
                            // The null guards here and below are redundant after the check above,
                            // but they keep the same fallbacks used in the property-change path.
                            this.SetValiantLevel(this.ViewModel == null ? 0 : this.ViewModel.ValiantLevel);
                            this.SetShowReleaseButton(this.ViewModel == null ? false : this.ViewModel.ShowReleaseButton);
                            this.SetProgress(this.ViewModel?.Progress);
                        });

                this.SourcePropertyChangedEvent
                    .Subscribe(
                        value =>
                        {
                            // Each displayed property is pushed again on its own change. IsDummy,
                            // Job, JobId and Order have no display here and are ignored. JobId is
                            // still read from the model when a release is confirmed.
                            switch (value.EventArgs.PropertyName)
                            {
                                case nameof(Belsavio.Common.Profile.CapturedValiantsDialogContentModel.IsDummy):
                                    break;

                                case nameof(Belsavio.Common.Profile.CapturedValiantsDialogContentModel.UserThumbnail):
                                    this.SetUserThumbnail(this.ViewModel?.UserThumbnail);
                                    break;

                                case nameof(Belsavio.Common.Profile.CapturedValiantsDialogContentModel.CapturedValiantThumbnail):
                                    this.SetCapturedValiantThumbnail(this.ViewModel?.CapturedValiantThumbnail);
                                    break;

                                case nameof(Belsavio.Common.Profile.CapturedValiantsDialogContentModel.Name):
                                    this.SetName(this.ViewModel?.Name);
                                    break;

                                case nameof(Belsavio.Common.Profile.CapturedValiantsDialogContentModel.ValiantLevel):
                                    this.SetValiantLevel(this.ViewModel == null ? 0 : this.ViewModel.ValiantLevel);
                                    break;

                                case nameof(Belsavio.Common.Profile.CapturedValiantsDialogContentModel.ShowReleaseButton):
                                    this.SetShowReleaseButton(this.ViewModel == null ? false : this.ViewModel.ShowReleaseButton);
                                    break;

                                case nameof(Belsavio.Common.Profile.CapturedValiantsDialogContentModel.Progress):
                                    this.SetProgress(this.ViewModel?.Progress);
                                    break;

                                case nameof(Belsavio.Common.Profile.CapturedValiantsDialogContentModel.Job):
                                case nameof(Belsavio.Common.Profile.CapturedValiantsDialogContentModel.JobId):
                                case nameof(Belsavio.Common.Profile.CapturedValiantsDialogContentModel.Order):
                                    break;
                            }
                        });

                // Binds a row model set before Start. Otherwise the row stays empty until its
                // DataContext changes.
                if (this.ViewModel != null)
                {
                    SetBindingThis(this.ViewModel);

                    this.SetUserThumbnail(this.ViewModel?.UserThumbnail);
                    this.SetCapturedValiantThumbnail(this.ViewModel?.CapturedValiantThumbnail);

                    this.SetName(this.ViewModel?.Name);
                    this.SetValiantLevel(this.ViewModel == null ? 0 : this.ViewModel.ValiantLevel);
                    this.SetShowReleaseButton(this.ViewModel == null ? false : this.ViewModel.ShowReleaseButton);
                    this.SetProgress(this.ViewModel?.Progress);
                }
            }

            /// <summary>
            /// Asks before releasing; on confirmation the row publishes its job as Result for the
            /// dialog. Declining leaves Result unchanged.
            /// </summary>
            global::System.Collections.IEnumerator ConfirmReleaseIterator(global::Belsavio.Common.Profile.CapturedValiantsDialogContentModel model)
            {
                // The confirmation opens in this view's dialog group as a Yes/No modal, and its
                // bool result means Yes.
                var t = global::Belsavio.Dialog.DialogExtensions.GetDialogGroup(this).ShowModalResultDialogAsync<bool>(
                    new global::TaskNavigation.Navigatables.Dialogs.CommonDialogModel(
                        I2.Loc.ScriptLocalization.TermDefinition_CapturedValiantsDialogContent.ValiantRelease,
                        I2.Loc.ScriptLocalization.TermDefinition_CapturedValiantsDialogContent.AreYouSureToReleaseThisValiant,
                        global::TaskNavigation.Navigatables.Dialogs.CommonDialogMode.YesNo,
                        null));
                // Suspends the coroutine on the task so that Result is read only after the user
                // answers.
                yield return t;

                if (t.Result)
                {
                    // Each confirmed release assigns a new result object, even for the same JobId.
                    // Declining or closing with false leaves the previous Result as it was.
                    Result = new global::Belsavio.Pages.Prison.CapturedValiantContentResult { JobId = model.JobId };
                }
            }

            /// <summary>
            /// Starts as null. Only ConfirmReleaseIterator sets it, through the private setter, and
            /// the dialog reads it through the list view's result subscription.
            /// </summary>
            public global::Belsavio.Pages.Prison.CapturedValiantContentResult Result { get; private set; }
        }

        #endregion
    }
}
