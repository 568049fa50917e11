/*
 * Wraps three coroutine-driven field dialog flows as Tasks through TaskHelper.StartCoroutine, each
 * iterator reporting its outcome via a setResult callback. MarchAsync optionally plays a pending
 * news drama, builds dialog arguments, shows a modal result dialog and hands the result to the
 * caller's closing callback to pick a TransitionKey. TeleportAsync and SummonFieldBossAsync run an
 * ordered chain of checks on a FieldCellDialogModel, show a warning and stop at the first that
 * fails, and otherwise open the consumable-use dialog. On every early stop setResult is not
 * called.
 */
using System;
using System.Collections;
using System.Threading;
using System.Threading.Tasks;
using I2.Loc;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.Common;
using Belsavio.DataModels;
using static Belsavio.DataModels.ConsumableCode;
using Belsavio.Models;
using Belsavio.Pages;
using Belsavio.Pages.Field;
using SystemAsync;
using TaskNavigation.Behaviours;
using TaskNavigation.Navigatables.Dialogs;
using TaskStateMachine;

namespace Belsavio.Pages.Field
{
    public static partial class FieldDialogExtensions
    {
        /// <summary>
        /// ignoreDrama skips the news-drama step entirely; tDialogArgs is invoked only after any
        /// drama has finished.
        /// </summary>
        public static Task<TransitionKey> MarchAsync<TPage, TResult>(
            this TPage page,
            bool ignoreDrama,
            AsyncFunc<FieldDialogArgs<TResult>> tDialogArgs,
            CancellationToken ct) where TPage : PageViewBase<MainScene>
        {
            return TaskHelper.StartCoroutine<TransitionKey>(
                   c => MarchIterator(page, c, ignoreDrama, tDialogArgs, ct));
        }

        /// <summary>
        /// Steps run strictly in order: drama, argument building, OnDataContextChanging, modal
        /// dialog, OnClosing, OnClosedAsync, and each waits for the previous task before
        /// continuing.
        /// </summary>
        static IEnumerator MarchIterator<TPage, TResult>(
            this TPage page, 
            Action<TransitionKey> setResult, 
            bool ignoreDrama,
            AsyncFunc<FieldDialogArgs<TResult>> tDialogArgs,
            CancellationToken ct) where TPage : PageViewBase<MainScene>
        {
            var scene = page.MainScene;
            var dramaMng = scene.GetDataBagValue<DramaManager>();
            if (!ignoreDrama)
            {
                var dramaT = dramaMng.PopDirectNewsDramaAsync(ct: ct);
                yield return dramaT;

                // A true result from PopDirectNewsDramaAsync clears IsRetain on the drama manager;
                // a false result leaves it unchanged.
                if (dramaT.Result) dramaMng.IsRetain = false;
            }

            var dialogArgsT = tDialogArgs(ct);
            yield return dialogArgsT;

            var dialogArgs = dialogArgsT.Result;
            dialogArgs.OnDataContextChanging.Invoke();

            var group = scene.NativeDialogGroup;
            // The modal dialog is cancelled by the token carried in dialogArgs, while the drama,
            // argument building and OnClosedAsync use ct.
            var resultT = group.ShowModalResultDialogAsync<TResult>(dialogArgs.DialogModel, dialogArgs.CancellationToken);
            yield return resultT;

            var result = resultT.Result;
            dialogArgs.OnClosing.Invoke();

            var transitT = dialogArgs.OnClosedAsync(result, ct);
            yield return transitT;

            var transit = transitT.Result;
            // The only place the task gets its result, so the returned TransitionKey is exactly
            // what OnClosedAsync produced.
            setResult(transit);
        }

        public static Task<TeleporterType?> TeleportAsync(
            this FieldCellDialogModel model,
            DialogGroup group,
            ConsumableUseDialogManager consumableUseDialogManager,
            CancellationToken ct)
        {
            return TaskHelper.StartCoroutine<TeleporterType?>(
                   c => TeleportIterator(c, model, group, consumableUseDialogManager, ct));
        }

