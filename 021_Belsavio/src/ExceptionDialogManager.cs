/*
 * Queues application exceptions and shows them one at a time as error dialogs, running as a
 * coroutine that works from the front of the queue. Enqueue appends to the queue, and ShowAsync
 * starts ShowIterator. The iterator reports each shown exception's type before its dialog opens
 * and the dialog's result after it closes, then hands the highest-priority exception it saw to a
 * final callback. Priority comes from a table where a smaller number ranks higher. In development
 * mode, messages include inner exceptions, and common dialogs get an extra button that copies
 * their description to the clipboard.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using I2.Loc;
using WelneLio;
using Belsavio.Platforms;
using WelneLio.UI.Controls;
using Belsavio.DataModels;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine;

namespace Belsavio
{
    class ExceptionDialogManager
    {
        /// <summary>
        /// A lazy sequence, not a materialized list: each Concat or Skip wraps the previous one, so
        /// Any and First re-run the whole chain. Assigning a new empty list is what clears it.
        /// </summary>
        private IEnumerable<Belsavio.DataModels.ApplicationException> _exceptions = new List<Belsavio.DataModels.ApplicationException>();
        /// <summary>
        /// Types missing from this table never replace the current highest-priority exception, and
        /// a missing type held as highest is never replaced. InvalidUserData and MiddlewareFailure
        /// tie at 4, and on a tie the earlier exception is kept.
        /// </summary>
        private readonly Dictionary<int, int> _exceptionLevelTable = new Dictionary<int, int>
        {
            {(int)ApplicationErrorType.StorageAuthenticationFailed, 0}, // 設定したエラーの中で最優先
            {(int)ApplicationErrorType.DecryptFailure, 1},
            {(int)ApplicationErrorType.WebQueryHeader, 2},
            {(int)ApplicationErrorType.InvalidApplicationState, 3},
            {(int)ApplicationErrorType.InvalidUserData, 4},
            {(int)ApplicationErrorType.MiddlewareFailure, 4},
            {(int)ApplicationErrorType.ContactCustomerSupport, 5},
            {(int)ApplicationErrorType.TimeLimitReached, 6},
            {(int)ApplicationErrorType.ApiTokenChanged, 7},
            {(int)ApplicationErrorType.ConditionFailure, 8},
            {(int)ApplicationErrorType.UnsupportedTable, 9}
        }; // 小さいほど優先度が高い

        private readonly DialogGroup _group;
        private readonly GameObject _errorDialogParent;
        private readonly bool _isDevelopmentMode;

        /// <summary>
        ///     コンストラクタ
        /// </summary>
        public ExceptionDialogManager(DialogGroup group, GameObject errorDialogParent, bool isDevelopmentMode)
        {
            _group = group;
            _errorDialogParent = errorDialogParent;
            _isDevelopmentMode = isDevelopmentMode;
            if (_isDevelopmentMode)
            {
                // For dialogs whose data context is a common dialog model, adds a button at offset
                // (-200, -200). Its first click reads the clipboard controller from the dialog's
                // data bag and copies the model's Description.
                _group.DialogDataContextChanging
                    .Where(args => args.DataContext is ICommonDialogModelBase)
                    .Subscribe(
                        args =>
                        {
                            var task =
                                args.Dialog.gameObject.CreateButton("クリップボードにコピー", -200, -200);
                            task.OnSuccess(b =>
                                b.Click.ToFirstTask(args.Dialog.NavigationToken).OnSuccess(() =>
                                {
                                    var clipboardController = ((IComposite)args.Dialog).GetDataBagValue<IClipboardController>();
                                    clipboardController.CopyToClipboard(
                                        ((ICommonDialogModelBase) args.DataContext).Description);
                                }));
                        });
            }
        }

        public void Enqueue(IEnumerable<Belsavio.DataModels.ApplicationException> exceptions)
        {
            // The given sequence is only chained on, so it is enumerated again on later reads
            // until the queue is replaced.
            _exceptions = _exceptions.Concat(exceptions);
        }

        public Task ShowAsync(
            Action<ApplicationErrorType> errorDialogShowingCallback, 
            Action<ExceptionDialogResult> errorDialogClosedCallback, 
            Action<Belsavio.DataModels.ApplicationException> reactionToHighestPriority)
        {
            // All three callbacks are invoked from inside the iterator while the returned task
            // runs.
            return ShowIterator(errorDialogShowingCallback, errorDialogClosedCallback, reactionToHighestPriority).StartCoroutine();
        }

        private IEnumerator ShowIterator(
            Action<ApplicationErrorType> errorDialogShowingCallback,
            Action<ExceptionDialogResult> errorDialogClosedCallback,
            Action<Belsavio.DataModels.ApplicationException> reactionToHighestPriority)
        {
            // Priority is tracked before the duplicate and empty-message checks, so skipped
            // exceptions and ones whose dialog failed can still become the highest priority.
            Belsavio.DataModels.ApplicationException highestLevel = null;
            var lastMessage = (string)null;
            while (_exceptions.Any())
            {
                var exception = _exceptions.First();
                // Example: the queue holds ApiTokenChanged (7), DecryptFailure (1), then
                // UnsupportedTable (9). The first is taken because nothing is held yet. The second
                // replaces it because 7 > 1. The third does not, because 1 > 9 is false.
                if (highestLevel == null ||
                    _exceptionLevelTable.ContainsKey((int)highestLevel.Type) &&
                    _exceptionLevelTable.ContainsKey((int)exception.Type) &&
                    _exceptionLevelTable[(int)highestLevel.Type] > _exceptionLevelTable[(int)exception.Type]
                )
                    highestLevel = exception;

                var message = exception.GetMessage();
                if (_isDevelopmentMode)
                    message = exception.GetMessageWithInternalExceptions();

                // This is compared only with the last shown message, so A, A, B shows two dialogs
                // but A, B, A shows three. Because empty messages are dropped here, the empty
                // check in the default branch is not reached through this loop.
                if (lastMessage == message || string.IsNullOrEmpty(message))
                {
                    _exceptions = _exceptions.Skip(1);
                    continue;
                }
                lastMessage = message;

                // Runs before the short delay, so handlers registered by the callback are in place
                // when the dialog opens.
                errorDialogShowingCallback(exception.Type);

                // エラー処理で待機する独自処理に備えて、短くウェイトを挟む。
                // それでも動きがおかしい場合は、ウェイト回数を増やすなどの調整を必要とする場合がある。
                yield return Task.Delay(1);

                Task<ExceptionDialogResult> t;
                try
                {
                    // ApiTokenChanged ignores the exception's message and shows a fixed localized
                    // text. ConditionFailure and ContactCustomerSupport use the message in their
                    // own dialogs. Every other type gets a generic confirmation dialog.
                    switch (exception.Type)
                    {
                        case ApplicationErrorType.ApiTokenChanged
                            : // API認証失敗（Dynamoにアクセスするトークンの破損） → プレイ中のデータ破棄もとい、Dynamo側のデータの初期化が必要
                            t = ShowShouldInitializeErrorDialog();
                            break;
                        case ApplicationErrorType.ConditionFailure
                            : // Dynamoにアクセスするトークンの有効期限切れ。新規プレイ開始やログインといった、Dynamoデータ変更操作以外のものをさせないように強要。
                            t = ShowMustInitializeErrorDialog(message);
                            break;
                        case ApplicationErrorType.ContactCustomerSupport:
                            t = ShowContactCustomerSupportErrorDialog(message);
                            break;
                        default:
                            if (string.IsNullOrEmpty(message))
                            {
                                t = Task.FromResult(ExceptionDialogResult.None);
                            }
                            else if (exception.IsClientUnexpectedException)
                            {
                                // A true answer maps to None and a false one to SendSupportEmail,
                                // whichever button the dialog binds to each value.
                                t = _group.ShowConfirmationMessageAsync(
                                        message,
                                        CommonDialogMode.Positive,
                                        options: new DialogCreationOptions(_errorDialogParent),
                                        buttonLabels: new[]
                                        {
                                            ScriptLocalization.TermDefinition_ExceptionHandler.ToTitle,
                                            ScriptLocalization.TermDefinition_ExceptionHandler.Continue
                                        })
                                    .OnSuccess(x => (ExceptionDialogResult) (x
                                        ? ExceptionDialogResult.None
                                        : ExceptionDialogResult.SendSupportEmail));
                            }
                            else
                            {
                                // ContinueWith yields None however the dialog task ends, faults
                                // included, so the fault check below never sees a failure from
                                // this dialog.
                                t = _group
                                    .ShowConfirmationMessageAsync(
                                        message,
                                        default(CommonDialogMode),
                                        options: new DialogCreationOptions(_errorDialogParent))
                                    .ContinueWith(_ => ExceptionDialogResult.None);
                            }
                            break;
                    }
                }
                catch (Exception ex)
                {
                    // A synchronous throw while creating a dialog empties the queue. The loop then
                    // ends without calling the closed callback, but the highest-priority reaction
                    // still runs.
                    _exceptions = new List<Belsavio.DataModels.ApplicationException>();
                    continue;
                }

                // An already completed task is read without yielding a frame.
                if (!t.IsCompleted)
                    yield return t;

                // A faulted dialog likewise drops every remaining exception instead of retrying.
                if (t.IsFaulted)
                {
                    _exceptions = new List<Belsavio.DataModels.ApplicationException>();
                    continue;
                }
                errorDialogClosedCallback(t.Result);
                // The head is removed only after its result has been reported.
                _exceptions = _exceptions.Skip(1);
            }
            // Null only when the queue was empty from the start.
            if (highestLevel != null)
                reactionToHighestPriority(highestLevel);
        }

        /// <summary>
        /// Two buttons, Inquiry and PlayNew. A true answer asks for both a support mail and
        /// deletion of the login token, and false asks for deletion alone.
        /// </summary>
        private Task<ExceptionDialogResult> ShowShouldInitializeErrorDialog()
        {
            var message = ScriptLocalization.TermDefinition_ExceptionDialogManager.FailedToFetchPlayDataSelectPlayNewInOrderToStartPlayingNewMakeAnInquiryIfYouDoNotRecognise;
            return _group.ShowConfirmationMessageAsync(
                    message, 
                    CancellationToken.None,
                    CommonDialogMode.Positive,
                    options: new DialogCreationOptions(_errorDialogParent, false, false),
                    buttonLabels:new []
                    {
                        ScriptLocalization.TermDefinition_Common.Inquiry,
                        ScriptLocalization.TermDefinition_ExceptionDialogManager.PlayNew
                    })
                .OnSuccess(ok => ok ? ExceptionDialogResult.SendSupportEmailAndDeleteLoginToken : ExceptionDialogResult.DeleteLoginToken);
        }

        /// <summary>
        /// The only button is Close, and any successful answer maps to DeleteLoginToken.
        /// </summary>
        private Task<ExceptionDialogResult> ShowMustInitializeErrorDialog(string message)
        {
            return _group.ShowConfirmationMessageAsync(
                    message,
                    CancellationToken.None,
                    default(CommonDialogMode),
                    options: new DialogCreationOptions(_errorDialogParent, false, false),
                    buttonLabels: new[]
                    {
                        ScriptLocalization.TermDefinition_Common.Close,
                    })
                .OnSuccess(() => ExceptionDialogResult.DeleteLoginToken);
        }

        /// <summary>
        /// Uses ContinueWith rather than OnSuccess, so SendSupportEmail is returned even if the
        /// dialog task faults or is cancelled.
        /// </summary>
        private Task<ExceptionDialogResult> ShowContactCustomerSupportErrorDialog(string message)
        {
            return _group.ShowConfirmationMessageAsync(
                    message,
                    CancellationToken.None,
                    default(CommonDialogMode),
                    options: new DialogCreationOptions(_errorDialogParent, false, false),
                    buttonLabels: new[] { 
                        ScriptLocalization.TermDefinition_Common.Inquiry,
                    })
                .ContinueWith(_ => ExceptionDialogResult.SendSupportEmail);
        }
    }
}
