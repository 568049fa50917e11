/*
 * Shows reinforcements for a crystal castle on top of the shared polling base. Each poll fetches
 * the castle's reinforcement info through AllianceModel and packs it into an UpdatingParameter
 * that the base renders. The same poll sets the list text and the send button state. When the
 * castle's dominating alliance is not the player's alliance, the poll stops the base loop and
 * pushes a CrystalCastleRobbed page-back signal. Recalling a reinforcement uses the crystal-castle
 * call for alliance leaders and the ordinary call for everyone else.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon;
using GeneratedCommon.Tasks;
using WelneLio;
using Belsavio.DataModels;
using WelneLio.Inventories;
using UniRx;
using Belsavio.Models;
using Belsavio.Pages.AllianceOperation;

namespace Belsavio.Pages.AllianceOperation
{
    public class AllianceOperationDetailForCrystalCastleViewModel : AllianceOperationDetailForFieldDetailBase
    {
        public AllianceOperationDetailForCrystalCastleViewModel(User player, AllianceModel alliance, SoldierModel soldier, JobModel jobModel, FieldModel fieldModel)
            : base(player, alliance, soldier, jobModel, fieldModel, 0)
        {
        }

        FieldDetailCrystalCastle FieldDetail => (FieldDetailCrystalCastle) _fieldDetail;

        public override string Title => I2.Loc.ScriptLocalization.TermDefinition.Reinforcement;

        protected override IEnumerator UpdateLoopInternalIterator(CancellationToken ct, Action<UpdatingParameter> callBack)
        {
            var task = GetCrystalCastleReinforcementInfoAsync(ct);
            yield return task;
            // A cancelled poll returns without calling callBack, so it yields no parameter.
            if (ct.IsCancellationRequested)
            {
                yield break;
            }

            var crystalCastle = task.Result.FieldDetail;
            // actual may be null when the castle record is missing; the capacities then fall back
            // to zero and the send button is hidden below. Its leader is null when no alliance
            // holds the castle.
            var actual = crystalCastle.GetCrystalCastleActual();
            // CanGoBack is true only for the leader of the dominating alliance, which lets that
            // player recall any listed reinforcement. For example, a castle with capacity 50000
            // and 10 slots yields fractions of the form n/50000 and m/10.
            var p = new UpdatingParameter(
                crystalCastle,
                task.Result.ReinforcementInfo,
                actual?.CrystalCastleMaster.ReinforcementCapacity ?? 0,
                actual?.CrystalCastleMaster.ReinforcementSlot ?? 0,
                actual != null && Player.Id == actual.DominationAllianceLeader?.Id,
                task.Result.Guard);
            // The text is empty when reinforcements exist, so the empty-list message appears only
            // when there are none.
            ContentListText = task.Result.ReinforcementInfo.HasReinforcement
                ? string.Empty
                : I2.Loc.ScriptLocalization.TermDefinition.NoReinforcement;
            SendReinforcementButtonState =
                actual != null ? SendReinforcementButtonState.Enable : SendReinforcementButtonState.Invisible;
            // The result is handed to the base before the ownership check, so the latest state is
            // rendered even when the page is about to be forced back.
            callBack(p);
            // 攻略されてたら画面を戻す
            if (Player.Alliance != null && task.Result.CrystalCastleDominatedAllianceId != null &&
                task.Result.CrystalCastleDominatedAllianceId == Player.Alliance.Id)
            {
                yield break;
            }

            // The loop is cancelled before the signal is pushed, so the base starts no further
            // poll after the page-back.
            CancelUpdateLoop();
            _forcePageBack.OnNext(AllianceOperationPageBackReason.CrystalCastleRobbed);
        }

        private Task<GetCrystalCastleReinforcementInfoResponse> GetCrystalCastleReinforcementInfoAsync(
            CancellationToken ct)
        {
            // Wraps the fetch iterator as a Task so the caller can yield on it.
            return TaskHelper.StartCoroutine<GetCrystalCastleReinforcementInfoResponse>(callback =>
                GetCrystalCastleReinforcementInfoIterator(ct, callback));
        }

        private IEnumerator GetCrystalCastleReinforcementInfoIterator(CancellationToken ct,
            Action<GetCrystalCastleReinforcementInfoResponse> callback)
        {
            var task = AllianceModel.GetCrystalCastleReinforcementInfoAsync(ct);
            yield return task;
            if (ct.IsCancellationRequested)
            {
                yield break;
            }

            callback(task.Result);
        }

        protected override Task GoBackReinforcementAsync(int reinforcementId)
        {
            // Alliance leaders recall through the crystal-castle call; everyone else uses the
            // ordinary reinforcement recall.
            return Player.IsAllianceLeader
                ? SoldierModel.GoBackCrystalCastleReinforcement(reinforcementId)
                : SoldierModel.GoBackReinforcement(reinforcementId);
        }
    }
}
