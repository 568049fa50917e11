/*
 * Carries the reply to a friendship point story read: reward plans, story outlines and a
 * sync-difference block, registered as rewards, outlines and sync at indices 0 to 2. None of the
 * fields is numeric, so the number accessors do nothing and only Get and Set move data. Repository
 * injection treats the fields differently: Rewards and Sync receive the master repository, Sync
 * alone receives the sync repository, and Outlines receives neither.
 */
using System;
using System.Collections.Generic;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	/// <summary>발렌타인 회상 읽기 임시 Response</summary>
	public struct ReadFriendshipPointStoryResponse : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>, ISyncDifferenceResponse
	{
		/// <summary>보상</summary>
		public RewardPlan[] Rewards { get; set; }
		
		/// <summary>프로덕션</summary>
		public ValiantFriendshipPointStoryOutline[] Outlines { get; set; }
		
		/// <summary>싱크 차분</summary>
		public SyncDifferences Sync { get; set; }
		
		/// <summary>Constructor</summary>
		public ReadFriendshipPointStoryResponse(RewardPlan[] rewards, ValiantFriendshipPointStoryOutline[] outlines, SyncDifferences sync)
		{
			this.Rewards = rewards;
			this.Outlines = outlines;
			this.Sync = sync;
		}
		
		static ReadFriendshipPointStoryResponse()
		{
			TypeRepository.Register(typeof(ReadFriendshipPointStoryResponse), new ComplexTypeInfo(typeof(ReadFriendshipPointStoryResponse), new RecordFieldInfo[]
			{
				new RecordFieldInfo(typeof(RewardPlan[]), "rewards", 0, false),
				new RecordFieldInfo(typeof(ValiantFriendshipPointStoryOutline[]), "outlines", 1, false),
				new RecordFieldInfo(typeof(SyncDifferences), "sync", 2, false),
			}, -1040260033, () => default(ReadFriendshipPointStoryResponse), null));
		}
		
		Object IRecordAccessor.Get(Int32 index)
		{
			switch (index)
			{
				case 0:
					return this.Rewards;
				
				case 1:
					return this.Outlines;
				
				case 2:
					return this.Sync;
				
				default:
					return null;
			}
		}
		
		Number IRecordNumberAccessor.GetNumber(Int32 index)
		{
			switch (index)
			{
				default:
					return default;
			}
		}
		
		/// <summary>
		/// The casts accept null but throw InvalidCastException on a wrong type, and unknown
		/// indices are ignored.
		/// </summary>
		void IRecordAccessor.Set(Int32 index, Object value)
		{
			switch (index)
			{
				case 0:
					this.Rewards = (RewardPlan[])value;
					break;
				
				case 1:
					this.Outlines = (ValiantFriendshipPointStoryOutline[])value;
					break;
				
				case 2:
					this.Sync = (SyncDifferences)value;
					break;
			}
		}
		
		/// <summary>
		/// The switch is empty, so every call does nothing.
		/// </summary>
		void IRecordNumberAccessor.SetNumber(Int32 index, Number value)
		{
			switch (index)
			{
			}
		}
		
		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			if (this.Sync != null) this.Sync.SetRepository(repository);
		}
		
		/// <summary>
		/// Each field is null-checked first, so an instance from the registered factory, where all
		/// three are null, passes through with no calls.
		/// </summary>
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			if (this.Rewards != null) this.Rewards.SetRepository(repository);
			if (this.Sync != null) this.Sync.SetRepository(repository);
		}
		
		/// <summary>
		/// Only Sync contributes items, so Rewards and Outlines never appear in this sequence.
		/// </summary>
		IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
		{
			get
			{
				if (this.Sync == null) yield break;
				foreach (var item in this.Sync.GetSyncDifferenceItems())
				{
					yield return item;
				}
			}
		}
	}
}
