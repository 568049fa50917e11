/*
 * Simulates the colosseum trip for the mock. Synchronize, cancel and return each compute a new
 * user state and write a fresh ColosseumInfo into the sync buffer through UpdateColosseumInfo.
 * Each then answers with the confirmed ColosseumInfo difference together with the rest of the
 * pending sync result.
 */
using System;
using System.Threading.Tasks;
using GeneratedCommon.Reflection;
using Belsavio.DataModels;
using Belsavio.DataModels.Mock;

namespace Belsavio.Mock
{
    public partial class ApiFactory
    {
        void InitializeColosseumTeleportMock()
        {
            Api.RegisterSynchronizeColosseumTeleportMock(SynchronizeColosseumTeleport);
            Api.RegisterCancelColosseumTeleportMock(CancelColosseumTeleport);
            Api.RegisterReturnFromColosseumMock(ReturnFromColosseum);
        }

        /// <summary>
        /// Each synchronization moves the trip one step on: waiting for the teleport (which can be
        /// cancelled), teleporting, then joining the colosseum for an hour, from which the user can return.
        /// </summary>
        Task<SynchronizeColosseumTeleportResponse> SynchronizeColosseumTeleport(SynchronizeColosseumTeleportRequest arg)
        {
            var syncDiff = GetSyncDifferenceBuffer();
            // No stored info counts as None.
            var state = syncDiff.Repository.ColosseumInfo.Item?.ColosseumStateForUser ?? ColosseumStateForUser.None;
            // Traced from None: WaitingForTeleport, then Teleporting, then Joining, where further
            // calls stay. Returned, or any other state, starts over at WaitingForTeleport.
            switch (state)
            {
                case ColosseumStateForUser.WaitingForTeleport:
                    state = ColosseumStateForUser.Teleporting;
                    break;
                case ColosseumStateForUser.Teleporting:
                case ColosseumStateForUser.Joining:
                    state = ColosseumStateForUser.Joining;
                    break;
                default:
                    state = ColosseumStateForUser.WaitingForTeleport;
                    break;
            }
            UpdateColosseumInfo(syncDiff, state);
            // ColosseumInfo is confirmed on its own before Confirm gathers the remaining
            // differences; cancel and return use the same order.
            return WithDelay(new SynchronizeColosseumTeleportResponse(syncDiff.ConfirmOnce(SyncRepositoryProperties.ColosseumInfo).ColosseumInfo, syncDiff.Confirm()));
        }

        Task<CancelColosseumTeleportResponse> CancelColosseumTeleport(CancelColosseumTeleportRequest arg)
        {
            var syncDiff = GetSyncDifferenceBuffer();
            // A missing info or a false flag both refuse the cancel; a successful cancel puts the
            // user back to None.
            if (syncDiff.Repository.ColosseumInfo.Item?.CanCancelTeleport != true)
                throw new DataModels.ApplicationException(ApplicationErrorType.None, "コロッセオへの移動はキャンセルできません。");

            UpdateColosseumInfo(syncDiff, ColosseumStateForUser.None);
            return WithDelay(new CancelColosseumTeleportResponse(syncDiff.ConfirmOnce(SyncRepositoryProperties.ColosseumInfo).ColosseumInfo, syncDiff.Confirm()));
        }

        /// <summary>
        /// Answers no colosseum info when the user was not in the colosseum.
        /// </summary>
        Task<ReturnFromColosseumResponse> ReturnFromColosseum(Null arg)
        {
            var syncDiff = GetSyncDifferenceBuffer();
            // When returning is not allowed nothing is written, and the call still succeeds.
            if (syncDiff.Repository.ColosseumInfo.Item?.CanReturnFromColosseum == true)
                UpdateColosseumInfo(syncDiff, ColosseumStateForUser.Returned);
            return WithDelay(new ReturnFromColosseumResponse(syncDiff.ConfirmOnce(SyncRepositoryProperties.ColosseumInfo).ColosseumInfo, syncDiff.Confirm()));
        }

        static void UpdateColosseumInfo(SyncDifferenceBuffer syncDiff, ColosseumStateForUser state)
        {
            var joining = state == ColosseumStateForUser.Joining;
            // The colosseum state is always Opening. The flag after the user state is set only
            // while waiting for teleport. Joining sets the next flag and an end time one hour from
            // now; in other states the end time is null.
            syncDiff.Update(SyncRepositoryProperties.ColosseumInfo, new ColosseumInfo(ColosseumState.Opening, state,
                state == ColosseumStateForUser.WaitingForTeleport, joining, null, null, joining ? DateTimeOffset.Now.AddHours(1) : (DateTimeOffset?)null));
        }
    }
}
