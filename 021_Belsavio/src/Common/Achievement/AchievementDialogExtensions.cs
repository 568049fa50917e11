/*
 * Coroutine that loads an alliance's achievements and shows them in the achievement dialog,
 * stopping quietly whenever the token is cancelled.
 */
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;
using TaskNavigation.Navigatables.Dialogs;
using Belsavio.Dialog;
using I2.Loc;
using Belsavio.Pages.Alliance;

namespace Belsavio.Common.Achievement
{
    public static class AchievementDialogExtensions
    {

        public static IEnumerator ShowAllianceAchievementDialogIterator(
            this DialogGroup dialog,
            DataModels.AllianceDetail detail,
            AllianceGroupModel model,
            CancellationToken ct)
        {
            // The fetch starts at once. The token only ends the wait; it is not passed to the
            // fetch.
            var achievementTask = model.GetAchievementsAsync(detail.WorldId, detail.Id);

            yield return achievementTask.WaitCoroutine(ct);
            if (ct.IsCancellationRequested)
            {
                yield break;
            }

            yield return achievementTask.AsCoroutine();
            // The alliance constructor marks the dialog as an alliance one, with no leaderboard
            // button and no scores to report.
            var viewModel = new AchievementDialogModel(achievementTask.Result);

            var dialogTask = dialog.ShowDialogAsync(viewModel, ct);
            yield return dialogTask.WaitCoroutine(ct);
            if (ct.IsCancellationRequested)
            {
                yield break;
            }

        }

    }
}
