/*
 * Loads reinforcement info for one user through the alliance model and turns it into an update for
 * the shared operation-detail base. UpdateLoopInternalIterator awaits GetReinforcementInfoAsync,
 * which uses TaskHelper.StartCoroutine to turn GetReinforcementInfoIterator into a task. Both
 * iterators return without a result or callback once the token is cancelled. The
 * send-reinforcement button and the list text follow the user's reinforcement soldier capacity.
 * Recalling a reinforcement is passed straight to the soldier model.
 */
namespace Belsavio.Pages.AllianceOperation
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Reactive.Linq;
	using System.Threading;
	using System.Threading.Tasks;
	using WelneLio;
	using WelneLio.ComponentModel.Inventories;
	using WelneLio.Inventories;
	using Belsavio.DataModels;
	using Belsavio.Models;

	public class AllianceOperationDetailForAllianceMemberViewModel : AllianceOperationDetailForFieldDetailBase
	{
		private int _userId;

		public AllianceOperationDetailForAllianceMemberViewModel(int userId, User player, AllianceModel alliance, SoldierModel soldier, JobModel jobModel, FieldModel fieldModel) : base(player, alliance, soldier, jobModel, fieldModel, alliance.SmallMasterOperation.BasicReinforcementCount)
		{
			_userId = userId;
			// The button starts disabled and stays so until an update reports a positive soldier
			// capacity.
			SendReinforcementButtonState = SendReinforcementButtonState.Disable;
		}

		public override string Title => I2.Loc.ScriptLocalization.TermDefinition.Reinforcement;

		protected override IEnumerator UpdateLoopInternalIterator(CancellationToken ct, Action<UpdatingParameter> callBack)
		{
			var task = GetReinforcementInfoAsync(ct);
			yield return task;

			if (ct.IsCancellationRequested)
			{
				yield break;
			}

			// The last argument is true only when the viewed user is the player, e.g. Player.Id 5
			// and _userId 5.
			var p = new UpdatingParameter(task.Result.FieldDetail, task.Result.ReinforcementInfo, task.Result.ReinforcementSoldierCapacity,
				OperationSlotCountFraction.Bottom, Player.Id == _userId);
			// With capacity 0 the button is disabled and the not-receivable text is shown, even if
			// reinforcements exist; with positive capacity the text is empty when reinforcements
			// exist and otherwise says there are none.
			if (task.Result.ReinforcementSoldierCapacity > 0)
			{
				SendReinforcementButtonState = SendReinforcementButtonState.Enable;
				ContentListText = task.Result.ReinforcementInfo.HasReinforcement ? string.Empty : I2.Loc.ScriptLocalization.TermDefinition.NoReinforcement;
			}
			else
			{
				SendReinforcementButtonState = SendReinforcementButtonState.Disable;
				ContentListText = I2.Loc.ScriptLocalization.TermDefinition_AllianceOperationDetailView.NotReceivableReinfoce;
			}

			callBack.Invoke(p);
		}

		private Task<GetReinforcementInfoResponse> GetReinforcementInfoAsync(CancellationToken ct)
		{
			return TaskHelper.StartCoroutine<GetReinforcementInfoResponse>(callback => GetReinforcementInfoIterator(ct, callback));
		}

		private IEnumerator GetReinforcementInfoIterator(CancellationToken ct, Action<GetReinforcementInfoResponse> callback)
		{
			var task = AllianceModel.GetReinforcementInfoAsync(_userId, ct);
			yield return task;

			if (ct.IsCancellationRequested)
			{
				yield break;
			}

			// The callback runs only when the token was not cancelled.
			callback(task.Result);
		}

		protected override Task GoBackReinforcementAsync(int reinforcementId)
		{
			return SoldierModel.GoBackReinforcement(reinforcementId);
		}
	}
}
