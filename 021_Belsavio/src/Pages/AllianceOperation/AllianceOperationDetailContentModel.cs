/*
 * Row model for a reinforcement received from another player. It passes that player and the
 * reinforcement's soldiers to the base, with no hero, and allows cancelling when canGoBack is set.
 * Cancelling calls the injected go-back delegate with this row's Id. Job, progress and remaining
 * time are null, so the row never shows as marshaling.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using I2.Loc;
using WelneLio;
using WelneLio.Inventories;
using Belsavio.Common.Profile;
using Belsavio.DataModels;
using Belsavio.Models;
using Belsavio.Views.Hero;
using Belsavio.Views.Thumbnail;
using Belsavio.Views.User;
using WelneLio.ComponentModel;
using SystemAsync;

namespace Belsavio.Pages.AllianceOperation
{
	public class AllianceOperationDetailContentModel : AllianceOperationDetailContentModelBase
	{
		private ReinforcementReceived _reinforcement;
		private readonly AsyncAction<int> _goBackReinforcementAsync;

		public AllianceOperationDetailContentModel(ReinforcementReceived reinforcement, bool canGoBack, AsyncAction<int> goBackReinforcementAsync)
			: base(false, reinforcement.UserOutline, null, reinforcement.Soldiers, canGoBack, false)
		{
			this._reinforcement = reinforcement;
			this._goBackReinforcementAsync = goBackReinforcementAsync;
		}
		
		public override Task CancelAsync(CancellationToken ct)
		{
			// Canceled is emitted only after the go-back task succeeds; a failed request emits
			// nothing, and the view then re-enables its cancel button.
			return this._goBackReinforcementAsync(this.Id, ct).OnSuccess(() =>
			{
				this._canceled.OnNext((Null)null);
			});
		}

		public override int Id
		{
			get { return this._reinforcement.Id; }
		}

		public override Job Job
		{
			get { return null; }
		}

		public override float? Progress
		{
			get { return null; }
		}

		public override int? RemainderTime
		{
			get { return null; }
		}

		public override bool IsMarshaling
		{
			get { return false; }
		}

		public override bool CanUseShorteningItem
		{
			get { return false; }
		}
	}
}
