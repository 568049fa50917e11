/*
 * Coroutine-style extension iterators on DialogGroup that show the alliance member and applicant
 * dialogs modally. Each starts ShowModalResultDialogAsync, yields a continuation that logs any
 * fault through Debug.LogException, and then reads the dialog's result. The member dialog's User
 * is handed to an optional callback. The applicant dialog's bool decides whether onConfirmed runs.
 */
namespace Belsavio.Pages.Alliance
{
    #region AllianceGroupModelExtensions

    using System;
    using System.Collections;

    using System.Threading;

    using GeneratedCommon;

    using I2.Loc;

    using WelneLio;

    using Belsavio.DataModels;
    using Belsavio.Views.User;

    using TaskNavigation;
    using TaskNavigation.Navigatables;
    using TaskNavigation.Navigatables.Dialogs;
    using UnityEngine;

    internal static class AllianceGroupModelExtensions
    {
        #region Methods

        internal static IEnumerator ShowMemberDialogIterator(
            this DialogGroup dialogGroup,
            AllianceMemberDialogModel model,
            Action<User> callback,
            CancellationToken ct)
        {
            // The cancellation token goes to the dialog call; the iterator does not check it
            // itself.
            var resultTask = dialogGroup.ShowModalResultDialogAsync<User>(model, ct);
            // The yielded continuation completes only after resultTask does, so the next step
            // reads a finished task.
            yield return resultTask.ContinueWith(t => { if (t.IsFaulted) Debug.LogException(t.Exception); });

            // The callback is optional; the User result is passed through unchanged.
            if (callback != null)
            {
                callback(resultTask.Result);
            }
        }

        /// <summary>
        /// Shows the applicant dialog exclusively; onConfirmed runs once it closes with a confirmed change.
        /// </summary>
        internal static IEnumerator ShowApplicantDialogIterator(
            this DialogGroup dialogGroup,
            AllianceApplicantDialogModel model,
            Action onConfirmed,
            CancellationToken ct)
        {
            var resultTask = dialogGroup.ShowModalResultDialogAsync<bool>(model, ct);
            yield return resultTask.ContinueWith(t => { if (t.IsFaulted) Debug.LogException(t.Exception); });

            // A false result or a null onConfirmed skips the action.
            if (resultTask.Result && onConfirmed != null)
            {
                onConfirmed();
            }
        }

        #endregion
    }

    #endregion
}
