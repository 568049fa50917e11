/*
 * Carries the result of reading login bonuses: an array of acquired-bonus differences and a set of
 * reward-plan differences. The static constructor registers both fields with TypeRepository, using
 * wire names and indexes 0 and 1. The index-based Get and Set switches use the same indexes, so a
 * serializer can build an empty instance through the registered factory and fill it by index.
 * After filling, SetRepository passes repositories down to the fields that are not null, and Items
 * exposes the differences for syncing.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Dependency;
using System.Collections.Generic;
using GeneratedCommon.Repository;

namespace Belsavio.DataModels
{
	public struct ReadLoginBonusResponse
		: 
		IRecordAccessor,
		IRecordNumberAccessor,
		IDependent<SyncRepository>,
		IDependent<MasterRepository>,
		ISyncDifferenceResponse
	{
		public SyncDifference<AcquiredLoginBonus>[] AcquiredLoginBonuses { get; set; }
		public RewardPlanDifferences SyncRewardPlans { get; set; }

		public ReadLoginBonusResponse(SyncDifference<AcquiredLoginBonus>[] acquiredLoginBonuses, RewardPlanDifferences syncRewardPlans)
		{
			this.AcquiredLoginBonuses = acquiredLoginBonuses;
			this.SyncRewardPlans = syncRewardPlans;
		}

		static ReadLoginBonusResponse()
		{
			// Neither field is numeric, so both are registered with the flag false, and the number
			// accessors below have no cases.
			TypeRepository.Register(typeof(ReadLoginBonusResponse), new ComplexTypeInfo(
				typeof(ReadLoginBonusResponse),
				new[]
				{
					new RecordFieldInfo(typeof(SyncDifference<AcquiredLoginBonus>[]), "acquired_login_bonuses", 0, false),
					new RecordFieldInfo(typeof(RewardPlanDifferences), "sync_reward_plans", 1, false)
				},
				720667522,
				() => new ReadLoginBonusResponse(),
				null
			));
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return this.AcquiredLoginBonuses;
				case 1: return this.SyncRewardPlans;
				default: return null;
			}
		}

		GeneratedCommon.Serialization.Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch(index)
			{
				default: return default;
			}
		}

		/// <summary>
		/// Because this is a struct, calling Set through the interface changes the boxed copy, not
		/// the caller's variable. Unknown indexes are ignored, and a value of the wrong type throws
		/// InvalidCastException.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: this.AcquiredLoginBonuses = (SyncDifference<AcquiredLoginBonus>[])value; break;
				case 1: this.SyncRewardPlans = (RewardPlanDifferences)value; break;
			}
		}

		void IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value)
		{
			switch(index)
			{
			}
		}

		/// <summary>
		/// Only the reward plans receive the sync repository; the bonus array receives only the
		/// master repository.
		/// </summary>
		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			if (this.SyncRewardPlans != null) this.SyncRewardPlans.SetRepository(repository);
		}
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			if (this.AcquiredLoginBonuses != null) this.AcquiredLoginBonuses.SetRepository(repository);
			if (this.SyncRewardPlans != null) this.SyncRewardPlans.SetRepository(repository);

		}
		/// <summary>
		/// The bonus array is yielded as one named item, while the reward plans contribute whatever
		/// items their own GetSyncDifferenceItems returns.
		/// </summary>
		IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
		{
			get
			{
				if (this.AcquiredLoginBonuses != null)
				{
					yield return new SyncDifferenceItem("AcquiredLoginBonuses", this.AcquiredLoginBonuses);
				}
				if (this.SyncRewardPlans != null)
				{
					foreach (var item in this.SyncRewardPlans.GetSyncDifferenceItems())
					{
						yield return item;
					}
				}
			}
		}
	}
}
