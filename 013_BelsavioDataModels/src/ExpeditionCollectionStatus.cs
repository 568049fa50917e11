/*
 * Holds one player's collection count for an expedition destination and works out, from the
 * destination master, which ability tier that count has reached. The MasterRepository must be
 * injected through IDependent before IsExpeditionAbilityCompleted, GetAvailableAbilities or
 * ExpeditionDestinationMaster are used, because each of them reads the master through it. The
 * static constructor registers the two record fields, and the index-based accessors read and write
 * them by those same indices, 0 and 1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using GeneratedCommon.Dependency;
using WelneLio.Inventories;
namespace Belsavio.DataModels
{
	///<summary>   
	///    探索の収集ステータスを表します。
	///</summary>
	public class ExpeditionCollectionStatus : IRecordAccessor, IRecordNumberAccessor, WelneLio.Inventories.IIdentifiable, IDependent<SyncRepository>, IDependent<MasterRepository>
	{
		protected SyncRepository _inventories;
		protected MasterRepository _masters;
		///<summary>
		///探索能力が満たされているかどうか判定する
		///</summary>
		public bool IsExpeditionAbilityCompleted()
		{
			// With no tiers defined, any collection at all counts as complete. Otherwise the count
			// must reach the highest tier's requirement: for tiers of 3 and 10, a count of 10 is
			// needed.
			var collection = ExpeditionDestinationMaster.Abilities.EmptyIfNull();
			if (collection.Any() is false)
				return CollectionCount > 0;

			int requiredCollectionCount = collection.Max(x => x.RequiredCollectionCount);
			return requiredCollectionCount <= CollectionCount;
		}
		
		public IEnumerable<AbilityIndexedValue> GetAvailableAbilities()
		{
			// Picks the highest tier whose requirement the count meets. With tiers of 3 and 10, a
			// count of 5 yields the abilities of the 3 tier, and a count of 2 yields nothing.
			// Because this is an iterator, the master lookup runs only when the result is
			// enumerated.
			var item = ExpeditionDestinationMaster.Abilities.EmptyIfNull().OrderByDescending(x => x.RequiredCollectionCount).FirstOrDefault(x => x.RequiredCollectionCount <= CollectionCount);
			if (item == null)
			{
				yield break;
			}

			foreach (var value in item.Abilities)
			{
				yield return value;
			}
		}
		///<summary>   
		///    探索拠点マスタID
		///</summary>
		public Int32 DestinationMasterId { get; set; }
		///<summary>   
		///    収集カウント
		///</summary>
		public Int32 CollectionCount { get; set; }
		public ExpeditionCollectionStatus() {}
		public ExpeditionCollectionStatus(
			Int32 destinationMasterId,
			Int32 collectionCount) 
		{
			this.DestinationMasterId = destinationMasterId;
			this.CollectionCount = collectionCount;
		}
		static ExpeditionCollectionStatus()
		{
			TypeRepository.Register(typeof(ExpeditionCollectionStatus), new ComplexTypeInfo(typeof(ExpeditionCollectionStatus), new RecordFieldInfo[] {
				new RecordFieldInfo(typeof(Int32), "destination_master_id", 0, true),
				new RecordFieldInfo(typeof(Int32), "collection_count", 1, true),
			}, 972465051, () => new ExpeditionCollectionStatus(), null));
		}
		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
				case 0: return this.DestinationMasterId;
				case 1: return this.CollectionCount;
			}
			return null;
		}
		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch(index)
			{
				case 0: return this.DestinationMasterId;
				case 1: return this.CollectionCount;
			}

			return new Number();
		}
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0:
					// These are unboxing casts, so value must be a boxed Int32. Unknown indices
					// are ignored here, just as Get returns null and GetNumber returns a default
					// Number for them.
					this.DestinationMasterId = (Int32)value;
					break;
				case 1:
					this.CollectionCount = (Int32)value;
					break;
			}
		}
		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch (index)
			{
				case 0:
					this.DestinationMasterId = (Int32)value;
					break;
				case 1:
					this.CollectionCount = (Int32)value;
					break;
			}
		}
		WelneLio.Inventories.Identity WelneLio.Inventories.IIdentifiable.Id { get => this.DestinationMasterId.ToIdentity(); }
		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			this._inventories = repository;
		}
		MasterRepository MasterRepository { get => this._masters; }
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			this._masters = repository;
		}
		public ExpeditionDestinationMaster ExpeditionDestinationMaster =>
			this.MasterRepository.GetExpeditionDestination(this.DestinationMasterId);
	}
}
