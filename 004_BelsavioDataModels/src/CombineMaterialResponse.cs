/*
 * Response for combining a material, carrying only the sync differences. The static constructor
 * registers the sync field at index 0 with New as the factory, and Get and Set use that index.
 * Each repository setter stores its repository and forwards it to Sync when present. Items exposes
 * the entries of Sync through ISyncDifferenceResponse.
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
	/// 素材の凸
	/// </summary>
	public class CombineMaterialResponse : IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>, ISyncDifferenceResponse
	{
		protected MasterRepository _masters;
		protected SyncRepository _inventories;

		/// <summary>
		/// 同期差分情報
		/// </summary>
		public SyncDifferences Sync { get; set; }

		public CombineMaterialResponse()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="CombineMaterialResponse"/> class.
		/// </summary>
		/// <param name="sync">同期差分情報</param>
		public CombineMaterialResponse(SyncDifferences sync)
		{
			// Null leaves Sync null; otherwise the DeepClone result is stored.
			if (sync != null) Sync = sync.DeepClone();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="CombineMaterialResponse"/> class.
		/// </summary>
		public CombineMaterialResponse(CombineMaterialResponse x)
			: this(x.Sync)
		{
		}

		static CombineMaterialResponse()
		{
			TypeRepository.Register(typeof(CombineMaterialResponse), new ComplexTypeInfo(typeof(CombineMaterialResponse), new[] { new RecordFieldInfo(typeof(SyncDifferences), "sync", 0) }, -488317533, New, null));
		}

		private static CombineMaterialResponse New() => new CombineMaterialResponse();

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
				// Only index 0 is handled; value must be SyncDifferences or null, or the cast
				// throws.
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
				// Because this is an iterator, the null check runs on enumeration, and a null Sync
				// gives an empty sequence instead of an exception.
				if (Sync != null)
				{
					foreach (var item in ((ISyncDifferenceResponse)Sync).Items)
						yield return item;
				}
			}
		}
	}
}
