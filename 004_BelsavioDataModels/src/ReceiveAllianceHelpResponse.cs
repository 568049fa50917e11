/*
 * Holds a response made of an integer count, an array of AllianceHelpRequest, a SyncDifferences
 * and a RewardPlan. The static constructor registers the field layout with TypeRepository, so the
 * fields can be reached by index through IRecordAccessor as well as through the typed properties.
 * The two SetRepository overloads store a repository and pass it down to the non-null children.
 * Items exposes the difference entries held in Sync.
 */
namespace Belsavio.DataModels
{
	using System.Collections.Generic;
	using System.Linq;
	using GeneratedCommon.Dependency;
	using GeneratedCommon.Reflection;
	using GeneratedCommon;
	using GeneratedCommon.Repository;
	
	public class ReceiveAllianceHelpResponse : IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>, ISyncDifferenceResponse
	{
		/// <summary>
		/// Set only by the matching SetRepository overload below.
		/// </summary>
		protected MasterRepository _masters;
		protected SyncRepository _inventories;
		static ReceiveAllianceHelpResponse()
		{
			// Runs once, before the type is first used. Each field's index (0–3) matches the case
			// number in Get and Set, and New is passed in as the parameterless factory.
			TypeRepository.Register(typeof(ReceiveAllianceHelpResponse), new ComplexTypeInfo(
				typeof(ReceiveAllianceHelpResponse),
				new []
				{
					new RecordFieldInfo(typeof(int), "supported_count", 0),
					new RecordFieldInfo(typeof(AllianceHelpRequest[]), "help_requests", 1),
					new RecordFieldInfo(typeof(SyncDifferences), "sync", 2),
					new RecordFieldInfo(typeof(RewardPlan), "reward", 3),
				},
				431606459,
				New));
		}

		private static ReceiveAllianceHelpResponse New() => new ReceiveAllianceHelpResponse();

		public int SupportedCount { get; set; }
		public AllianceHelpRequest[] HelpRequests { get; set; }
		public SyncDifferences Sync { get; set; }
		public RewardPlan Reward { get; set; }
		
		public ReceiveAllianceHelpResponse()
		{
		}
		
		public ReceiveAllianceHelpResponse(
			int supportedCount,
			IEnumerable<AllianceHelpRequest> helpRequests,
			SyncDifferences sync,
			RewardPlan reward)
		{
			this.SupportedCount = supportedCount;
			// A non-null argument goes through DeepClone; the requests go one by one into a fresh
			// array. A null argument leaves its property null rather than empty.
			if(helpRequests != null) this.HelpRequests = helpRequests.Select(a => a.DeepClone()).ToArray();
			if(sync != null) this.Sync = sync.DeepClone();
			if(reward != null) this.Reward = reward.DeepClone();
		}
		
		/// <summary>
		/// Delegates to the member-wise constructor, so x's values get the same null checks and
		/// DeepClone calls. A null x throws NullReferenceException.
		/// </summary>
		public ReceiveAllianceHelpResponse(ReceiveAllianceHelpResponse x) : this(
			x.SupportedCount,
			x.HelpRequests,
			x.Sync,
			x.Reward)
		{
		}

		object IRecordAccessor.Get(int index)
		{
			// SupportedCount comes back boxed. Any index outside 0–3 yields null instead of
			// throwing.
			switch(index)
			{
				case 0: return this.SupportedCount;
				case 1: return this.HelpRequests;
				case 2: return this.Sync;
				case 3: return this.Reward;
				default: return null;
			}
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
				// Unboxing needs an exact int, so a null or long value throws here. Indices
				// outside 0–3 are silently ignored.
				case 0: this.SupportedCount = (int)value; break;
				case 1: this.HelpRequests = (AllianceHelpRequest[])value; break;
				case 2: this.Sync = (SyncDifferences)value; break;
				case 3: this.Reward = (RewardPlan)value; break;
			}
		}

		/// <summary>
		/// Passes the master repository to every non-null child, Reward included.
		/// </summary>
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			if(this.HelpRequests != null) this.HelpRequests.SetRepository(repository);
			if(this.Sync != null) this.Sync.SetRepository(repository);
			if(this.Reward != null) this.Reward.SetRepository(repository);
		}

		/// <summary>
		/// Only HelpRequests and Sync receive this repository; Reward is not given it.
		/// </summary>
		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			_inventories = repository;
			if(this.HelpRequests != null) this.HelpRequests.SetRepository(repository);
			if(this.Sync != null) this.Sync.SetRepository(repository);
		}

		IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
		{
			get
			{
				// When Sync is null the sequence is empty, never null.
				if(this.Sync != null) foreach(var item in ((ISyncDifferenceResponse)this.Sync).Items) yield return item;
			}
		}
	}
}
