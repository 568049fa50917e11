/*
 * Carries the result of receiving rank rewards: an int array of ranks, reward plans, and two sets
 * of sync differences. A static constructor registers the four fields with TypeRepository, so
 * generic code can create the struct and read or write its fields by index through Get and Set.
 * Repository setters push the sync and master repositories down into whichever nested parts are
 * present. Items flattens both difference sets into one lazy sequence.
 */
namespace Belsavio.DataModels
{
	using global::GeneratedCommon.Dependency;
	using global::GeneratedCommon.Repository;
	using global::GeneratedCommon.Reflection;
	using global::GeneratedCommon.Serialization;
	using global::System;
	using global::System.Collections.Generic;
	using global::System.Diagnostics.CodeAnalysis;
	
	// ReceiveRankRewardsResponse
	public struct ReceiveRankRewardsResponse
		: global::GeneratedCommon.Reflection.IRecordAccessor, global::GeneratedCommon.Reflection.IRecordNumberAccessor, global::GeneratedCommon.IDependent<global::Belsavio.DataModels.SyncRepository>, global::GeneratedCommon.IDependent<global::Belsavio.DataModels.MasterRepository>, global::GeneratedCommon.Repository.ISyncDifferenceResponse
	{
		// Ranks
		public int[] Ranks { get; set; }
	
		// Rewards
		public RewardPlan[] Rewards { get; set; }
	
		// SyncRewardPlans
		public global::Belsavio.DataModels.RewardPlanDifferences SyncRewardPlans { get; set; }
	
		// Sync
		public global::Belsavio.DataModels.SyncDifferences Sync { get; set; }
	
		// コンストラクタ
		public ReceiveRankRewardsResponse(int[] ranks, global::Belsavio.DataModels.RewardPlan[] rewards, global::Belsavio.DataModels.RewardPlanDifferences syncRewardPlans, global::Belsavio.DataModels.SyncDifferences sync)
		{
			Ranks = ranks;
			Rewards = rewards;
			SyncRewardPlans = syncRewardPlans;
			Sync = sync;
		}
	
		// static
		static ReceiveRankRewardsResponse()
		{
			// Each RecordFieldInfo pairs a field type, a wire name, an index and a flag. The index
			// must match the case numbers in Get and Set, so reordering one side alone would read
			// or write the wrong property. The flag is false for all four fields, which fits the
			// empty GetNumber and SetNumber switches.
			global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(global::Belsavio.DataModels.ReceiveRankRewardsResponse), new global::GeneratedCommon.Reflection.ComplexTypeInfo(
				typeof(global::Belsavio.DataModels.ReceiveRankRewardsResponse),
				new RecordFieldInfo[]
				{
					new RecordFieldInfo(typeof(int[]), "ranks", 0, false),
					new RecordFieldInfo(typeof(global::Belsavio.DataModels.RewardPlan[]), "rewards", 1, false),
					new RecordFieldInfo(typeof(global::Belsavio.DataModels.RewardPlanDifferences), "sync_reward_plans", 2, false),
					new RecordFieldInfo(typeof(global::Belsavio.DataModels.SyncDifferences), "sync", 3, false),
				},
				936447237, 
				() => new ReceiveRankRewardsResponse(),
				null
			));
		}
		
		// IRecordAccessor
		object global::GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
		{
			// An unknown index falls through to null rather than throwing.
			switch (index)
			{
				case 0: return this.Ranks;
				case 1: return this.Rewards;
				case 2: return this.SyncRewardPlans;
				case 3: return this.Sync;
			}
			return null;
		}

        // IRecordNumberAccessor
        global::GeneratedCommon.Serialization.Number global::GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
        {
            // No field here is numeric, so every index yields the default Number.
            switch (index)
            {
            }
            return default(global::GeneratedCommon.Serialization.Number);
        }

		// IRecordAccessor
		void global::GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
		{
			// An index outside 0 to 3 is ignored, and a value of another type makes the cast throw
			// InvalidCastException.
			switch(index)
			{
				case 0: this.Ranks = (int[])value; break;
				case 1: this.Rewards = (global::Belsavio.DataModels.RewardPlan[])value; break;
				case 2: this.SyncRewardPlans = (global::Belsavio.DataModels.RewardPlanDifferences)value; break;
				case 3: this.Sync = (global::Belsavio.DataModels.SyncDifferences)value; break;
			}
					}

        // IRecordNumberAccessor
        void global::GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, global::GeneratedCommon.Serialization.Number value)
        {
            switch (index)
            {
            }
                        }

		// IDependent<SyncRepository>
		void global::GeneratedCommon.IDependent<global::Belsavio.DataModels.SyncRepository>.SetRepository(global::Belsavio.DataModels.SyncRepository repository)
		{
			// Ranks holds plain ints and Rewards is not given this repository, so only the two
			// difference sets receive it. A part that is absent is skipped instead of failing.
			if (this.SyncRewardPlans != null) this.SyncRewardPlans.SetRepository(repository);
			if (this.Sync != null) this.Sync.SetRepository(repository);
			}

		// IDependent<MasterRepository>
		void global::GeneratedCommon.IDependent<global::Belsavio.DataModels.MasterRepository>.SetRepository(global::Belsavio.DataModels.MasterRepository repository)
		{
			// Rewards, SyncRewardPlans and Sync each receive the master repository, but only when
			// present.
			if (this.Rewards != null) this.Rewards.SetRepository(repository);
			if (this.SyncRewardPlans != null) this.SyncRewardPlans.SetRepository(repository);
			if (this.Sync != null) this.Sync.SetRepository(repository);
			}
		
		// ISyncDifferenceResponse

		IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
		{
			// Built as an iterator, so the null checks run when the caller enumerates, not when
			// the property is read. SyncRewardPlans items come first, then those from Sync, and an
			// absent set adds nothing.
			get
			{
				if (SyncRewardPlans != null)
				{
					foreach( var item in SyncRewardPlans.GetSyncDifferenceItems() )
					{
						yield return item;
					}
				}

				if (Sync != null)
				{
					foreach( var item in Sync.GetSyncDifferenceItems() )
					{
						yield return item;
					}
				}
			}
		}
	}
}
