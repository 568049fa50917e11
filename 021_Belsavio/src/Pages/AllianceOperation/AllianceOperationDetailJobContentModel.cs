/*
 * Row model for a running battle job such as a march. The job is cast to IBattleJob to supply the
 * user, hero and soldiers, so a job without that interface throws at construction. An item holder
 * tracks later versions of the job, from the JobModel repository when one is given and otherwise
 * from the job itself. After the first attach, a one-second timer and every holder change raise
 * the RemainderTime, Progress and IsMarshaling notifications the view listens for.
 */
using System;
using System.Linq;
using System.Reactive;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using I2.Loc;
using WelneLio;
using WelneLio.ComponentModel;
using WelneLio.Inventories;
using Belsavio.Common;
using Belsavio.Common.Profile;
using Belsavio.DataModels;
using Belsavio.Models;
using UniRx;
using UnityEngine;

namespace Belsavio.Pages.AllianceOperation
{
	public class AllianceOperationDetailJobContentModel : AllianceOperationDetailContentModelBase
	{
		private InventoryItemHolder<Job> _holder;

		private Job _job;
		public override Job Job
		{
			get { return this._job; }
		}

		/// <summary>
		/// Setting this field through SetProperty raises a "Job" change, so the view re-reads the
		/// job text when the holder delivers a new version.
		/// </summary>
		private Job _Job
		{
			set { base.SetProperty(ref _job, value, "Job"); }
		}

		public AllianceOperationDetailJobContentModel(Job job, bool isPromoter, bool canCancel, bool canUseShorteningItem,
				JobModel jobModel = null) : base(isPromoter, ((IBattleJob)job).User, ((IBattleJob)job).GetValiant(), ((IBattleJob)job).Soldiers.ToArray(), canCancel, isGuard: false)
		{
			this._Job = job;
			this._holder = jobModel != null ? InventoryItemHolder.GetItemHolder(jobModel.Repository.Jobs, (int?)job.Id)
			                                : InventoryItemHolder.GetItemHolder(job);
			// Promoters never get the shortening item, whatever the caller passes.
			this._canUseShorteningItem = !isPromoter && canUseShorteningItem;
		}

		protected override void OnFirstAttaching()
		{
			base.OnFirstAttaching();
			base.AddIntervalUpdate(UpdateInterval, TimeSpan.FromSeconds(1));
			base.Disposables.Add(this._holder.Changed.Subscribe(job =>
			{
				// Stores the updated job first, so the notifications raised right after it read
				// the new values.
				this._Job = job.Item;
				UpdateInterval();
			}));
		}

		private void UpdateInterval()
		{
			OnPropertyChanged("RemainderTime");
			OnPropertyChanged("Progress");
			OnPropertyChanged("IsMarshaling");
		}

		public override int? RemainderTime
		{
			// Truncates toward zero, so a remaining time of 90.7 seconds reports 90.
			get { return (int)this.Job.RemainderTime.TotalSeconds; }
		}

		public override bool IsMarshaling
		{
			// Only a march that is not returning counts as marshaling; a GoBack march or a
			// non-march job shows the status group instead.
			get { return this.Job.Discriminator == JobType.March && ((JobMarch)this.Job).MarchType != MarchType.GoBack; }
		}

		public override float? Progress
		{
			get { return this.Job.Progress; }
		}

		private bool _canUseShorteningItem;
		public override bool CanUseShorteningItem
		{
			get { return this._canUseShorteningItem; }
		}

		/// <summary>
		/// Emits Canceled synchronously and returns a completed task, so the view leaves its cancel
		/// button disabled.
		/// </summary>
		public override Task CancelAsync(CancellationToken ct)
		{
			this._canceled.OnNext((Null)null);
			return Task.CompletedTask;
		}

		public override int Id
		{
			get { return this.Job.Id; }
		}
	}
}
