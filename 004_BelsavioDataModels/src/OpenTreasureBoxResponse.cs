/*
 * Holds a response record made of an array of reward plans and a set of sync differences. The
 * static constructor registers both fields, and the indexed Get and Set follow that registered
 * order. Once the fields are filled, the two SetRepository methods store the master and sync
 * repositories and pass them down to the children. Items streams the sync difference entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;

namespace Belsavio.DataModels
{
	public class OpenTreasureBoxResponse
		: IRecordAccessor
		, IDependent<MasterRepository>
		, IDependent<SyncRepository>
		, ISyncDifferenceResponse
	{
		protected MasterRepository _masters;
		protected SyncRepository _inventories;

		public RewardPlan[] Rewards { get; set; }

		public SyncDifferences Sync { get; set; }

		public OpenTreasureBoxResponse()
		{
		}

		/// <summary>
		/// Each reward goes through DeepClone into a new array, so the caller's array is not
		/// shared. Sync also goes through DeepClone. A null argument leaves its property null.
		/// </summary>
		public OpenTreasureBoxResponse(IEnumerable<RewardPlan> rewards, SyncDifferences sync)
		{
			if (rewards != null) Rewards = rewards.Select(a => a.DeepClone()).ToArray();
			if (sync != null) Sync = sync.DeepClone();
		}

		public OpenTreasureBoxResponse(OpenTreasureBoxResponse x)
			: this(x.Rewards, x.Sync)
		{
		}

		static OpenTreasureBoxResponse()
		{
			// The indexes 0 and 1 must match the case labels in Get and Set. New is passed as the
			// factory for empty instances.
			TypeRepository.Register(typeof(OpenTreasureBoxResponse), new ComplexTypeInfo(typeof(OpenTreasureBoxResponse), new RecordFieldInfo[]
			{
				new RecordFieldInfo(typeof(RewardPlan[]), "rewards", 0),
				new RecordFieldInfo(typeof(SyncDifferences), "sync", 1),
			}, 1764381606, New, (Func<object, IRecordAccessor>)null));
		}

		private static OpenTreasureBoxResponse New()
		{
			return new OpenTreasureBoxResponse();
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return Rewards;
				case 1: return Sync;
			}
			return null;
		}

		/// <summary>
		/// Unknown indexes are ignored. A value of the wrong type throws InvalidCastException at
		/// the cast.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: Rewards = (RewardPlan[])value; break;
				case 1: Sync = (SyncDifferences)value; break;
			}
		}

		/// <summary>
		/// This reaches only the children present at call time, so call it after Rewards and Sync
		/// are set.
		/// </summary>
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			if (Rewards != null) DependentExtensions.SetRepository<RewardPlan, MasterRepository>(Rewards, repository);
			if (Sync != null) DependentExtensions.SetRepository<MasterRepository>(Sync, repository);
		}

		/// <summary>
		/// Unlike the master version, Rewards does not get this repository; only Sync does.
		/// </summary>
		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			_inventories = repository;
			if (Sync != null) DependentExtensions.SetRepository<SyncRepository>(Sync, repository);
		}

		/// <summary>
		/// This is a deferred iterator, so Sync is read when enumeration starts. A null Sync yields
		/// an empty sequence.
		/// </summary>
		IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
		{
			get
			{
				if (Sync != null)
				{
					foreach(var item in ((ISyncDifferenceResponse)Sync).Items)
					{
						yield return item;
					}
				}
			}
		}
	}
}
