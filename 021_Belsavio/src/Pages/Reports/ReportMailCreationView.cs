/*
 * Unity view for composing a report mail, bound to a ReportMailCreationViewModel. After the base
 * start it subscribes to data context and property changes. It then wires the input fields, the
 * address list and the buttons, so typed text flows into the view model when editing ends and view
 * model changes flow back into the fields. For a reply it also shows the quoted mail with copy and
 * translate buttons. Callers drive navigation through the Await methods, which complete on the
 * return, send or add-address actions.
 */
using System;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using I2.Loc;
using Belsavio.Dialog;
using Belsavio.Platforms;
using Belsavio.Controls;
using Belsavio.Common;
using Belsavio.Common.Profile;
using Belsavio.DataModels;
using Belsavio.ResourceModel;
using Belsavio.Views.User;
using GeneratedCommon.Tasks;
using WelneLio;
using WelneLio.UI.Controls;
using TaskNavigation.Navigatables;
using TaskNavigation.Navigatables.Dialogs;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Reports
{
    [DataContextType(typeof(ReportMailCreationViewModel))]
    public class ReportMailCreationView : CommonView, IDataContextType, IAssetConsumer, IAudioConsumer, IDialogUser, IClipboardUser
    {
        #region Editor

        [SerializeField]
        private Text _titleText;
        [SerializeField]
        private Text _subjectLabelText;
        [SerializeField]
        private InputField _subjectInputField;
        [SerializeField]
        private Text _subjectCountText;
        [SerializeField]
        private Text _addressLabelText;
        [SerializeField]
        private ListView _addressListView;
        [SerializeField]
        private Text _toAddressCountText;
        [SerializeField]
        private CommonButton _addAddressButton;
        [SerializeField]
        private Text _bodyLabelText;
        [SerializeField]
        private InputField _bodyInputField;
        [SerializeField]
        private CommonButton _bodyCopyButton;
        [SerializeField]
        private Text _bodyCountText;
        [SerializeField]
        private GameObject _sourceMailGroup;
        [SerializeField]
        private Text _sourceHeaderText;
        [SerializeField]
        private Text _sourceDateText;
        [SerializeField]
        private Text _sourceSubjectText;
        [SerializeField]
        private ContentControl _sourceThumbnailContent;
        [SerializeField]
        private ContentControl _sourceAddressContent;
        [SerializeField]
        private CommonToggle _sourceLockToggle;
        [SerializeField]
        private Text _sourceBodyText;
        [SerializeField]
        private CommonButton _sendButton;
        [SerializeField]
        private CommonButton _translateButton;
        [SerializeField]
        private CommonButton _sourceBodyCopyButton;
        [SerializeField]
        private CommonButton _returnButton;
        #endregion

        #region Fields

        /// <summary>
        /// These are the placeholder Text components of the subject and body fields, found in
        /// OnInitialized. SetSubject and SetBody use them to show a hint while a field is empty.
        /// </summary>
        private Text _inputSubjectText;
        private Text _inputBodyText;

        #endregion

        #region Constructors

        public ReportMailCreationView()
        {
        }

        #endregion

        #region IDataContextType Members

        Type IDataContextType.DataContextType
        {
            get { return typeof(ReportMailCreationViewModel); }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Casts the current DataContext. It is null when no data context is assigned, and the cast
        /// throws if a different type is set.
        /// </summary>
        public ReportMailCreationViewModel ViewModel
        {
            get { return (ReportMailCreationViewModel)DataContext; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Binds to whichever view model is present. The subscription covers a data context
        /// assigned later, and the check at the end covers one already set when Start runs.
        /// </summary>
        private void OnStart()
        {
            DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel == null)
                    return;

                SetBindingThis(ViewModel);
                SetSubject(ViewModel?.Subject);
                SetBody(ViewModel?.Body);
                SetDestinationUsers(ViewModel?.DestinationUsers);
            });
            // Only Subject, Body and DestinationUsers refresh the UI; the other listed property
            // names are accepted and ignored.
            SourcePropertyChangedEvent.Subscribe(value =>
            {
                switch (value.EventArgs.PropertyName)
                {
                    case "Subject":
                        SetSubject(ViewModel?.Subject);
                        break;
                    case "Body":
                        SetBody(ViewModel?.Body);
                        break;
                    case "DestinationUsers":
                        SetDestinationUsers(ViewModel?.DestinationUsers);
                        break;
                    case "IsReply":
                        break;
                    case "QuotedMail":
                        break;
                    case "DestinationUserCount":
                        break;
                    case "CanTranslate":
                        break;
                    case "IsSent":
                        break;
                }
            });

            if (ViewModel != null)
            {
                SetBindingThis(ViewModel);
                SetSubject(ViewModel?.Subject);
                SetBody(ViewModel?.Body);
                SetDestinationUsers(ViewModel?.DestinationUsers);
            }
        }

        /// <summary>
        /// The base start runs first, then OnStart subscribes and binds.
        /// </summary>
        protected override void StartInternal()
        {
            base.StartInternal();

            OnStart();
        }

        protected override void OnInitialized(CancellationToken ct)
        {
            _titleText.text = ScriptLocalization.TermDefinition_ReportMailCreationView.CreateMail;
            _subjectLabelText.text = ScriptLocalization.TermDefinition_ReportMailCreationView.Subject;
            _addressLabelText.text = ScriptLocalization.TermDefinition_ReportMailCreationView.Destinations;
            _bodyLabelText.text = ScriptLocalization.TermDefinition_ReportMailCreationView.Body;
            _sendButton.Label = ScriptLocalization.TermDefinition_Common.Submit;
            _bodyCopyButton.Label = ScriptLocalization.TermDefinition_ReportMailDetailView.CopyToClipboard;
            _sourceBodyCopyButton.Label = ScriptLocalization.TermDefinition_ReportMailDetailView.CopyToClipboard;
            _translateButton.Label = ScriptLocalization.TermDefinition_Common.Translate;
            _returnButton.Label = ScriptLocalization.TermDefinition_Common.Back;
            // The field limits are the same constants the counters in OnSubjectChanged and
            // OnBodyChanged compare against.
            _subjectInputField.characterLimit = ViewConstants.ReportMailSubjectCharacterLimit;
            _inputSubjectText = _subjectInputField.placeholder.GetComponent<Text>();
            _bodyInputField.characterLimit = ViewConstants.ReportMailBodyCharacterLimit;
            _inputBodyText = _bodyInputField.placeholder.GetComponent<Text>();
            _sourceLockToggle.Sound = SoundEffectNames.ProtectMail;
        }

        /// <summary>
        /// Wires each control to the given view model and registers every subscription with
        /// DataContextDisposables. Text reaches the view model only on end edit, while each
        /// keystroke just refreshes the counter. Each counter is also computed once here for the
        /// text already in its field.
        /// </summary>
        private void SetBindingThis(ReportMailCreationViewModel value)
        {
            #region Subject

            _subjectInputField.onEndEdit.AsObservable().Subscribe(x => value.Subject = x)
                .AddTo(DataContextDisposables);
            _subjectInputField.OnValueChangedAsObservable().Subscribe(_ => OnSubjectChanged())
                .AddTo(DataContextDisposables);
            OnSubjectChanged();

            #endregion

            #region Destination

            // Clicking an address entry removes that recipient. The view model then raises
            // DestinationUsers, and the property handler refreshes the list and the count.
            _addressListView.ItemClicked.Subscribe<ReportMailAddressSelectionContentModel>(vm => value.Remove(vm)).AddTo(DataContextDisposables);

            #endregion

            #region Body

            _bodyInputField.onEndEdit.AsObservable().Subscribe(x => value.Body = x)
                .AddTo(DataContextDisposables);
            _bodyInputField.OnValueChangedAsObservable().Subscribe(_ => OnBodyChanged())
                .AddTo(DataContextDisposables);
            OnBodyChanged();

            #endregion

            #region Buttons

            // Copies the view model's Body, which holds the text as of the last end edit rather
            // than the field's live contents.
            _bodyCopyButton.Click.Subscribe(_ => this.GetClipboardController().CopyToClipboard(value.Body))
                .AddTo(DataContextDisposables);

            #endregion

            // The quoted mail section is shown only for replies, so QuotedMail is dereferenced
            // only when it is non-null.
            var isReply = value.IsReply;
            _sourceMailGroup.gameObject.SetActive(isReply);
            if (isReply)
            {
                var report = value.QuotedMail.GetReport();
                ShowSourceMail(report, value.CreateContentModel(value.QuotedMail.SendUserOutline));

                _sourceBodyCopyButton.Click.Subscribe(_ => this.GetClipboardController().CopyToClipboard(report.Body))
                    .AddTo(DataContextDisposables);
                // A successful translation hides the button. A failed one leaves it visible so it
                // can be tried again.
                _translateButton.Click.Subscribe(_ => value.TranslateMailAsync(this.GetNavigationToken())
                    .OnSuccess(response => _translateButton.gameObject.SetActive(false)).FireAndForget())
                    .AddTo(DataContextDisposables);

                _translateButton.gameObject.SetActive(value.CanTranslate);
            }

            // Validation and sending run as a coroutine so the warning dialogs and the send
            // request are awaited in order.
            _sendButton.Click.Subscribe(_ => TaskHelper.StartCoroutine(SendMailIterator(value), null).FireAndForget())
                .AddTo(DataContextDisposables);
        }

        /// <summary>
        /// A null or empty value leaves the field's text as it is and shows the localized hint as
        /// the placeholder. Otherwise the value goes into both the field and its placeholder.
        /// </summary>
        private void SetSubject(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                _inputSubjectText.text = ScriptLocalization.TermDefinition_ReportMailCreationView.MailTitle;
            }
            else
            {
                _subjectInputField.text = value;
                _inputSubjectText.text = value;
            }
        }

        /// <summary>
        /// Follows the same rule as SetSubject, for the body field and its hint.
        /// </summary>
        private void SetBody(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                _inputBodyText.text = ScriptLocalization.TermDefinition_ReportMailCreationView.InputBody;
            }
            else
            {
                _inputBodyText.text = value;
                _bodyInputField.text = value;
            }
        }

        /// <summary>
        /// Shows the recipient count against the selection maximum and gives the list to the
        /// address list view as its data context. The value must not be null because Count is read.
        /// </summary>
        private void SetDestinationUsers(IList value)
        {
            _toAddressCountText.text =
                string.Format(ScriptLocalization.TermDefinition_ReportMailCreationView.CountFormat, value.Count, ViewConstants.ReportMailAddressMaxSelectionCount);
            _addressListView.DataContext = value;
        }

        /// <summary>
        /// Shows "N/L", where N is the character count and L is the limit. It is gray while N is
        /// below L and red once N reaches L.
        /// </summary>
        private void OnSubjectChanged()
        {
            _subjectCountText.text = $"{_subjectInputField.text.Count()}/{ViewConstants.ReportMailSubjectCharacterLimit}"
                .ToRichText(_subjectInputField.text.Length < ViewConstants.ReportMailSubjectCharacterLimit ? ColorConstants.Gray : ColorConstants.Red);
        }

        /// <summary>
        /// Uses the same count and color rule as OnSubjectChanged, for the body field and its
        /// limit.
        /// </summary>
        private void OnBodyChanged()
        {
            _bodyCountText.text = $"{_bodyInputField.text.Count()}/{ViewConstants.ReportMailBodyCharacterLimit}"
                .ToRichText(_bodyInputField.text.Length < ViewConstants.ReportMailBodyCharacterLimit ? ColorConstants.Gray : ColorConstants.Red);
        }

        /// <summary>
        /// Checks recipients, then subject, then body, and stops at the first failure after showing
        /// its warning. This order decides which warning appears when several parts are missing.
        /// Only when all checks pass does it send and wait for the request.
        /// </summary>
        private IEnumerator SendMailIterator(ReportMailCreationViewModel vm)
        {
            if (vm.DestinationUserCount == 0)
            {
                yield return this.GetDialogGroup().ShowWarningMessageAsync(ScriptLocalization.TermDefinition_ReportMailCreationView.DestinationIsNotSet);
                yield break;
            }

            if (string.IsNullOrEmpty(vm.Subject))
            {
                yield return this.GetDialogGroup().ShowWarningMessageAsync(ScriptLocalization.TermDefinition_ReportMailCreationView.TitleIsNotSet);
                yield break;
            }

            if (string.IsNullOrEmpty(vm.Body))
            {
                yield return this.GetDialogGroup().ShowWarningMessageAsync(ScriptLocalization.TermDefinition_ReportMailCreationView.BodyIsEmpty);
                yield break;
            }

            var t = vm.SendMailAsync(this.GetNavigationToken());
            yield return t;
            // On success it plays the send sound and completes the task returned by AwaitSendMail.
            // TrySetResult does not throw on a later successful send, and the task stays completed
            // after the first one.
            t.OnSuccess(() =>
            {
                this.Play(SoundEffectNames.SendMail);
                _tcsSendMail.TrySetResult(null);
            }).FireAndForget();
        }

        /// <summary>
        /// Fills the quoted mail section from the report and the sender's content model. A report
        /// whose IsProtected is null shows the lock toggle off.
        /// </summary>
        private void ShowSourceMail(Report report, ReportMailAddressSelectionContentModel vm)
        {
            _sourceHeaderText.text = ScriptLocalization.TermDefinition_ReportMailCreationView.OriginalMessage;
            _sourceDateText.text = report.Date.Format();
            _sourceSubjectText.text = report.Title;
            _sourceThumbnailContent.DataContext = new UserThumbnailContentModel(vm.User, false, ProfileDialogModel.MenuMode.VisibleAllianceButton);
            _sourceAddressContent.DataContext = vm;
            _sourceLockToggle.IsOn = report.IsProtected ?? false;
            _sourceBodyText.text = report.Body;
        }

        /// <summary>
        /// Sets the return button's sound to the cancel effect. The task completes on the button's
        /// first click or when ct is canceled.
        /// </summary>
        public Task AwaitReturn(CancellationToken ct)
        {
            _returnButton.Sound = SoundEffectNames.Cancel;
            return _returnButton.Click.ToFirstTask(ct);
        }

        /// <summary>
        /// Completed by SendMailIterator after a successful send. It is created once per view, so
        /// it completes at most once.
        /// </summary>
        private readonly TaskCompletionSource<Null> _tcsSendMail = new TaskCompletionSource<Null>();

        /// <summary>
        /// Passes ct to the completion source through the Register extension and returns the shared
        /// task. Every caller receives the same task.
        /// </summary>
        public Task AwaitSendMail(CancellationToken ct)
        {
            ct.Register(_tcsSendMail);
            return _tcsSendMail.Task;
        }

        /// <summary>
        /// Completes on the first click of the add-address button; picking the addresses is left to
        /// the caller.
        /// </summary>
        public Task AwaitAddressSelection(CancellationToken ct)
        {
            return _addAddressButton.Click.ToFirstTask(ct);
        }

        #endregion
    }
}
