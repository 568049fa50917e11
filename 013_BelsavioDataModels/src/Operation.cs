/*
 * Builds one view over an outgoing operation from either an inventory job or a reinforcement,
 * giving both the same shape of valiant, soldiers, destination and type. Both constructors route
 * their data into OperationInternal. The job-backed form keeps the holder, so Job, JobId and
 * Changed track the inventory item. The reinforcement form leaves those empty and exposes the
 * reinforcement and its id instead.
 */
using WelneLio.Inventories;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;

namespace Belsavio.DataModels
{
	public class Operation
	{
		private IEnumerable<Soldier> _soldiers;
		private Position _destination;
		private readonly InventoryItemHolder<Job> _job = null;
		private readonly Reinforcement _reinforcement = null;

		/// <summary>
		/// The holder must be non-null because its Item is read at once; JobId is taken from that
		/// same item.
		/// </summary>
		public Operation(InventoryItemHolder<Job> job)
		{
			_job = job;
			var item = _job.Item;
			this.JobId = Job.Id;
			switch (item.Discriminator)
			{
				case JobType.March:
					var march = (JobMarch)item;
					OperationInternal(march.ValiantInfo, march.GetTotalSoldiers(), march.Destination, march.OperationType);
					break;
				case JobType.Collection:
					var coll = (JobCollection)item;
					OperationInternal(coll.ValiantInfo, coll.Soldiers, coll.Destination, coll.OperationType);
					break;
				case JobType.RallyPreparation:
					var conf = (JobRallyPreparation)item;
					OperationInternal(conf.ValiantInfo, conf.Soldiers, conf.Destination, conf.OperationType);
					break;
				// Only march, collection and rally-preparation jobs are expected; any other job
				// kind throws here.
				default: throw new Exception("ここに来るはずない");
			}
		}

		public Operation(Reinforcement reinforcement)
		{
			_reinforcement = reinforcement;
			// Only a sent reinforcement has a position; every other kind gets a null destination,
			// and the type is always OnReinforcement.
			var dest = reinforcement.Discriminator == ReinforcementType.Sent ? ((ReinforcementSent)reinforcement).Position : (PositionIndex)(Position)null;
			OperationInternal(null, reinforcement.Soldiers, dest, OperationType.OnReinforcement);
		}

		/// <summary>
		/// A null valiant or null soldiers leaves that property at its default null, while
		/// destination and type are always assigned, even when null.
		/// </summary>
		private void OperationInternal(ValiantInfo valiantInfo, IEnumerable<Soldier> soldiers, Position destination, OperationType type)
		{
			if (valiantInfo is not null)
				this.Valiant = valiantInfo;
			if (soldiers is not null)
				Soldiers = soldiers;
			Destination = destination;
			Type = type;
		}

		// JobMarchとJobCollectionのマージ用
		public ValiantInfo Valiant { get; private set; }

		public IEnumerable<Soldier> Soldiers
		{
			get { return _soldiers; }
			private set { _soldiers = value; }
		}

		/// <summary>
		/// Totals each soldier's Quantity, so entries of 100 and 250 give 350; with no soldiers it
		/// gives 0.
		/// </summary>
		public long SoldierQuantity => _soldiers?.Select(x => x.Quantity).Sum() ?? 0;

		public MarchType MarchType { get; }

		public Position Destination
		{
			get { return _destination; }
			private set { _destination = value; }
		}

		public OperationType Type { get; private set; }

		// リストの要素削除用 インベントリのアイテムに紐づいていない場合はnullになる
		public int? JobId { get; }

		public int? ReinforcementId => _reinforcement?.Id;

		// Jobマーチ時間表示・取り消し用 インベントリのアイテムに紐づいていない場合はnullになる
		public Job Job => _job?.Item;
		/// <summary>
		/// Forwards each change of the job holder as a null payload; an operation built from a
		/// reinforcement yields an empty stream.
		/// </summary>
		public IObservable<Null> Changed => _job?.Changed.Select(_ => (Null)null) ?? Observable.Empty<Null>();
		public Reinforcement Reinforcement => _reinforcement;
	}

}