        static IEnumerator TeleportIterator(
            Action<TeleporterType?> setResult,
            FieldCellDialogModel model,
            DialogGroup group,
            ConsumableUseDialogManager consumableUseDialogManager,
            CancellationToken ct)
        {
            // Starting teleporter type taken from the required item; a watched Normal world may
            // replace it below.
            var type = model.RequiredTeleportItem.ToTeleporterType();

            // The player-count, army-gathering and world-type checks apply only while the world is
            // being watched.
            if (model.World.IsWatching)
            {
                if (model.World.IsMax)
                {
                    yield return group.ShowWarningMessageAsync(ScriptLocalization.TermDefinition_FieldCellDialog.CannotTeleportBecauseNumberOfPlayersReachedTheMaximumOfHowManyPlayersThisWorldCanSupport);
                    yield break;
                }

                if (model.HasJobCollection)
                {
                    yield return group.ShowWarningMessageAsync(ScriptLocalization.TermDefinition_FieldCellDialog.CannotTeleportWhileArmyIsGathering);
                    yield break;
                }

                switch (model.World.WorldType)
                {
                    // In a watched Normal world the player needs a beginner teleporter and the
                    // item must map to Normal; then the type becomes Beginners, so an item mapping
                    // to Normal ends up calling ShowTeleportAsync with Beginners and the task
                    // returns Beginners.
                    case WorldType.Normal:
                        if (!model.HasBeginnersTeleporter)
                        {
                            yield return group.ShowWarningMessageAsync(ScriptLocalization.TermDefinition_FieldCellDialog.CannotTeleportBecauseYouDoNotHaveBeginnerTeleportBeginnerTeleportCanBeUsedWhileYourCastleLevelIsOrBelowSix);
                            yield break;
                        }

                        if (type != TeleporterType.Normal)
                        {
                            yield return group.ShowWarningMessageAsync(ScriptLocalization.TermDefinition_FieldCellDialog.CannotDirectlyTeleportToThisLocationOfOtherWorld);
                            yield break;
                        }
                        type = TeleporterType.Beginners;
                        break;
                    case WorldType.Pvp:
                        // A watched Pvp world throws InvalidProgramException instead of showing a
                        // warning.
                        throw new System.InvalidProgramException("ボタンが表示されていないはずなのでここには到達しないはず");
                    // Other world types keep the type derived from the required item.
                    default:
                        break;
                }
            }

            // A null CanOccupy counts as occupiable; only an explicit false blocks the teleport.
            if (!(model.Master.CanOccupy ?? true))
            {
                yield return group.ShowWarningMessageAsync(ScriptLocalization.TermDefinition_FieldCellDialog.CannotTeleportToThisLocation);
                yield break;
            }

            if (!model.CanTeleport)
            {
                yield return group.ShowWarningMessageAsync(ScriptLocalization.TermDefinition_FieldCellDialog.CannotTeleportWhileArmyHasBeenDispatched);
                yield break;
            }
            
            var teleport = consumableUseDialogManager.ShowTeleportAsync(model.World.Id, model.Position.AsPosition(), type, ct);
            yield return teleport;

            // The result is set only when the consumable dialog reports success, and it is the
            // possibly replaced type, not the item's original mapping.
            if (teleport.Result)
            {
                setResult(type);
            }
        }

        public static Task<bool> SummonFieldBossAsync(
            this FieldCellDialogModel model,
            DialogGroup group,
            ConsumableUseDialogManager consumableUseDialogManager,
            CancellationToken ct)
        {
            return TaskHelper.StartCoroutine<bool>(
                   c => SummonFieldBossIterator(c, model, group, consumableUseDialogManager, ct));
        }

        static IEnumerator SummonFieldBossIterator(
            Action<bool> setResult,
            FieldCellDialogModel model,
            DialogGroup group,
            ConsumableUseDialogManager consumableUseDialogManager,
            CancellationToken ct)
        {
            // Checks run in order alliance membership, position, adjacency, and the first failure
            // shows its warning and ends the flow.
            if (!model.PlayerJoinedAlliance)
            {
                yield return group.ShowWarningMessageAsync(ScriptLocalization.TermDefinition_FieldCellDialog.UnsummonableUnlessMemberOfAllianceWarning);
                yield break;
            }

            // Requiring RequiredSummonableAreaType to have a value here is what keeps the .Value
            // read below from throwing.
            if (!(model.Master.CanOccupy ?? true) || !model.RequiredSummonableAreaType.HasValue)
            {
                yield return group.ShowWarningMessageAsync(ScriptLocalization.TermDefinition_FieldCellDialog.UnsummonablePositionWarning);
                yield break;
            }

            if (!model.IsAdjacentToPlayer)
            {
                yield return group.ShowWarningMessageAsync(ScriptLocalization.TermDefinition_FieldCellDialog.UnsummonableUnlessAdjacentPositionWarning);
                yield break;
            }

            var t = consumableUseDialogManager.ShowSummonFieldBossAsync(model.World.Id, model.Position.AsPosition(), model.RequiredSummonableAreaType.Value, ct);
            yield return t;

            // A false result from the summon dialog leaves setResult uncalled, just like the
            // warning paths.
            if (t.Result)
            {
                setResult(true);
            }
        }
    }
}
