/*
 * Defines request and response records for NPC empire, player config, mission, point shop,
 * account, push notification, quest and ranking calls, and lets generic code read and write each
 * one by field index. Each type's static constructor registers a ComplexTypeInfo with
 * TypeRepository. The info lists each field's type, wire name and index, plus a factory for an
 * empty instance, so a reader can create a record and fill it through IRecordAccessor.Set or, for
 * numeric fields, IRecordNumberAccessor.SetNumber. Types that hold nested data also implement
 * IDependent, which passes a repository down to the nested values once they are filled. C# runs a
 * static constructor on first instance construction or static member use, not on typeof alone.
 */
using GeneratedCommon;
using GeneratedCommon.Serialization;
using GeneratedCommon.Reflection;
using GeneratedCommon.Dependency;

namespace Belsavio.DataModels{
	/// <summary>
	/// Response with one field, index 0 (wire name "masters"). Because it is a struct, Set called
	/// through a boxed IRecordAccessor changes only that boxed copy, so the caller must read the
	/// result back from the box.
	/// </summary>
	public struct GetNpcEmpireDisplayMastersResponse: IRecordAccessor, IRecordNumberAccessor , IDependent<MasterRepository>
	{
		public NpcEmpireDisplayMaster[] Masters {get;set;}
		public GetNpcEmpireDisplayMastersResponse(NpcEmpireDisplayMaster[] masters)
		{
			Masters=masters;
		}
		static GetNpcEmpireDisplayMastersResponse()
		{
			// The last RecordFieldInfo flag is false here, and the number accessors have no case
			// for index 0. In every type in this file that flag is true exactly for the fields
			// GetNumber and SetNumber handle, so the two must change together. The factory returns
			// default, so a new instance has Masters null.
			TypeRepository.Register(typeof(GetNpcEmpireDisplayMastersResponse),new ComplexTypeInfo(typeof(GetNpcEmpireDisplayMastersResponse),new[]{new RecordFieldInfo(typeof(NpcEmpireDisplayMaster[]), "masters", 0, false),},340594103,()=>default(GetNpcEmpireDisplayMastersResponse),null));
		}
		/// <summary>
		/// An unknown index returns null instead of throwing, so a bad index looks the same as an
		/// unset array.
		/// </summary>
		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
				case 0: return Masters;
			}
			return null;
		}
		/// <summary>
		/// No field is numeric, so every index falls through to an empty Number.
		/// </summary>
		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch(index)
			{
			}
			return new Number();
		}
		void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
				// The cast lets null through and throws InvalidCastException for any other array
				// type. An unknown index is ignored without error.
				case 0:Masters=(NpcEmpireDisplayMaster[])value;break;
			}
		}
		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch(index)
			{
			}
		}
		/// <summary>
		/// Forwards the repository to the array through its SetRepository call and skips a null
		/// array, as on a default instance. Masters must be assigned first, because an array
		/// assigned after this call is not reached.
		/// </summary>
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			if(Masters!=null)
				Masters.SetRepository(repository);
		}
	}
}
namespace Belsavio.DataModels{
	/// <summary>
	/// Request with a single int field that is available through both the object accessors and the
	/// number accessors.
	/// </summary>
	public struct GetNpcEmpireValiantEquipmentsRequest: IRecordAccessor, IRecordNumberAccessor 
	{
		public int NpcEmpireId {get;set;}
		public GetNpcEmpireValiantEquipmentsRequest(int npcEmpireId)
		{
			NpcEmpireId=npcEmpireId;
		}
		static GetNpcEmpireValiantEquipmentsRequest()
		{
			// Flag true: index 0 also appears in GetNumber and SetNumber.
			TypeRepository.Register(typeof(GetNpcEmpireValiantEquipmentsRequest),new ComplexTypeInfo(typeof(GetNpcEmpireValiantEquipmentsRequest),new[]{new RecordFieldInfo(typeof(int), "npc_empire_id", 0, true),},-459817120,()=>default(GetNpcEmpireValiantEquipmentsRequest),null));
		}
		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
				case 0: return NpcEmpireId;
			}
			return null;
		}
		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch(index)
			{
				// Implicit conversion from int to Number, so NpcEmpireId 42 comes back as a Number
				// holding 42 without boxing.
				case 0: return NpcEmpireId;
			}
			return new Number();
		}
		void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
				// Unboxing needs an exact boxed int, so a boxed long or a null value throws here.
				case 0:NpcEmpireId=(int)value;break;
			}
		}
		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch(index)
			{
				// Writes the same property as Set, so a reader may fill index 0 by either path.
				case 0:NpcEmpireId=(int)value;break;
			}
		}
	}
}
namespace Belsavio.DataModels{
	/// <summary>
	/// Response carrying the equipment slots under index 0. It follows the same rules as the other
	/// single-array responses.
	/// </summary>
	public struct GetNpcEmpireValiantEquipmentsResponse: IRecordAccessor, IRecordNumberAccessor , IDependent<MasterRepository>
	{
		public EquipmentDisplaySlot[] Equipments {get;set;}
		public GetNpcEmpireValiantEquipmentsResponse(EquipmentDisplaySlot[] equipments)
		{
			Equipments=equipments;
		}
		static GetNpcEmpireValiantEquipmentsResponse()
		{
			// Flag false: Equipments is reachable only through the object accessors.
			TypeRepository.Register(typeof(GetNpcEmpireValiantEquipmentsResponse),new ComplexTypeInfo(typeof(GetNpcEmpireValiantEquipmentsResponse),new[]{new RecordFieldInfo(typeof(EquipmentDisplaySlot[]), "equipments", 0, false),},-1248199639,()=>default(GetNpcEmpireValiantEquipmentsResponse),null));
		}
		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
				case 0: return Equipments;
			}
			return null;
		}
		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch(index)
			{
			}
			// No numeric field, so this always returns an empty Number.
			return new Number();
		}
		void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
				case 0:Equipments=(EquipmentDisplaySlot[])value;break;
			}
		}
		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch(index)
			{
			}
		}
		/// <summary>
		/// Equipments must be assigned before this call, or the repository never reaches the slots.
		/// </summary>
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			if(Equipments!=null)
				Equipments.SetRepository(repository);
		}
	}
}
namespace Belsavio.DataModels{
	/// <summary>
	/// Response holding one PlayerConfig. It implements no IDependent interface, so no repository
	/// is passed down to Config from here.
	/// </summary>
	public struct GetPlayerConfigResponse: IRecordAccessor, IRecordNumberAccessor 
	{
		public PlayerConfig Config {get;set;}
		public GetPlayerConfigResponse(PlayerConfig config)
		{
			Config=config;
		}
		static GetPlayerConfigResponse()
		{
			// Flag false: Config has no number accessor case.
			TypeRepository.Register(typeof(GetPlayerConfigResponse),new ComplexTypeInfo(typeof(GetPlayerConfigResponse),new[]{new RecordFieldInfo(typeof(PlayerConfig), "config", 0, false),},732508515,()=>default(GetPlayerConfigResponse),null));
		}
		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
				case 0: return Config;
			}
			return null;
		}
		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch(index)
			{
			}
			return new Number();
		}
		void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
				// A value of any other type throws InvalidCastException.
				case 0:Config=(PlayerConfig)value;break;
			}
		}
		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch(index)
			{
			}
		}
	}
}
namespace Belsavio.DataModels{
	/// <summary>
	/// Response carrying mission progress records under index 0 ("player_missions").
	/// </summary>
	public struct GetPlayerMissionsResponse: IRecordAccessor, IRecordNumberAccessor , IDependent<MasterRepository>
	{
		public PlayerMissionProgress[] PlayerMissions {get;set;}
		public GetPlayerMissionsResponse(PlayerMissionProgress[] playerMissions)
		{
			PlayerMissions=playerMissions;
		}
		static GetPlayerMissionsResponse()
		{
			TypeRepository.Register(typeof(GetPlayerMissionsResponse),new ComplexTypeInfo(typeof(GetPlayerMissionsResponse),new[]{new RecordFieldInfo(typeof(PlayerMissionProgress[]), "player_missions", 0, false),},-1322411779,()=>default(GetPlayerMissionsResponse),null));
		}
		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
				case 0: return PlayerMissions;
			}
			return null;
		}
		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch(index)
			{
			}
			return new Number();
		}
		void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
				case 0:PlayerMissions=(PlayerMissionProgress[])value;break;
			}
		}
		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch(index)
			{
			}
		}
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			// A null array is skipped, so calling this on a default instance does nothing.
			if(PlayerMissions!=null)
				PlayerMissions.SetRepository(repository);
		}
	}
}
namespace Belsavio.DataModels{
	/// <summary>
	/// Response that takes both a SyncRepository and a MasterRepository and passes each one to its
	/// items.
	/// </summary>
	public struct GetPointShopItemsResponse: IRecordAccessor, IRecordNumberAccessor , IDependent<SyncRepository> , IDependent<MasterRepository>
	{
		public PointShopItem[] Items {get;set;}
		public GetPointShopItemsResponse(PointShopItem[] items)
		{
			Items=items;
		}
		static GetPointShopItemsResponse()
		{
			TypeRepository.Register(typeof(GetPointShopItemsResponse),new ComplexTypeInfo(typeof(GetPointShopItemsResponse),new[]{new RecordFieldInfo(typeof(PointShopItem[]), "items", 0, false),},1974438204,()=>default(GetPointShopItemsResponse),null));
		}
		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
				case 0: return Items;
			}
			return null;
		}
		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch(index)
			{
			}
			return new Number();
		}
		void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
				case 0:Items=(PointShopItem[])value;break;
			}
		}
		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch(index)
			{
			}
		}
		/// <summary>
		/// The two repositories reach the items through separate calls that do not depend on each
		/// other here. A caller that needs both must invoke both interface methods.
		/// </summary>
		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			if(Items!=null)
				Items.SetRepository(repository);
		}
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			if(Items!=null)
				Items.SetRepository(repository);
		}
	}
}
namespace Belsavio.DataModels{
	/// <summary>
	/// Response carrying rotation banners under index 0, with only a MasterRepository dependency.
	/// </summary>
	public struct GetPointShopRotationBannersResponse: IRecordAccessor, IRecordNumberAccessor , IDependent<MasterRepository>
	{
		public RotationBanner[] Banners {get;set;}
		public GetPointShopRotationBannersResponse(RotationBanner[] banners)
		{
			Banners=banners;
		}
		static GetPointShopRotationBannersResponse()
		{
			TypeRepository.Register(typeof(GetPointShopRotationBannersResponse),new ComplexTypeInfo(typeof(GetPointShopRotationBannersResponse),new[]{new RecordFieldInfo(typeof(RotationBanner[]), "banners", 0, false),},1952476243,()=>default(GetPointShopRotationBannersResponse),null));
		}
		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
				case 0: return Banners;
			}
			return null;
		}
		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch(index)
			{
			}
			return new Number();
		}
		void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
				case 0:Banners=(RotationBanner[])value;break;
			}
		}
		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch(index)
			{
			}
		}
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			// Skipped when Banners is null, so Banners must be assigned first.
			if(Banners!=null)
				Banners.SetRepository(repository);
		}
	}
}
namespace Belsavio.DataModels{
	/// <summary>
	/// Response with two fields: a string at index 0 and a bool at index 1.
	/// </summary>
	public struct GetPortableAccountResponse: IRecordAccessor, IRecordNumberAccessor 
	{
		public string Id {get;set;}
		public bool CanChangeId {get;set;}
		public GetPortableAccountResponse(string id, bool canChangeId)
		{
			Id=id;
			CanChangeId=canChangeId;
		}
		static GetPortableAccountResponse()
		{
			// Index 0 "id" is flagged false and index 1 "can_change_id" true, which matches the
			// number accessors, as they handle only index 1.
			TypeRepository.Register(typeof(GetPortableAccountResponse),new ComplexTypeInfo(typeof(GetPortableAccountResponse),new[]{new RecordFieldInfo(typeof(string), "id", 0, false),new RecordFieldInfo(typeof(bool), "can_change_id", 1, true),},1110230924,()=>default(GetPortableAccountResponse),null));
		}
		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
				case 0: return Id;
				// The bool is boxed when returned as object.
				case 1: return CanChangeId;
			}
			return null;
		}
		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch(index)
			{
				// Implicit conversion from bool to Number. Index 0, the string, gives an empty
				// Number.
				case 1: return CanChangeId;
			}
			return new Number();
		}
		void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
				case 0:Id=(string)value;break;
				// Unboxing requires a boxed bool, so a boxed int such as 1 throws
				// InvalidCastException.
				case 1:CanChangeId=(bool)value;break;
			}
		}
		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch(index)
			{
				// Explicit conversion from Number back to bool. It writes the same property as Set
				// case 1.
				case 1:CanChangeId=(bool)value;break;
			}
		}
	}
}
namespace Belsavio.DataModels{
	/// <summary>
	/// Response with three fields at indexes 0 to 2. None is handled by the number accessors, so
	/// all are read and written as objects.
	/// </summary>
	public struct GetPushNotificationSettingResponse: IRecordAccessor, IRecordNumberAccessor 
	{
		public PushNotificationSetting[] Settings {get;set;}
		public SleepModeOption SleepModeOption {get;set;}
		public ThresholdToSendPushNotificationOption ThresholdToSendPushNotificationOption {get;set;}
		public GetPushNotificationSettingResponse(PushNotificationSetting[] settings, SleepModeOption sleepModeOption, ThresholdToSendPushNotificationOption thresholdToSendPushNotificationOption)
		{
			Settings=settings;
			SleepModeOption=sleepModeOption;
			ThresholdToSendPushNotificationOption=thresholdToSendPushNotificationOption;
		}
		static GetPushNotificationSettingResponse()
		{
			// All three flags are false, matching the empty switches in GetNumber and SetNumber.
			TypeRepository.Register(typeof(GetPushNotificationSettingResponse),new ComplexTypeInfo(typeof(GetPushNotificationSettingResponse),new[]{new RecordFieldInfo(typeof(PushNotificationSetting[]), "settings", 0, false),new RecordFieldInfo(typeof(SleepModeOption), "sleep_mode_option", 1, false),new RecordFieldInfo(typeof(ThresholdToSendPushNotificationOption), "threshold_to_send_push_notification_option", 2, false),},-254974834,()=>default(GetPushNotificationSettingResponse),null));
		}
		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
				case 0: return Settings;
				case 1: return SleepModeOption;
				case 2: return ThresholdToSendPushNotificationOption;
			}
			return null;
		}
		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch(index)
			{
			}
			// Every index, including 1 and 2, gives an empty Number.
			return new Number();
		}
		void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
				case 0:Settings=(PushNotificationSetting[])value;break;
				case 1:SleepModeOption=(SleepModeOption)value;break;
				// Each case casts to its field's type, and a mismatched value throws
				// InvalidCastException.
				case 2:ThresholdToSendPushNotificationOption=(ThresholdToSendPushNotificationOption)value;break;
			}
		}
		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch(index)
			{
			}
		}
	}
}
namespace Belsavio.DataModels{
	/// <summary>
	/// The only class here. Set changes the instance itself rather than a boxed copy, and each
	/// SetRepository call also keeps the repository in a field.
	/// </summary>
	public class GetQuestMastersResponse: IRecordAccessor, IRecordNumberAccessor , IDependent<SyncRepository> , IDependent<MasterRepository>
	{
		public QuestMaster[] Masters {get;set;}
		/// <summary>
		/// Used by the registered factory. It leaves Masters null and both repository fields null.
		/// </summary>
		public GetQuestMastersResponse()
		{
		}
		public GetQuestMastersResponse(QuestMaster[] masters)
		{
			Masters=masters;
		}
		static GetQuestMastersResponse()
		{
			// The factory uses new instead of default, because default for a class would be null
			// and leave nothing to fill.
			TypeRepository.Register(typeof(GetQuestMastersResponse),new ComplexTypeInfo(typeof(GetQuestMastersResponse),new[]{new RecordFieldInfo(typeof(QuestMaster[]), "masters", 0, false),},909429803,()=>new GetQuestMastersResponse(),null));
		}
		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
				case 0: return Masters;
			}
			return null;
		}
		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch(index)
			{
			}
			return new Number();
		}
		void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
				case 0:Masters=(QuestMaster[])value;break;
			}
		}
		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch(index)
			{
			}
		}
		/// <summary>
		/// Holds the last SyncRepository passed in, and stays null until that interface's
		/// SetRepository runs. It is protected, so subclasses can read it.
		/// </summary>
		protected SyncRepository _inventories;
		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			// The repository is stored before the null check, so it is kept even when Masters is
			// still null.
			_inventories=repository;
			if(Masters!=null)
				Masters.SetRepository(repository);
		}
		protected MasterRepository _masters;
		/// <summary>
		/// Read-only view of _masters, null until the MasterRepository call.
		/// </summary>
		private  MasterRepository MasterRepository=>_masters;
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			// Stored before forwarding, as in the SyncRepository method above.
			_masters=repository;
			if(Masters!=null)
				Masters.SetRepository(repository);
		}
	}
}
namespace Belsavio.DataModels{
	/// <summary>
	/// Request with one enum field, which the number accessors read and write through its int
	/// value.
	/// </summary>
	public struct GetQuestsRequest: IRecordAccessor, IRecordNumberAccessor 
	{
		public QuestFilterType QuestFilterType {get;set;}
		public GetQuestsRequest(QuestFilterType questFilterType)
		{
			QuestFilterType=questFilterType;
		}
		static GetQuestsRequest()
		{
			// Flag true, so index 0 has cases in both number accessors.
			TypeRepository.Register(typeof(GetQuestsRequest),new ComplexTypeInfo(typeof(GetQuestsRequest),new[]{new RecordFieldInfo(typeof(QuestFilterType), "quest_filter_type", 0, true),},-1825734438,()=>default(GetQuestsRequest),null));
		}
		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
				case 0: return QuestFilterType;
			}
			return null;
		}
		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch(index)
			{
				// The enum is cast to int first, so a filter whose value is 3 yields a Number
				// holding 3.
				case 0: return (int)QuestFilterType;
			}
			return new Number();
		}
		void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
				case 0:QuestFilterType=(QuestFilterType)value;break;
			}
		}
		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch(index)
			{
				// Converts Number to int, then to the enum. C# does not check that the int names a
				// declared member, so an undefined value is stored as is.
				case 0:QuestFilterType=(QuestFilterType)(int)value;break;
			}
		}
	}
}
namespace Belsavio.DataModels{
	/// <summary>
	/// Response carrying Quest records under index 0, passing a MasterRepository to them.
	/// </summary>
	public struct GetQuestsResponse: IRecordAccessor, IRecordNumberAccessor , IDependent<MasterRepository>
	{
		public Quest[] Quests {get;set;}
		public GetQuestsResponse(Quest[] quests)
		{
			Quests=quests;
		}
		static GetQuestsResponse()
		{
			TypeRepository.Register(typeof(GetQuestsResponse),new ComplexTypeInfo(typeof(GetQuestsResponse),new[]{new RecordFieldInfo(typeof(Quest[]), "quests", 0, false),},1309833321,()=>default(GetQuestsResponse),null));
		}
		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
				case 0: return Quests;
			}
			return null;
		}
		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch(index)
			{
			}
			return new Number();
		}
		void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
				case 0:Quests=(Quest[])value;break;
			}
		}
		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch(index)
			{
			}
		}
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			// Skipped while Quests is null.
			if(Quests!=null)
				Quests.SetRepository(repository);
		}
	}
}
namespace Belsavio.DataModels{
	/// <summary>
	/// Request with one int field at index 0, readable by both accessor paths.
	/// </summary>
	public struct GetRankingDetailRequest: IRecordAccessor, IRecordNumberAccessor 
	{
		public int Id {get;set;}
		public GetRankingDetailRequest(int id)
		{
			Id=id;
		}
		static GetRankingDetailRequest()
		{
			TypeRepository.Register(typeof(GetRankingDetailRequest),new ComplexTypeInfo(typeof(GetRankingDetailRequest),new[]{new RecordFieldInfo(typeof(int), "id", 0, true),},-754656697,()=>default(GetRankingDetailRequest),null));
		}
		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
				case 0: return Id;
			}
			return null;
		}
		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch(index)
			{
				// Implicit int to Number conversion, so Id 7 returns a Number holding 7.
				case 0: return Id;
			}
			return new Number();
		}
		void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
				case 0:Id=(int)value;break;
			}
		}
		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch(index)
			{
				// Same property as the object path, so either setter fills index 0.
				case 0:Id=(int)value;break;
			}
		}
	}
}
namespace Belsavio.DataModels{
	/// <summary>
	/// Response holding one RankingDetail value that takes both repository kinds.
	/// </summary>
	public struct GetRankingDetailResponse: IRecordAccessor, IRecordNumberAccessor , IDependent<SyncRepository> , IDependent<MasterRepository>
	{
		public RankingDetail Detail {get;set;}
		public GetRankingDetailResponse(RankingDetail detail)
		{
			Detail=detail;
		}
		static GetRankingDetailResponse()
		{
			// Flag false: Detail is reachable only through Get and Set.
			TypeRepository.Register(typeof(GetRankingDetailResponse),new ComplexTypeInfo(typeof(GetRankingDetailResponse),new[]{new RecordFieldInfo(typeof(RankingDetail), "detail", 0, false),},474746084,()=>default(GetRankingDetailResponse),null));
		}
		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
				case 0: return Detail;
			}
			return null;
		}
		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch(index)
			{
			}
			return new Number();
		}
		void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
				case 0:Detail=(RankingDetail)value;break;
			}
		}
		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch(index)
			{
			}
		}
		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			// Unlike the array fields, Detail is cast to object, so the call binds to a
			// SetRepository accepting object rather than one typed for RankingDetail.
			if(Detail!=null)
				((object)Detail).SetRepository(repository);
		}
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			// Same forwarding as the SyncRepository method. The two calls are independent, and a
			// caller needing both must make both.
			if(Detail!=null)
				((object)Detail).SetRepository(repository);
		}
	}
}
