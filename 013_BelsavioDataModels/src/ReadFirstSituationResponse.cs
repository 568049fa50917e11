/*
 * Wraps only a sync-difference block as the reply to a first-situation read. It registers one
 * field, sync at index 0, which the object accessors read and write. The number accessors handle
 * no index because that field is not numeric. Repository injection and the Items sequence both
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
	/// <summary>첫사랑의 상황 조회 응답</summary>
	public struct ReadFirstSituationResponse : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>, ISyncDifferenceResponse
	{
		/// <summary>싱크 차분</summary>
		public SyncDifferences Sync { get; set; }
		
		/// <summary>Constructor</summary>
		public ReadFirstSituationResponse(SyncDifferences sync)
		{
			this.Sync = sync;
		}
		
		static ReadFirstSituationResponse()
		{
			TypeRepository.Register(typeof(ReadFirstSituationResponse), new ComplexTypeInfo(typeof(ReadFirstSituationResponse), new RecordFieldInfo[]
			{
				new RecordFieldInfo(typeof(SyncDifferences), "sync", 0, false),
			}, 1886015017, () => default(ReadFirstSituationResponse), null));
		}
		
		Object IRecordAccessor.Get(Int32 index)
		{
			switch (index)
			{
				case 0:
					return this.Sync;
				
				default:
					return null;
			}
		}
		
		/// <summary>
		/// There are no numeric fields, so every index returns default(Number).
		/// </summary>
		Number IRecordNumberAccessor.GetNumber(Int32 index)
		{
			switch (index)
			{
				default:
					return default;
			}
		}
		
		void IRecordAccessor.Set(Int32 index, Object value)
		{
			switch (index)
			{
				case 0:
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
		
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			if (this.Sync != null) this.Sync.SetRepository(repository);
		}
		
		/// <summary>
		/// Yields nothing when Sync is null, and because this is a struct iterator it works on a
		/// copy taken when Items is read.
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
