/*
 * Runs stored collaboration codes through server validation and, where required, activation, and
 * shows a dialog for each outcome. ActivateAllCollaborationCodesAsync walks a snapshot of the
 * stored codes and deletes each one whose pass returns true, while ActivateCollaborationCodeAsync
 * runs a single pass and ignores its result. Both go through TryActivateCollaborationCodeAsync,
 * which awaits validation before activation, so the two server calls happen in order and codes are
 * handled one at a time. All state lives in the game's CollaborationModel, reached through the
 * Model property.
 */
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;

using GeneratedCommon.Tasks;

using WelneLio;

using Belsavio.DataModels;
using Belsavio.Dialog;
using Belsavio.Models;
using Belsavio.Pages;

using UnityEngine;

namespace Belsavio.Controls
{
    public class CollaborationCodeActivator
    {
        private readonly DialogModelFactory _dialogModelFactory;
        private readonly GameModel _game;

        public CollaborationCodeActivator(GameModel game, DialogModelFactory dialogModelFactory)
        {
            _game = game;
            _dialogModelFactory = dialogModelFactory;
        }

        /// <summary>
        /// Read from the game on every access, so it always follows whatever CollaborationModel the
        /// game holds at that moment.
        /// </summary>
        CollaborationModel Model => _game.Collaboration;



        [SuppressMessage("Usage", "GFU009:URパックとのデッドロックが発生する恐れ", Justification = "")]
        public async Task ActivateAllCollaborationCodesAsync(IDialogUser view)
        {
            // Copied into an array before the loop because the loop body deletes codes from the
            // model while iterating.
            var codes = Model.GetCollaborationCodes().ToArray();
            foreach (var code in codes)
            {
                // A code is deleted only when its activation pass succeeds; a failed
                // request leaves it stored for a later pass.
                if (await TryActivateCollaborationCodeAsync(view, code))
                {
                    Model.DeleteCollaborationCode(code.Id);
                }
            }
        }


        [SuppressMessage("Usage", "GFU009:URパックとのデッドロックが発生する恐れ", Justification = "")]
        public async Task ActivateCollaborationCodeAsync(IDialogUser view, CollaborationCode code)
        {
            // The result is discarded, so a successful pass does not delete the code here; only
            // the invalid-code branch of validation removes it.
            await TryActivateCollaborationCodeAsync(view, code);
        }

        [SuppressMessage("Usage", "GFU009:URパックとのデッドロックが発生する恐れ", Justification = "")]
        private async Task<bool> TryActivateCollaborationCodeAsync(IDialogUser view, CollaborationCode code)
        {
            var validated = await Model.ValidateCollaborationCodeAsync(code)
                .CatchIgnore((ApplicationException e) => view
                    .OpenWebCommonErrorDialogAsync(e.Message));
            // A null result or an internal error result ends the pass with false before this
            // method shows any dialog of its own.
            if ((validated is null) || (validated.Value.InternalErrorResult is not null))
            {
                return false;
            }
            // An invalid code is deleted here and false is returned, so the caller does not try to
            // delete it a second time.
            if (validated.Value.IsValid is false)
            {
                await _dialogModelFactory.Create<CollaborationCodeInvalidDialogModel>().LaunchAsync(view);
                Model.DeleteCollaborationCode(code.Id);
                return false;
            }

            // Codes that need no activation stop here after validation; returning true lets the
            // caller delete them.
            var isActivateRequired = Model.IsActivateRequiredCollaborationCode(code.Id);
            if (isActivateRequired is false)
            {
                // アクティベートが不要なコードは1回のみ有効化される
                return true;
            }
            
            var activated = await Model.ActivateCollaborationCodeAsync(code)
                .CatchIgnore((ApplicationException e) => view
                    .OpenWebCommonErrorDialogAsync(e.Message));
            if ((activated is null) || (activated.Value.InternalErrorResult is not null))
            {
                return false;
            }

            var activateResult = activated.Value.ActivateResult;
            // Every result that reaches this chain, including InvalidCode and Unknown, shows its
            // dialog and then falls through to SetIsActivate and true; any value other than the
            // three named ones gets the activation dialog.
            if (activateResult == ActivateCollaborationCodeResponse.Result.InvalidCode)
            {
                await _dialogModelFactory.Create<CollaborationCodeInvalidDialogModel>().LaunchAsync(view);
            }
            else if (activateResult == ActivateCollaborationCodeResponse.Result.AlreadyActivateUser)
            {
                await _dialogModelFactory.Create<CollaborationCodeAlreadyActivateDialogModel>().LaunchAsync(view);
            }
            else if (activateResult == ActivateCollaborationCodeResponse.Result.Unknown)
            {
                await view.OpenWebCommonErrorDialogAsync("Unknown");
            }
            else
            {
                await _dialogModelFactory.Create<CollaborationCodeActivateDialogModel>().LaunchAsync(view);
            }

            Model.SetIsActivate(code.Id, true);
            return true;
        }
    }
}
