/*
 * Returns the reward plans and sync differences produced when all alliance gifts are opened, and
 * passes repository injection down to those nested parts. Neither field is numeric, so the number
 * accessors do nothing and the object accessors handle both indexes. The sync repository reaches
 * only Sync, while the master repository reaches both Rewards and Sync. ISyncDifferenceResponse
 * then exposes the items that Sync lists.
 */
using System.Collections.Generic;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	public struct OpenAllAllianceGiftsResponse : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>, ISyncDifferenceResponse
	{
		public RewardPlan[] Rewards { get; set; }
		public SyncDifferences Sync { get; set; }

		public OpenAllAllianceGiftsResponse(RewardPlan[] rewards, SyncDifferences sync)
		{
			Rewards = rewards;
			Sync = sync;
		}

		static OpenAllAllianceGiftsResponse()
		{
			TypeRepository.Register(
				typeof(OpenAllAllianceGiftsResponse),
				new ComplexTypeInfo(
					typeof(OpenAllAllianceGiftsResponse),
					new RecordFieldInfo[]
					{
						new RecordFieldInfo(typeof(RewardPlan[]), "rewards", 0, false),
						new RecordFieldInfo(typeof(SyncDifferences), "sync", 1, false),
					},
				1902438778, () => new OpenAllAllianceGiftsResponse(), null));
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return Rewards;
				case 1: return Sync;
				default: return null;
			}
		}

		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
				default: return default(Number);
			}
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: Rewards = (RewardPlan[])value; break;
				case 1: Sync = (SyncDifferences)value; break;
			}
		}

		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch (index)
			{
			}
		}

		/// <summary>
		/// Each nested part is checked for null first, so a response that lacks either field still
		/// accepts injection without throwing.
		/// </summary>
		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			if (Sync != null) Sync.SetRepository(repository);
		}

		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			if (Rewards != null) Rewards.SetRepository(repository);
			if (Sync != null) Sync.SetRepository(repository);
		}

		/// <summary>
		/// Lazily yields the difference items from Sync and yields nothing when Sync is null, so
		/// callers can iterate without a null check.
		/// </summary>
		IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
		{
			get
			{
				if (Sync != null)
				{
					foreach (var item in Sync.GetSyncDifferenceItems())
					{
						yield return item;
					}

				}
			}
		}
	}
}
