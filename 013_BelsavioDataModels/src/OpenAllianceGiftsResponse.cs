/*
 * Returns the updated alliance gift collection and the sync differences after the selected gifts
 * are opened, and pushes injected repositories down into both parts. Both fields are reference
 * objects, so only Get and Set handle them and the number accessors do nothing. Unlike
 * OpenAllAllianceGiftsResponse, both repository kinds reach Collection as well as Sync.
 * ISyncDifferenceResponse exposes the items that Sync lists.
 */
using System.Collections.Generic;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	public struct OpenAllianceGiftsResponse : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>, ISyncDifferenceResponse
	{
		public AllianceGiftCollection Collection { get; set; }
		public SyncDifferences Sync { get; set; }

		public OpenAllianceGiftsResponse(AllianceGiftCollection collection, SyncDifferences sync)
		{
			Collection = collection;
			Sync = sync;
		}

		static OpenAllianceGiftsResponse()
		{
			TypeRepository.Register(
				typeof(OpenAllianceGiftsResponse),
				new ComplexTypeInfo(
					typeof(OpenAllianceGiftsResponse),
					new RecordFieldInfo[]
					{
						new RecordFieldInfo(typeof(AllianceGiftCollection), "collection", 0, false),
						new RecordFieldInfo(typeof(SyncDifferences), "sync", 1, false),
					},
				-1984452716, () => new OpenAllianceGiftsResponse(), null));
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return Collection;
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
				case 0: Collection = (AllianceGiftCollection)value; break;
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
		/// Null parts are skipped, so a response missing either field still accepts injection, and
		/// both present parts receive the same repository.
		/// </summary>
		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			if (Collection != null) Collection.SetRepository(repository);
			if (Sync != null) Sync.SetRepository(repository);
		}

		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			if (Collection != null) Collection.SetRepository(repository);
			if (Sync != null) Sync.SetRepository(repository);
		}

		/// <summary>
		/// This is a deferred iterator: nothing runs until the caller enumerates, and a null Sync
		/// gives an empty sequence.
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
