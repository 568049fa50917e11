/*
 * Pairs an AllianceGiftCollection with a SyncDifference of Badge as a response record. The static
 * constructor tells TypeRepository about both fields, and the index-based Get and Set use the same
 * indices 0 and 1. The two fields are then handled differently. The collection receives the sync
 * and master repositories through SetRepository, but the badge difference does not. It is instead
 * offered to callers through ISyncDifferenceResponse.Items under the label "Badges".
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;
using Serialization = GeneratedCommon.Serialization;
using System;
using System.Collections.Generic;

namespace Belsavio.DataModels
{
	public struct GetAllianceGiftsResponse
		: IRecordAccessor
		, IRecordNumberAccessor
		, IDependent<SyncRepository>
		, IDependent<MasterRepository>
		, ISyncDifferenceResponse
	{
		public AllianceGiftCollection Collection { get; set; }
		public SyncDifference<Badge> Badges { get; set; }

		public GetAllianceGiftsResponse(AllianceGiftCollection collection, SyncDifference<Badge> badges)
		{
			this.Collection = collection;
			this.Badges = badges;
		}

		#region TypeRepository - dynamic code / type information and helper functions.

		static GetAllianceGiftsResponse()
		{
			TypeRepository.Register(
				typeof(GetAllianceGiftsResponse),
				new ComplexTypeInfo(typeof(GetAllianceGiftsResponse),
					new[] {
						new RecordFieldInfo(typeof(AllianceGiftCollection), "collection", 0, false),
						new RecordFieldInfo(typeof(SyncDifference<Badge>), "badges", 1, false),
					},
					-1630749023,
					() => default(GetAllianceGiftsResponse)));
		}

		#endregion

		#region IRecordAccessor implmentations

		object IRecordAccessor.Get(Int32 index)
		{
			switch(index)
			{
				case 0: // collection
				return this.Collection;
				case 1: // badges
				return this.Badges;
			}
			return null;
		}
		
		Serialization.Number IRecordNumberAccessor.GetNumber(Int32 index)
		{
			switch(index)
			{
				// Neither field is numeric, so any index returns the default Number.
				default: return default(Serialization.Number);
			}
		}
		
		void IRecordAccessor.Set(Int32 index, object value)
		{
			switch(index)
			{
				case 0:
				this.Collection = ((AllianceGiftCollection)value);
				break;
				case 1:
				// Through the interface this writes into a boxed copy of the struct, not into the
				// caller's variable.
				this.Badges = ((SyncDifference<Badge>)value);
				break;
			}
		}

		void IRecordNumberAccessor.SetNumber(Int32 index, Serialization.Number value)
		{
			switch(index)
			{
			}
		}
		#endregion

		#region IDependent implementations

		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			// Badges is not passed the repository here; only a non-null Collection is.
			if(this.Collection != null) this.Collection.SetRepository(repository);
		}

		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			if(this.Collection != null) this.Collection.SetRepository(repository);
		}

		#endregion

		#region ISyncDifferenceResponse implementations

		/// <summary>
		/// An iterator in a struct works on a copy of the struct taken when Items is read, so it
		/// does not see later changes to Badges. A null Badges yields an empty sequence.
		/// </summary>
		IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
		{
			get
			{
				if(this.Badges != null) yield return new SyncDifferenceItem("Badges", this.Badges);
			}
		}
		#endregion
	}
}
