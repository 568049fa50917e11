/*
 * View model for an item that shortens a related job's time, whose availability changes as the
 * job's remaining time runs down. When attached with a related job, it starts a fire-and-forget
 * loop. Each pass waits for the first of three events: a job change, the job reaching instant
 * completion, or the remaining time reaching the next shorter item's shortening seconds. The loop
 * then re-raises IsAvailable and CanUseItem. Cancelling through Disposables ends the loop.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Reactive.Disposables;
using WelneLio.ComponentModel;
using Belsavio.Models;
using Belsavio.DataModels;
using WelneLio.Inventories;
using SystemAsync;
using GeneratedCommon.Tasks;

namespace Belsavio
{
	/// <summary>
	/// 入手時間短縮アイテム内容のViewモデル
	/// </summary>
	public class ConsumableShorteningContentModel : ConsumableContentModel
	{
		private INotifyItemChangedItem<Job> RelatedJob { get; }

		public ConsumableShorteningContentModel(ConsumableModel model, int? nextShorterShorteningSeconds, INotifyItemChangedItem<Job> relatedJob) :
			base(model)
		{
			// The cast throws if the master's value master is not the shortening kind.
			this.ShorteningSeconds = ((ConsumableValueMasterShortening)model.Master.ValueMaster).ShorteningSeconds;
			_nextShorterShorteningSeconds = nextShorterShorteningSeconds;
			this.RelatedJob = relatedJob;
		}

		protected override void OnFirstAttaching()
		{
			base.OnFirstAttaching();

			var cts = new CancellationTokenSource();

			if (RelatedJob != null)
				this.UpdateLoop(cts.Token).FireAndForget();

			// Registering the cancel in Disposables stops the loop when the model's disposables
			// are released. Without a related job, the source is created and cancelled but never
			// used.
			Disposables.Add(Disposable.Create(() => cts.Cancel()));
		}

		private async Task UpdateLoop(CancellationToken ct)
		{
			while (!ct.IsCancellationRequested)
			{
				var actions = new List<AsyncAction>();
				// A job change always ends the wait, even when neither delay applies.
				actions.Add(ct1 => this.RelatedJob.Changed.ToFirstTask(ct1));

				var timeToInstantComplete = this.RelatedJob.Item?.TimeToInstantCompletion;
				// A delay is added only for a positive span within the int.MaxValue milliseconds
				// that Task.Delay accepts. A past or very distant time is left out, and the loop
				// waits on the other actions.
				if (timeToInstantComplete != null && timeToInstantComplete.Value.Ticks > 0 && timeToInstantComplete.Value.TotalMilliseconds <= int.MaxValue)
					actions.Add(ct1 => Task.Delay(timeToInstantComplete.Value, ct1));

				var timeToNextShorter = this.TimeToNextShorter;
				if (timeToNextShorter != null && timeToNextShorter.Value.Ticks > 0 && timeToNextShorter.Value.TotalMilliseconds <= int.MaxValue)
					actions.Add(ct1 => Task.Delay(timeToNextShorter.Value, ct1));

				await ct.ToCancellationTokenSourceOneWay().First(actions.ToArray());

				// After any of the actions completes, availability is re-raised and new spans are
				// computed from the job's current state.
				UpdateItem();
			}
		}

		private void UpdateItem()
		{
			OnPropertyChanged(() => IsAvailable);
			OnPropertyChanged(() => CanUseItem);
		}
		private int? _nextShorterShorteningSeconds;
		private TimeSpan? TimeToNextShorter
		{
			get
			{
				if (_nextShorterShorteningSeconds == null || RelatedJob?.Item == null)
					return null;

				// Gives the time until the remaining time equals the next item's shortening. With
				// 600 s remaining and 300 s for the next item, the result is 300 s. Once the
				// remaining time falls below 300 s, the span is negative and null is returned.
				var ttns = TimeSpan.FromSeconds(
					RelatedJob.Item.TimeToInstantCompletion.TotalSeconds - _nextShorterShorteningSeconds.Value);
				if (ttns.Ticks < 0)
					return null;

				return ttns;
			}
		}

		public override bool IsAvailable
		{
			get
			{
				// The checks run in order. A job that cannot be shortened disables the item first.
				// With no next item, the item is available. Otherwise it is available only while
				// the remaining time is still at least the next item's shortening seconds.
				if (RelatedJob?.Item?.ShorteningAbility == JobShorteningAbility.None)
					return false;
				else if (_nextShorterShorteningSeconds == null)
					return true;
				else if (TimeToNextShorter != null)
					return true;
				else
					return false;
			}
		}
		
		internal int ShorteningSeconds { get; }
	}
}
