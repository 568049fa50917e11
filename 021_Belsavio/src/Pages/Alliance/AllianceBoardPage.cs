/*
 * Two Unity page views for an alliance message board: a list page that shows posts and lets
 * members write, edit, pin, remove or notify them, and an editor page that composes or edits one
 * post. Each page binds its view model both when the data context changes and when a model is
 * already present in OnStart, adding button and list subscriptions to DataContextDisposables.
 * Results leave the pages through task completion sources: AwaitWrite yields null for a new post
 * or the chosen item for an edit, and each AwaitReturn finishes when the user leaves. Dialog
 * checks run as coroutines started through TaskHelper before any result is set.
 */
using System;
using System.Collections;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using I2.Loc;

using WelneLio;
using WelneLio.UI.Controls;

using GeneratedCommon.Tasks;

using Belsavio.DataModels;
using Belsavio.Dialog;

using TaskNavigation.Behaviours;

using UniRx;

using UnityEngine;
using UnityEngine.UI;

using NavigatableDialogs = TaskNavigation.Navigatables.Dialogs;
using TaskNavigation.Navigatables.Dialogs;

namespace Belsavio.Pages.Alliance
{
    /// <summary>
    /// Board list page; its only outcomes are a write or edit request through AwaitWrite and
    /// leaving through AwaitReturn.
    /// </summary>
    [DataContextType(typeof(AllianceBoardPageModel))]
    public class AllianceBoardPage
        : PageViewBase<MainScene>, IComposite, IDataContextType, IDialogUser
    {
        [SerializeField]
        Text _titleText;

        [SerializeField]
        CommonButton _writeButton;

        [SerializeField]
        Text _contentListText;

        [SerializeField]
        ListView _contentListView;

        [SerializeField]
        CommonButton _returnButton;

        /// <summary>
        /// Completed at most once: after the first TrySetResult later calls are ignored, so only
        /// the first write or edit request reaches the caller of AwaitWrite. A null result means a
        /// new post.
        /// </summary>
        TaskCompletionSource<AllianceBoardItem> _writeTcs = new TaskCompletionSource<AllianceBoardItem>();

        System.Type IDataContextType.DataContextType => typeof(AllianceBoardPageModel);

        public AllianceBoardPageModel ViewModel => (AllianceBoardPageModel)DataContext;

        void OnStart()
        {
            // Rebinds whenever the data context is replaced; a null model is skipped, so the old
            // bindings and list contents stay as they were.
            this.DataContextChanged
                .Subscribe(
                    dc =>
                    {
                        if (ViewModel == null)
                            return;
                        SetBindingThis(ViewModel);
                        SetContentModels(ViewModel?.ContentModels);
                    });

            SourcePropertyChangedEvent
                .Subscribe(
                    value =>
                    {
                        switch (value.EventArgs.PropertyName)
                        {
                            // Only list changes refresh the view; the CanOperate and IsFull cases
                            // do nothing, as those flags are read afresh each time the write
                            // button or item menu is used.
                            case nameof(AllianceBoardPageModel.ContentModels):
                                SetContentModels(ViewModel?.ContentModels);
                                break;
                            case nameof(AllianceBoardPageModel.CanOperate):
                                break;
                            case nameof(AllianceBoardPageModel.IsFull):
                                break;
                        }
                    });

            // Binds a model that is already present at start, in the same way as the subscription
            // above.
            if (ViewModel != null)
            {
                SetBindingThis(ViewModel);
                SetContentModels(ViewModel?.ContentModels);
            }
        }

        protected override void StartInternal()
        {
            OnStart();
            _titleText.text = ScriptLocalization.TermDefinition_AllianceBoardPage.AllianceBoard;
            _returnButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Back;
        }

        protected override IEnumerator InitializeIterator(CancellationToken ct)
        {
            // The page waits for the model to load before it counts as initialized; ViewModel must
            // already be set, or this line throws a NullReferenceException.
            yield return ViewModel.LoadAsync();
        }

        void SetBindingThis(AllianceBoardPageModel value)
        {
            // Both handlers capture the model passed in, so each one acts on the model that was
            // bound when it was subscribed.
            DataContextDisposables.Add(_writeButton
                .Click
                .Subscribe(() => TaskHelper.StartCoroutine(WriteItemIterator(value)).FireAndForget()));
            // Picking a list item starts the per-item menu coroutine for that item.
            DataContextDisposables.Add(_contentListView
                .SubscribeResult<AllianceBoardItem>(item => TaskHelper.StartCoroutine(OperateItemIterator(value, item))));

        }

        /// <summary>
        /// Checks run in order: permission first, then the board limit. Either failure shows a
        /// warning and leaves _writeTcs unset, so the caller of AwaitWrite keeps waiting.
        /// </summary>
        IEnumerator WriteItemIterator(AllianceBoardPageModel value)
        {
            if (!value.CanOperate)
            {
                yield return this.GetDialogGroup()
                    .ShowWarningMessageAsync(
                        I2.Loc.ScriptLocalization.TermDefinition_AllianceBoardPage.RequiresRank4OrMorePermissionToModifyAllianceBoard);
                yield break;
            }

            if (value.IsFull)
            {
                yield return this.GetDialogGroup()
                    .ShowWarningMessageAsync(
                        I2.Loc.ScriptLocalization.TermDefinition_AllianceBoardPage.PostCountHasReachedTheLimitDeleteExistingMessage);
                yield break;
            }

            // Null marks a brand-new post, unlike the existing item that Edit passes.
            _writeTcs.TrySetResult(null);
        }

        IEnumerator OperateItemIterator(AllianceBoardPageModel model, AllianceBoardItem item)
        {
            // The menu is built from whether the user may operate and whether the item is already
            // pinned, so it can offer either setting or unsetting the pin.
            var selectDialogModel = new AllianceBoardMenuDialogModel(model.CanOperate, item.IsImportant);
            var select = this.GetDialogGroup().ShowModalResultDialogAsync<AllianceBoardMenuResult>(selectDialogModel);
            yield return select;
            // A dismissed menu means nothing is performed.
            if (select.Status != TaskStatus.RanToCompletion || select.Result == AllianceBoardMenuResult.Close)
                yield break;

            switch (select.Result)
            {
                case AllianceBoardMenuResult.Edit:
                    // Hands the existing item to the caller of AwaitWrite as an edit request.
                    _writeTcs.TrySetResult(item);
                    break;
                case AllianceBoardMenuResult.SetImportant:
                case AllianceBoardMenuResult.UnsetImportant:
                    // One call covers both choices: SetImportant passes true and UnsetImportant
                    // passes false.
                    yield return model.UpdateAllianceBoardItemAsync(item.Id, select.Result == AllianceBoardMenuResult.SetImportant);
                    break;
                case AllianceBoardMenuResult.Remove:
                    yield return model.RemoveAllianceBoardItemAsync(item.Id);
                    break;
                case AllianceBoardMenuResult.Notify:
                    yield return model.NotifyAllianceBoardItemAsync(item.Id);
                    break;
            }
        }

        void SetContentModels(AllianceBoardItem[] value)
        {
            // EmptyIfNull treats a null array as empty. So null or zero items shows the
            // no-messages text, while an array of three items clears the text and fills the list.
            _contentListText.text = value.EmptyIfNull().Any() ? string.Empty : ScriptLocalization.TermDefinition_AllianceBoardPage.NoMessages;
            _contentListView.DataContext = value;
        }

        public Task<AllianceBoardItem> AwaitWrite(CancellationToken ct)
        {
            ct.Register(_writeTcs);
            return _writeTcs.Task;
        }

        public Task AwaitReturn(CancellationToken ct)
        {
            return _returnButton
                .Click
                .ToFirstTask(ct);
        }
    }

