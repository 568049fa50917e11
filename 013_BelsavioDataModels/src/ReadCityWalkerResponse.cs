/*
 * Holds the reply to a city walker read, a sync-difference block plus an optional reward flag, and
 * exposes both to a generic record layer by field index. The static constructor registers sync at
 * index 0 and has_reward at index 1, and every accessor switches on those same indices, so the
 * registration and the switches must stay aligned. Repository injection and the Items sequence
 * pass straight through to Sync.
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
	/// <summary>시티웍커 조회 응답</summary>
	public struct ReadCityWalkerResponse : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>, ISyncDifferenceResponse
	{
		/// <summary>싱크 차분</summary>
		public SyncDifferences Sync { get; set; }
		
		/// <summary>보상 여부</summary>
		public bool? HasReward { get; set; }
		
		/// <summary>Constructor</summary>
		public ReadCityWalkerResponse(SyncDifferences sync, bool? hasReward)
		{
			this.Sync = sync;
			this.HasReward = hasReward;
		}
		
		/// <summary>
		/// A struct's static constructor runs on first static member access or on a call to the
		/// declared constructor, so default(ReadCityWalkerResponse) alone does not trigger this
		/// registration.
		/// </summary>
		static ReadCityWalkerResponse()
		{
			TypeRepository.Register(typeof(ReadCityWalkerResponse), new ComplexTypeInfo(typeof(ReadCityWalkerResponse), new RecordFieldInfo[]
			{
				new RecordFieldInfo(typeof(SyncDifferences), "sync", 0, false),
				new RecordFieldInfo(typeof(bool?), "has_reward", 1, true),
			}, -512892767, () => default(ReadCityWalkerResponse), null));
		}
		
		/// <summary>
		/// An unknown index returns null, so Get(5) and Get(1) with HasReward unset give the same
		/// result.
		/// </summary>
		Object IRecordAccessor.Get(Int32 index)
		{
			switch (index)
			{
				case 0:
					return this.Sync;
				
				case 1:
					return this.HasReward;
				
				default:
					return null;
			}
		}
		
		Number IRecordNumberAccessor.GetNumber(Int32 index)
		{
			switch (index)
			{
				case 1:
					return (Number)this.HasReward;
				
				default:
					return default;
			}
		}
		
		/// <summary>
		/// On a struct, calling Set through the interface changes only the boxed copy, so callers
		/// must read the value back from that box.
		/// </summary>
		void IRecordAccessor.Set(Int32 index, Object value)
		{
			switch (index)
			{
				case 0:
					this.Sync = (SyncDifferences)value;
					break;
				
				case 1:
					this.HasReward = (bool?)value;
					break;
			}
		}
		
		void IRecordNumberAccessor.SetNumber(Int32 index, Number value)
		{
			switch (index)
			{
				case 1:
					this.HasReward = (bool?)value;
					break;
			}
		}
		
		/// <summary>
		/// Both repository kinds go only to Sync, and a null Sync is skipped.
		/// </summary>
		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			if (this.Sync != null) this.Sync.SetRepository(repository);
		}
		
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			if (this.Sync != null) this.Sync.SetRepository(repository);
		}
		
		/// <summary>
		/// The struct is copied when the iterator is created, so later assignments to Sync are not
		/// seen, and a null Sync yields an empty sequence.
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
