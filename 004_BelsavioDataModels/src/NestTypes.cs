using System.Collections;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Linq;
using System.Runtime.CompilerServices;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;
using UniRx;
using Belsavio.DataModels;


namespace Belsavio.DataModels
{
	[GeneratedCode("GeneratedRecordType", "1.0")]
	public class GetFulfillResultResponse : IRecordAccessor,  GeneratedCommon.IDependent<MasterRepository>, GeneratedCommon.IDependent<SyncRepository>, ISyncDataResponse, ISyncDifferenceResponse
	{
		protected MasterRepository _masters;
		protected SyncRepository _inventories;
		public SkuItemMaster SkuItemMaster { get; set; }
		public SyncData<Valiant> Valiants { get; set; }
		public SyncData<Consumable> Consumables { get; set; }
		public SyncData<Material> Materials { get; set; }
		public SyncData<Equipment> Equipments { get; set; }
		public SyncData<Enhancer> Enhancers { get; set; }
		public SyncData<TreasureBox> TreasureBoxes { get; set; }
		public SyncData<ParameterIndexedValue> Points { get; set; }
		public SyncData<MainQuest> MainQuest { get; set; }
		public SyncData<FirstSituationInfo> FirstSituationInfo { get; set; }
		public SyncData<RecommendedSkuItem> RecommendedSkuItem { get; set; }
		public SyncData<Notification> Notifications { get; set; }
		public SyncData<Badge> Badges { get; set; }
		public SyncData<PaymentInfo> PaymentInfo { get; set; }
		public SyncDifferences Sync { get; set; }
		public GetFulfillResultResponse()
		{
		}
		public GetFulfillResultResponse(SkuItemMaster skuItemMaster, SyncData<Valiant> valiants, SyncData<Consumable> consumables, SyncData<Material> materials, SyncData<Equipment> equipments, SyncData<Enhancer> enhancers, SyncData<TreasureBox> treasureBoxes, SyncData<ParameterIndexedValue> points, SyncData<MainQuest> mainQuest, SyncData<FirstSituationInfo> firstSituationInfo, SyncData<RecommendedSkuItem> recommendedSkuItem, SyncData<Notification> notifications, SyncData<Badge> badges, SyncData<PaymentInfo> paymentInfo, SyncDifferences sync)
		{
			if (skuItemMaster != null) this.SkuItemMaster = skuItemMaster.DeepClone<SkuItemMaster>();
			if (valiants != null) this.Valiants = valiants.DeepClone<SyncData<Valiant>>();
			if (consumables != null) this.Consumables = consumables.DeepClone<SyncData<Consumable>>();
			if (materials != null) this.Materials = materials.DeepClone<SyncData<Material>>();
			if (equipments != null) this.Equipments = equipments.DeepClone<SyncData<Equipment>>();
			if (enhancers != null) this.Enhancers = enhancers.DeepClone<SyncData<Enhancer>>();
			if (treasureBoxes != null) this.TreasureBoxes = treasureBoxes.DeepClone<SyncData<TreasureBox>>();
			if (points != null) this.Points = points.DeepClone<SyncData<ParameterIndexedValue>>();
			if (mainQuest != null) this.MainQuest = mainQuest.DeepClone<SyncData<MainQuest>>();
			if (firstSituationInfo != null) this.FirstSituationInfo = firstSituationInfo.DeepClone<SyncData<FirstSituationInfo>>();
			if (recommendedSkuItem != null) this.RecommendedSkuItem = recommendedSkuItem.DeepClone<SyncData<RecommendedSkuItem>>();
			if (notifications != null) this.Notifications = notifications.DeepClone<SyncData<Notification>>();
			if (badges != null) this.Badges = badges.DeepClone<SyncData<Badge>>();
			if (paymentInfo != null) this.PaymentInfo = paymentInfo.DeepClone<SyncData<PaymentInfo>>();
			if (sync != null) this.Sync = sync.DeepClone<SyncDifferences>();
		}
		public GetFulfillResultResponse(GetFulfillResultResponse x) : this(x.SkuItemMaster, x.Valiants, x.Consumables, x.Materials, x.Equipments, x.Enhancers, x.TreasureBoxes, x.Points, x.MainQuest, x.FirstSituationInfo, x.RecommendedSkuItem, x.Notifications, x.Badges, x.PaymentInfo, x.Sync)
		{
		}
		static GetFulfillResultResponse()
		{
			TypeRepository.Register(typeof(GetFulfillResultResponse), new ComplexTypeInfo(typeof(GetFulfillResultResponse), new [] {
             new RecordFieldInfo(typeof(SkuItemMaster), "sku_item_master", 0), new RecordFieldInfo(typeof(SyncData<Valiant>), "valiants", 1), new RecordFieldInfo(typeof(SyncData<Consumable>), "consumables", 2), new RecordFieldInfo(typeof(SyncData<Material>), "materials", 3), new RecordFieldInfo(typeof(SyncData<Equipment>), "equipments", 4), new RecordFieldInfo(typeof(SyncData<Enhancer>), "enhancers", 5), new RecordFieldInfo(typeof(SyncData<TreasureBox>), "treasure_boxes", 6), new RecordFieldInfo(typeof(SyncData<ParameterIndexedValue>), "points", 7), new RecordFieldInfo(typeof(SyncData<MainQuest>), "main_quest", 8), new RecordFieldInfo(typeof(SyncData<FirstSituationInfo>), "first_situation_info", 9), new RecordFieldInfo(typeof(SyncData<RecommendedSkuItem>), "recommended_sku_item", 10), new RecordFieldInfo(typeof(SyncData<Notification>), "notifications", 11), new RecordFieldInfo(typeof(SyncData<Badge>), "badges", 12), new RecordFieldInfo(typeof(SyncData<PaymentInfo>), "payment_info", 13), new RecordFieldInfo(typeof(SyncDifferences), "sync", 14)}, -837475601, New, null));
		}
		private static GetFulfillResultResponse New()
		{
			return new GetFulfillResultResponse();
		}
		object IRecordAccessor.Get(int index)
		{
			switch (index) {
				case 0: return SkuItemMaster;
				case 1: return Valiants;
				case 2: return Consumables;
				case 3: return Materials;
				case 4: return Equipments;
				case 5: return Enhancers;
				case 6: return TreasureBoxes;
				case 7: return Points;
				case 8: return MainQuest;
				case 9: return FirstSituationInfo;
				case 10: return RecommendedSkuItem;
				case 11: return Notifications;
				case 12: return Badges;
				case 13: return PaymentInfo;
				case 14: return Sync;
				default: return null;
				}
		}
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index) {
				case 0:
				SkuItemMaster = (SkuItemMaster)value;
				break;
				case 1:
				Valiants = (SyncData<Valiant>)value;
				break;
				case 2:
				Consumables = (SyncData<Consumable>)value;
				break;
				case 3:
				Materials = (SyncData<Material>)value;
				break;
				case 4:
				Equipments = (SyncData<Equipment>)value;
				break;
				case 5:
				Enhancers = (SyncData<Enhancer>)value;
				break;
				case 6:
				TreasureBoxes = (SyncData<TreasureBox>)value;
				break;
				case 7:
				Points = (SyncData<ParameterIndexedValue>)value;
				break;
				case 8:
				MainQuest = (SyncData<MainQuest>)value;
				break;
				case 9:
				FirstSituationInfo = (SyncData<FirstSituationInfo>)value;
				break;
				case 10:
				RecommendedSkuItem = (SyncData<RecommendedSkuItem>)value;
				break;
				case 11:
				Notifications = (SyncData<Notification>)value;
				break;
				case 12:
				Badges = (SyncData<Badge>)value;
				break;
				case 13:
				PaymentInfo = (SyncData<PaymentInfo>)value;
				break;
				case 14:
				Sync = (SyncDifferences)value;
				break;
				}
		}

		void GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			this._masters = repository;
			if (this.SkuItemMaster != null) this.SkuItemMaster.SetRepository(repository);
			if (this.Valiants != null) this.Valiants.SetRepository(repository);
			if (this.Consumables != null) this.Consumables.SetRepository(repository);
			if (this.Materials != null) this.Materials.SetRepository(repository);
			if (this.Equipments != null) this.Equipments.SetRepository(repository);
			if (this.Enhancers != null) this.Enhancers.SetRepository(repository);
			if (this.TreasureBoxes != null) this.TreasureBoxes.SetRepository(repository);
			if (this.MainQuest != null) this.MainQuest.SetRepository(repository);
			if (this.RecommendedSkuItem != null) this.RecommendedSkuItem.SetRepository(repository);
			if (this.Notifications != null) this.Notifications.SetRepository(repository);
			if (this.Sync != null) this.Sync.SetRepository(repository);
		}

		void GeneratedCommon.IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			this._inventories = repository;
			if (this.Valiants != null) this.Valiants.SetRepository(repository);
			if (this.Equipments != null) this.Equipments.SetRepository(repository);
			if (this.Enhancers != null) this.Enhancers.SetRepository(repository);
			if (this.MainQuest != null) this.MainQuest.SetRepository(repository);
			if (this.RecommendedSkuItem != null) this.RecommendedSkuItem.SetRepository(repository);
			if (this.Sync != null) this.Sync.SetRepository(repository);
		}

		IEnumerable<SyncDataItem> GeneratedCommon.Repository.ISyncDataResponse.Items

		{
			get
			{
				
				if (this.Valiants != null) yield return new SyncDataItem("Valiants", this.Valiants);

				if (this.Consumables != null) yield return new SyncDataItem("Consumables", this.Consumables);

				if (this.Materials != null) yield return new SyncDataItem("Materials", this.Materials);

				if (this.Equipments != null) yield return new SyncDataItem("Equipments", this.Equipments);

				if (this.Enhancers != null) yield return new SyncDataItem("Enhancers", this.Enhancers);

				if (this.TreasureBoxes != null) yield return new SyncDataItem("TreasureBoxes", this.TreasureBoxes);

				if (this.Points != null) yield return new SyncDataItem("Points", this.Points);

				if (this.MainQuest != null) yield return new SyncDataItem("MainQuest", this.MainQuest);

				if (this.FirstSituationInfo != null) yield return new SyncDataItem("FirstSituationInfo", this.FirstSituationInfo);

				if (this.RecommendedSkuItem != null) yield return new SyncDataItem("RecommendedSkuItem", this.RecommendedSkuItem);

				if (this.Notifications != null) yield return new SyncDataItem("Notifications", this.Notifications);

				if (this.Badges != null) yield return new SyncDataItem("Badges", this.Badges);

				if (this.PaymentInfo != null) yield return new SyncDataItem("PaymentInfo", this.PaymentInfo);

				yield break;
			}
		}

		IEnumerable<SyncDifferenceItem> GeneratedCommon.Repository.ISyncDifferenceResponse.Items

		{
			get
			{
				if (this.Sync != null)
				{
					foreach(var item in ((ISyncDifferenceResponse)(this.Sync)).Items) {
						yield return item;
					}
				}

				yield break;
			}
		}
	}

	
	[GeneratedCode("GeneratedRecordType", "1.0")]
	public class GetGameSettingRequest : IRecordAccessor
	{
		public string ResourceVersion { get; set; }
		public string ResourceTarget { get; set; }
		public string LanguageCode { get; set; }
		public GetGameSettingRequest()
		{
		}
		public GetGameSettingRequest(string resourceVersion, string resourceTarget, string languageCode)
		{
			this.ResourceVersion = resourceVersion;
			this.ResourceTarget = resourceTarget;
			this.LanguageCode = languageCode;
		}
		public GetGameSettingRequest(GetGameSettingRequest x) : this(x.ResourceVersion, x.ResourceTarget, x.LanguageCode)
		{
		}
		static GetGameSettingRequest()
		{
			TypeRepository.Register(typeof(GetGameSettingRequest), new ComplexTypeInfo(typeof(GetGameSettingRequest), new [] {
             new RecordFieldInfo(typeof(string), "resource_version", 0), new RecordFieldInfo(typeof(string), "resource_target", 1), new RecordFieldInfo(typeof(string), "language_code", 2)}, -515180142, New, null));
		}
		private static GetGameSettingRequest New()
		{
			return new GetGameSettingRequest();
		}
		object IRecordAccessor.Get(int index)
		{
			switch (index) {
				case 0: return ResourceVersion;
				case 1: return ResourceTarget;
				case 2: return LanguageCode;
				default: return null;
				}
		}
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index) {
				case 0:
				ResourceVersion = (string)value;
				break;
				case 1:
				ResourceTarget = (string)value;
				break;
				case 2:
				LanguageCode = (string)value;
				break;
				}
		}
	}

	
	[GeneratedCode("GeneratedRecordType", "1.0")]
	public class GetGameSettingResponse : IRecordAccessor
	{
		public string AssetRootUrl { get; set; }
		public MasterVersion MasterVersion { get; set; }
		public ResourceInfo[] Resources { get; set; }
		public string ResourcesUpdateTime { get; set; }
		public GetGameSettingResponse()
		{
		}
		public GetGameSettingResponse(string assetRootUrl, MasterVersion masterVersion, IEnumerable<ResourceInfo> resources, string resourcesUpdateTime)
		{
			this.AssetRootUrl = assetRootUrl;
			if (masterVersion != null) this.MasterVersion = masterVersion.DeepClone<MasterVersion>();
			if (resources != null) this.Resources = resources.Select((a) => a.DeepClone<ResourceInfo>()).ToArray();
			this.ResourcesUpdateTime = resourcesUpdateTime;
		}
		public GetGameSettingResponse(GetGameSettingResponse x) : this(x.AssetRootUrl, x.MasterVersion, x.Resources, x.ResourcesUpdateTime)
		{
		}
		static GetGameSettingResponse()
		{
			TypeRepository.Register(typeof(GetGameSettingResponse), new ComplexTypeInfo(typeof(GetGameSettingResponse), new [] {
             new RecordFieldInfo(typeof(string), "asset_root_url", 0), new RecordFieldInfo(typeof(MasterVersion), "master_version", 1), new RecordFieldInfo(typeof(ResourceInfo[]), "resource_info", 2), new RecordFieldInfo(typeof(string), "resources_update_time", 3)}, -988675249, New, null));
		}
		private static GetGameSettingResponse New()
		{
			return new GetGameSettingResponse();
		}
		object IRecordAccessor.Get(int index)
		{
			switch (index) {
				case 0: return AssetRootUrl;
				case 1: return MasterVersion;
				case 2: return Resources;
				case 3: return ResourcesUpdateTime;
				default: return null;
				}
		}
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index) {
				case 0:
				AssetRootUrl = (string)value;
				break;
				case 1:
				MasterVersion = (MasterVersion)value;
				break;
				case 2:
				Resources = (ResourceInfo[])value;
				break;
				case 3:
				ResourcesUpdateTime = (string)value;
				break;
				}
		}
	}

	
	[GeneratedCode("GeneratedRecordType", "1.0")]
	public class GetHelpGroupMastersRequest : IRecordAccessor
	{
		public GetMastersOption Option { get; set; }
		public GetHelpGroupMastersRequest()
		{
		}
		public GetHelpGroupMastersRequest(GetMastersOption option)
		{
			if (option != null) this.Option = option.DeepClone<GetMastersOption>();
		}
		public GetHelpGroupMastersRequest(GetHelpGroupMastersRequest x) : this(x.Option)
		{
		}
		static GetHelpGroupMastersRequest()
		{
			TypeRepository.Register(typeof(GetHelpGroupMastersRequest), new ComplexTypeInfo(typeof(GetHelpGroupMastersRequest), new [] {
             new RecordFieldInfo(typeof(GetMastersOption), "option", 0)}, 1138915177, New, null));
		}
		private static GetHelpGroupMastersRequest New()
		{
			return new GetHelpGroupMastersRequest();
		}
		object IRecordAccessor.Get(int index)
		{
			switch (index) {
				case 0: return Option;
				default: return null;
				}
		}
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index) {
				case 0:
				Option = (GetMastersOption)value;
				break;
				}
		}
	}

}