    /// <summary>
    /// Editor page for a single post, used for both new posts and edits; the model's defaults fill
    /// the fields and are the baseline for deciding whether anything changed.
    /// </summary>
    [DataContextType(typeof(AllianceBoardCreationPageModel))]
    public class AllianceBoardCreationPage
        : PageViewBase<MainScene>, IComposite, IDataContextType, IDialogUser
    {
        [SerializeField]
        Text _titleText;

        [SerializeField]
        Text _capacityLabelText;

        [SerializeField]
        Text _capacityValueText;

        [SerializeField]
        InputField _subjectInputField;

        [SerializeField]
        InputField _bodyInputField;

        [SerializeField]
        Text _bodyCountText;

        [SerializeField]
        Text _importantToggleText;

        [SerializeField]
        CommonToggle _importantToggle;

        [SerializeField]
        CommonButton _sendButton;

        [SerializeField]
        CommonButton _returnButton;

        /// <summary>
        /// Not serialized; looked up from the subject field in StartInternal and null until then.
        /// </summary>
        Text _subjectPlaceholderText;

        /// <summary>
        /// Looked up from the body field in StartInternal and null until then.
        /// </summary>
        Text _bodyPlaceholderText;

        /// <summary>
        /// Completed when the user leaves: unchanged, after confirming a discard, or after a
        /// successful send. Only the first result counts.
        /// </summary>
        TaskCompletionSource<System.Null> _awaitReturnTcs = new TaskCompletionSource<System.Null>();

        System.Type IDataContextType.DataContextType => typeof(AllianceBoardCreationPageModel);

        public AllianceBoardCreationPageModel ViewModel => (AllianceBoardCreationPageModel)DataContext;

        void OnStart()
        {
            // Same binding path as the board page: a null model is skipped, and otherwise the
            // model's defaults are written into the fields.
            this.DataContextChanged
                .Subscribe(
                    dc =>
                    {
                        if (ViewModel == null)
                            return;
                        SetBindingThis(ViewModel);
                        SetTitle(ViewModel?.Title);
                        SetDefaultSubject(ViewModel?.DefaultSubject);
                        SetDefaultBody(ViewModel?.DefaultBody);
                        // A missing model default counts as not pinned.
                        SetDefaultImportant(ViewModel?.DefaultImportant ?? false);
                    });

            if (ViewModel != null)
            {
                SetBindingThis(ViewModel);
                SetTitle(ViewModel?.Title);
                SetDefaultSubject(ViewModel?.DefaultSubject);
                SetDefaultBody(ViewModel?.DefaultBody);
                SetDefaultImportant(ViewModel?.DefaultImportant ?? false);
            }
        }

        protected override void StartInternal()
        {
            // The placeholders are fetched before OnStart, as a model already bound writes its defaults to them there.
            _subjectPlaceholderText = _subjectInputField.placeholder.GetComponent<Text>();
            _bodyPlaceholderText = _bodyInputField.placeholder.GetComponent<Text>();
            OnStart();
            _capacityLabelText.text = ScriptLocalization.TermDefinition_AllianceBoardCreationPage.PostCount;
            _importantToggleText.text = ScriptLocalization.TermDefinition_AllianceBoardCreationPage.PinAtTopOfTheBoard;
            _sendButton.Label = ScriptLocalization.TermDefinition_AllianceBoardCreationPage.Post;
            _returnButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Back;

            // Caps input length at the same limits that the body counter shows.
            _subjectInputField.characterLimit = ViewConstants.AllianceBoardSubjectCharacterLimit;
            _bodyInputField.characterLimit = ViewConstants.AllianceBoardBodyCharacterLimit;
        }

        void SetBindingThis(AllianceBoardCreationPageModel value)
        {
            DataContextDisposables.Add(_returnButton
                .Click
                .Subscribe(() => TaskHelper.StartCoroutine(ConfirmReturnIterator(value)).FireAndForget()));

            DataContextDisposables.Add(_sendButton
                .Click
                .Subscribe(() => TaskHelper.StartCoroutine(SendIterator(value)).FireAndForget()));

            // Draws the counter once right away, then again on every body edit.
            OnBodyChanged();
            DataContextDisposables.Add(_bodyInputField
                .OnValueChangedAsObservable()
                .Subscribe(_ => OnBodyChanged()));
            // Shows capacity as Top/Bottom; for example, a Top of 3 and a Bottom of 10 gives
            // "3/10".
            _capacityValueText.text = $"{value.Capacity.Top}/{value.Capacity.Bottom}";
        }

        IEnumerator ConfirmReturnIterator(AllianceBoardCreationPageModel model)
        {
            // With nothing changed, the page is left without asking.
            if (!IsChanged(model))
            {
                _awaitReturnTcs.TrySetResult(null);
                yield break;
            }

            // The wording depends on whether new or edited content would be thrown away.
            var message = model.IsNew ? ScriptLocalization.TermDefinition_AllianceBoardCreationPage.ProceedToDiscardEnteredContent : ScriptLocalization.TermDefinition_AllianceBoardCreationPage.ProceedToDiscardEditedContent;

            var t = this.GetDialogGroup()
                .ShowWarningMessageAsync(
                    message, NavigatableDialogs.CommonDialogMode.YesNo);

            yield return t;

            // Answering No keeps the user on the page with their input intact.
            if (t.Result == false)
                yield break;

            _awaitReturnTcs.TrySetResult(null);
        }

        IEnumerator SendIterator(AllianceBoardCreationPageModel model)
        {
            // Validation runs in order: empty subject, then empty body, then unchanged content.
            // The first failure shows its warning and stops.
            if (string.IsNullOrEmpty(_subjectInputField.text))
            {
                yield return this.GetDialogGroup()
                    .ShowWarningMessageAsync(
                        I2.Loc.ScriptLocalization.TermDefinition_AllianceBoardCreationPage.SubjectIsEmpty);
                yield break;
            }
            if (string.IsNullOrEmpty(_bodyInputField.text))
            {
                yield return this.GetDialogGroup()
                    .ShowWarningMessageAsync(
                        I2.Loc.ScriptLocalization.TermDefinition_AllianceBoardCreationPage.BodyIsEmpty);
                    yield break;
            }

            // Stops a resend of content equal to the defaults, which for an edit is the original
            // post.
            if (!IsChanged(model))
            {
                yield return this.GetDialogGroup()
                    .ShowWarningMessageAsync(
                        I2.Loc.ScriptLocalization.TermDefinition_AllianceBoardCreationPage.ContentIsSameAsBeforeEdit);
                yield break;
            }

            // The return completes only when the send succeeds, so after a failure the page stays
            // open with the entered text.
            yield return model.SendAsync(_subjectInputField.text, _bodyInputField.text, _importantToggle.IsOn)
                .OnSuccess(() => _awaitReturnTcs.TrySetResult(null));
        }

        bool IsChanged(AllianceBoardCreationPageModel model)
        {
            // A difference in any one of subject, body or pin state from the model's defaults
            // counts as a change.
            return _subjectInputField.text != model.DefaultSubject ||
                _bodyInputField.text != model.DefaultBody ||
                _importantToggle.IsOn != model.DefaultImportant;
        }

        void OnBodyChanged()
        {
            // If the limit were 200, 150 characters would show "150/200" in gray, while reaching
            // 200 would turn it red. Count() and Length give the same character count here.
            _bodyCountText.text = $"{_bodyInputField.text.Count()}/{ViewConstants.AllianceBoardBodyCharacterLimit}".ToRichText(
                _bodyInputField.text.Length < ViewConstants.AllianceBoardBodyCharacterLimit ?
                    ColorConstants.Gray : ColorConstants.Red);
        }

        void SetTitle(string value)
        {

            _titleText.text = value;
        }

        void SetDefaultSubject(string value)
        {
            // With no default, the placeholder shows the generic label and the field is left
            // unchanged. With a default, the placeholder and the field both get it, so clearing
            // the field reveals the original text as the placeholder.
            if(string.IsNullOrEmpty(value))
            {
                _subjectPlaceholderText.text = ScriptLocalization.TermDefinition_AllianceBoardCreationPage.Subject;
            }
            else
            {
                _subjectPlaceholderText.text = value;
                _subjectInputField.text = value;
            }
        }

        void SetDefaultBody(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                // Same rule as the subject: an empty default keeps the generic label and does not
                // touch the field.
                _bodyPlaceholderText.text = ScriptLocalization.TermDefinition_AllianceBoardCreationPage.Body;
            }
            else
            {
                _bodyPlaceholderText.text = value;
                _bodyInputField.text = value;
            }
        }

        void SetDefaultImportant(bool value)
        {
            _importantToggle.IsOn = value;
        }

        public Task AwaitReturn(CancellationToken ct)
        {
            ct.Register(_awaitReturnTcs);
            return _awaitReturnTcs.Task;
        }
    }
}
