/*
 * Dialog-flow extensions: a message after joining or requesting to join an alliance, and an
 * equipment-capacity shortage sequence. The sequence wraps an iterator as a Task through
 * TaskHelper.StartCoroutine. The iterator shows the shortage dialog via
 * ShowEquipmentCapacityLackAsync, waits for the player's choice, and reports a TransitionKey
 * through a callback that becomes the Task's result.
 */
using System.Threading.Tasks;
using Belsavio.Common;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine;
using UniRx;
using System;
using WelneLio;
using I2.Loc;
using Belsavio.DataModels;
using Belsavio.Controls;
using Belsavio.Dialog;
using TaskStateMachine;
using System.Threading;
using System.Collections;

namespace Belsavio.Common
{
    public static class CommonDialogExtensions
    {
        public static Task ShowJoinRequestedMessageDialog(
            this DialogGroup manager,
            AllianceOutline outline,
            bool isjoined)
        {
            // isjoined picks between the joined and join-requested formats, and both insert the
            // alliance's display name.
            string message = isjoined ?
                string.Format(
                    ScriptLocalization.TermDefinition_AllianceConfirmationDialog.JoinedFormat,
                    outline.GetDisplayName()) :
                string.Format(
                    ScriptLocalization.TermDefinition_AllianceConfirmationDialog.JoinRequestedFormat,
                    outline.GetDisplayName());

            return manager.ShowConfirmationMessageAsync(message);
        }

        public static Task<TransitionKey> ShowEquipmentCapacityLackSequenceAsync(
            this IConsumableDialogUser user,
            int totalEquipmentCount,
            InventoryCapacity capacity,
            CancellationToken ct)
        {
            return WelneLio.TaskHelper.StartCoroutine<TransitionKey>(callback =>
                ShowEquipmentCapacityLackSequenceIterator(
                    user,
                    totalEquipmentCount,
                    capacity,
                    ct,
                    callback),
                ct);
        }

        static IEnumerator ShowEquipmentCapacityLackSequenceIterator(
            IConsumableDialogUser user,
            int totalEquipmentCount,
            InventoryCapacity capacity,
            CancellationToken ct,
            Action<TransitionKey> callback)
        {
            var t = user.GetDialogGroup().ShowEquipmentCapacityLackAsync(
                totalEquipmentCount,
                capacity,
                ct);
            // Yielding the task suspends the coroutine until the task ends, so t.Result is read
            // only afterwards.
            yield return t;

            switch (t.Result)
            {
                // After the capacity extension dialog finishes, break falls through to the None
                // callback, so extending leads to no screen transition.
                case ConfirmationEquipmentCapacityDialogMenuResult.Extend:
                    yield return user
                        .GetConsumableDialogManager()
                        .ShowCapacityExtensionAsync(CapacityExtensionIndex.Equipment);

                    break;

                // Sell reports the Equipment transition, and yield break skips the None callback
                // below, so the callback runs once on this path; any result other than Extend or
                // Sell also ends with None.
                case ConfirmationEquipmentCapacityDialogMenuResult.Sell:
                    callback(new TransitionKey("Equipment"));
                    yield break;
            }

            callback(TransitionKey.None);
        }

        public static Task<ConfirmationEquipmentCapacityDialogMenuResult> ShowEquipmentCapacityLackAsync(
            this DialogGroup manager,
            int totalEquipmentCount,
            InventoryCapacity capacity,
            CancellationToken ct)
        {
            return WelneLio.TaskHelper.StartCoroutine<ConfirmationEquipmentCapacityDialogMenuResult>(
                callback => ShowEquipmentCapacityLackIterator(
                    manager,
                    totalEquipmentCount,
                    capacity,
                    ct,
                    callback));
        }

        static IEnumerator ShowEquipmentCapacityLackIterator(
            DialogGroup manager,
            int totalEquipmentCount,
            InventoryCapacity capacity,
            CancellationToken ct,
            Action<ConfirmationEquipmentCapacityDialogMenuResult> setResult)
        {
            // The dialog model is built from the item count and capacity, and the chosen menu
            // result becomes this Task's result through setResult.
            var model = new EquipmentCapacityLackDialogModel(totalEquipmentCount, capacity);

            var t = manager.ShowModalResultDialogAsync<ConfirmationEquipmentCapacityDialogMenuResult>(model);
            // The token is applied here through WaitAsync, since the StartCoroutine call above is
            // not given it.
            yield return t.WaitAsync(ct);

            setResult(t.Result);
        }
    }
}
