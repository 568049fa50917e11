/*
 * Row model for a guard reinforcement. It has no user, no hero and the isGuard flag, takes its
 * soldiers from the ReinforcementGuard, and cannot be cancelled. The view therefore shows the
 * guard soldier label and an empty status line. Cancelling completes at once without emitting
 * Canceled, and all job-related values are null or false.
 */
using System;
using System.Reactive;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using I2.Loc;
using WelneLio;
using WelneLio.ComponentModel;
using WelneLio.Inventories;
using Belsavio.Common;
using Belsavio.DataModels;
using Belsavio.Views.Hero;
using Belsavio.Views.Thumbnail;
using UniRx;
using UnityEngine;
using Belsavio.Common.Profile;
using Belsavio.Dialog;
using Belsavio.Views;

namespace Belsavio.Pages.AllianceOperation
{
	public class AllianceOperationDetailGuardContentModel : AllianceOperationDetailContentModelBase
	{
		private ReinforcementGuard _reinforcement;

		public AllianceOperationDetailGuardContentModel(ReinforcementGuard reinforcement)
			: base(false, null, null, reinforcement.Soldiers, false, true)
		{
			this._reinforcement = reinforcement;
		}
		
		public override Task CancelAsync(CancellationToken ct)
		{
			return Task.CompletedTask;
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
