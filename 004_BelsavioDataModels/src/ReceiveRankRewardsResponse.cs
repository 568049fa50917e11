/*
 * Holds an int array of ranks, an array of RewardPlan, a RewardPlanDifferences and a
 * SyncDifferences. The static constructor registers them with TypeRepository as fields 0–3 for
 * index-based access through Get and Set. The repository overloads store the repository and pass
 * it to the non-null reference-type children. Items joins the difference entries of two sources
 * into one sequence.
 */
namespace Belsavio.DataModels
{
	using System.Collections.Generic;
	using System.Linq;
	using GeneratedCommon.Dependency;
	using GeneratedCommon.Reflection;
	using GeneratedCommon;
	using GeneratedCommon.Repository;
	
	public class ReceiveRankRewardsResponse : IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>, ISyncDifferenceResponse
	{
		protected MasterRepository _masters;
		protected SyncRepository _inventories;
		static ReceiveRankRewardsResponse()
		{
			// The index given to each field here must match the case numbers used in Get and Set.
			TypeRepository.Register(typeof(ReceiveRankRewardsResponse), new ComplexTypeInfo(
				typeof(ReceiveRankRewardsResponse),
				new []
				{
					new RecordFieldInfo(typeof(int[]), "ranks", 0),
					new RecordFieldInfo(typeof(RewardPlan[]), "rewards", 1),
					new RecordFieldInfo(typeof(RewardPlanDifferences), "sync_reward_plans", 2),
					new RecordFieldInfo(typeof(SyncDifferences), "sync", 3),
				},
				-1639246911,
				New));
		}

		private static ReceiveRankRewardsResponse New() => new ReceiveRankRewardsResponse();

		public int[] Ranks { get; set; }
		public RewardPlan[] Rewards { get; set; }
		public RewardPlanDifferences SyncRewardPlans { get; set; }
		public SyncDifferences Sync { get; set; }
		
		public ReceiveRankRewardsResponse()
		{
		}
		
		public ReceiveRankRewardsResponse(
			IEnumerable<int> ranks,
			IEnumerable<RewardPlan> rewards,
			RewardPlanDifferences syncRewardPlans,
			SyncDifferences sync)
		{
			// Ranks holds plain ints, so ToArray alone makes a new array; the reference-type
			// members go through DeepClone. A null argument leaves its property null.
			if(ranks != null) this.Ranks = ranks.ToArray();
			if(rewards != null) this.Rewards = rewards.Select(a => a.DeepClone()).ToArray();
			if(syncRewardPlans != null) this.SyncRewardPlans = syncRewardPlans.DeepClone();
			if(sync != null) this.Sync = sync.DeepClone();
		}
		
		/// <summary>
		/// Routes through the member-wise constructor, so a null x throws NullReferenceException.
		/// </summary>
		public ReceiveRankRewardsResponse(ReceiveRankRewardsResponse x) : this(
			x.Ranks,
			x.Rewards,
			x.SyncRewardPlans,
			x.Sync)
		{
		}

		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
				// Index 0 returns the stored array itself, not a copy. Unknown indices give null.
				case 0: return this.Ranks;
				case 1: return this.Rewards;
				case 2: return this.SyncRewardPlans;
				case 3: return this.Sync;
				default: return null;
			}
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
				case 0: this.Ranks = (int[])value; break;
				case 1: this.Rewards = (RewardPlan[])value; break;
				case 2: this.SyncRewardPlans = (RewardPlanDifferences)value; break;
				case 3: this.Sync = (SyncDifferences)value; break;
			}
		}

		/// <summary>
		/// Ranks needs no repository, so only Rewards, SyncRewardPlans and Sync receive it.
		/// </summary>
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			if(this.Rewards != null) this.Rewards.SetRepository(repository);
			if(this.SyncRewardPlans != null) this.SyncRewardPlans.SetRepository(repository);
			if(this.Sync != null) this.Sync.SetRepository(repository);
		}

		/// <summary>
		/// Only SyncRewardPlans and Sync receive this repository; Rewards is not passed it.
		/// </summary>
		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			_inventories = repository;
			if(this.SyncRewardPlans != null) this.SyncRewardPlans.SetRepository(repository);
			if(this.Sync != null) this.Sync.SetRepository(repository);
		}

		IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
		{
			get
			{
				// SyncRewardPlans entries come first, then Sync entries. A null source is skipped,
				// so the result may be empty but is never null.
				if(this.SyncRewardPlans != null) foreach(var item in ((ISyncDifferenceResponse)this.SyncRewardPlans).Items) yield return item;
				if(this.Sync != null) foreach(var item in ((ISyncDifferenceResponse)this.Sync).Items) yield return item;
			}
		}
	}
}
