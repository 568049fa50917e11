/*
 * A gallery entry for an expedition, registered as a merged child type with a master id and an
 * expedition count at record indices 0 and 1, which the index accessors mirror. Its collection
 * status is not stored; it is looked up on each read from the injected SyncRepository, so
 * SetRepository must run first.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Serialization;
using GeneratedCommon.Reflection;
using GeneratedCommon.Dependency;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
	///<summary>   
	///    アルバム項目 探索
	///</summary>
	public class GalleryItemExpedition : GalleryItem, IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>
	{
		///<summary>   
		///    探索の収集ステータスを取得します
		///</summary>
		public ExpeditionCollectionStatus CollectionStatus {
			get {
				// The id comes from the gallery master, not from this entry's MasterId. The cast
				// throws InvalidCastException when that master is not a GalleryMasterExpedition.
				var gmaster = (GalleryMasterExpedition)GalleryMaster;
				return _inventories.ExpeditionCollectionStatuses.GetItem(gmaster.MasterId.ToIdentity());
			}
		}
		///<summary>   
		///    探索数
		///</summary>
		public Int32 ExpeditionCount { get; set; }
		public override GalleryItemType Discriminator => GalleryItemType.Expedition;
		public GalleryItemExpedition() {}
		public GalleryItemExpedition(
			Int32 masterId,
			Int32 expeditionCount) 
		{
			this.MasterId = masterId;
			this.ExpeditionCount = expeditionCount;
		}
		static GalleryItemExpedition()
		{
			TypeRepository.Register(typeof(GalleryItemExpedition), new MergedChildTypeInfo(typeof(GalleryItemExpedition), new RecordFieldInfo[] {
				new RecordFieldInfo(typeof(Int32), "master_id", 0, true),
				new RecordFieldInfo(typeof(Int32), "expedition_count", 1, true),
			}, 2102664195, () => new GalleryItemExpedition(), (int?)4, null));
		}
		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
				case 0: return this.MasterId;
				case 1: return this.ExpeditionCount;
			}
			return null;
		}
		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch(index)
			{
				case 0: return this.MasterId;
				case 1: return this.ExpeditionCount;
			}

			// Indices other than 0 and 1 yield a default Number, just as Get yields null for them.
			return new Number();
		}
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0:
					// These unboxing casts require a boxed Int32; any other index leaves the entry
					// unchanged.
					this.MasterId = (Int32)value;
					break;
				case 1:
					this.ExpeditionCount = (Int32)value;
					break;
			}
		}
		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch (index)
			{
				case 0:
					this.MasterId = (Int32)value;
					break;
				case 1:
					this.ExpeditionCount = (Int32)value;
					break;
			}
		}
		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			this._inventories = repository;
		}
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			this._masters = repository;
		}
	}
}
