/*
 * Response for combining an enhancer, carrying only the sync differences. The static constructor
 * registers the single sync field at index 0 with New as the factory, and Get and Set address it
 * by that index. Both repository setters pass their repository on to Sync. Items streams the
 * entries of Sync, so callers can read this response through ISyncDifferenceResponse.
 */
using System.Collections;
using System.Collections.Generic;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;

namespace Belsavio.DataModels
{
	/// <summary>
	/// 強化の凸
	/// </summary>
	public class CombineEnhancerResponse : IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>, ISyncDifferenceResponse
	{
		protected MasterRepository _masters;
		protected SyncRepository _inventories;

		/// <summary>
		/// 同期差分情報
		/// </summary>
		public SyncDifferences Sync { get; set; }

		public CombineEnhancerResponse()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="CombineEnhancerResponse"/> class.
		/// </summary>
		/// <param name="sync">同期差分情報</param>
		public CombineEnhancerResponse(SyncDifferences sync)
		{
			// A null sync leaves Sync null; otherwise the DeepClone result is stored.
			if (sync != null) Sync = sync.DeepClone();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="CombineEnhancerResponse"/> class.
		/// </summary>
		public CombineEnhancerResponse(CombineEnhancerResponse x)
			: this(x.Sync)
		{
		}

		static CombineEnhancerResponse()
		{
			TypeRepository.Register(typeof(CombineEnhancerResponse), new ComplexTypeInfo(typeof(CombineEnhancerResponse), new[] { new RecordFieldInfo(typeof(SyncDifferences), "sync", 0) }, -666960752, New, null));
		}

		private static CombineEnhancerResponse New() => new CombineEnhancerResponse();

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return Sync;
				default: return null;
			}
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				// Only index 0 is handled; other indices are ignored.
				case 0: Sync = (SyncDifferences)value; break;
			}
		}

		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			if (Sync != null) Sync.SetRepository(repository);
		}

		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			_inventories = repository;
			if (Sync != null) Sync.SetRepository(repository);
		}

		IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
		{
			get
			{
				// The iterator is lazy, so Sync is checked when enumeration starts rather than
				// when Items is read; a null Sync yields an empty sequence.
				if (Sync != null)
				{
					foreach (var item in ((ISyncDifferenceResponse)Sync).Items)
						yield return item;
				}
			}
		}
	}
}
