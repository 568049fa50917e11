/*
 * Holds one snapshot of user and world state as a flat record of 56 fields, indexed 0 to 55. A
 * static constructor registers the field layout with TypeRepository, and the IRecordAccessor and
 * IRecordNumberAccessor members read and write fields by that same index. The number-only
 * accessors cover just the seven bool, long, int and enum fields. Two SetRepository methods store
 * a SyncRepository or MasterRepository and pass it on to nested members. Those methods only reach
 * members that are non-null when they run, so the fields should be filled first. The index of each
 * field must agree across the registration, Get, Set, GetNumber and SetNumber.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	public class SyncResult : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>
	{
		/// <summary>
		/// Set by the SyncRepository overload of SetRepository and stays null until then. It is
		/// protected, so derived types can use the injected repository.
		/// </summary>
		protected SyncRepository _inventories;
		/// <summary>
		/// Set by the MasterRepository overload of SetRepository. The class itself reads it only
		/// through the private MasterRepository property.
		/// </summary>
		protected MasterRepository _masters;
		/// <summary>
		/// Record index 0. It is the only value-type field whose registration flag is false, so
		/// GetNumber and SetNumber skip it and it goes only through Get and Set.
		/// </summary>
		public DateTimeOffset ServerTime { get; set; }
		public bool IsCpAvailable { get; set; }
		public User User { get; set; }
		public World World { get; set; }
		public WorldAgeInfo HomeWorldAgeInfo { get; set; }
		public Position CityPosition { get; set; }
		public Job[] Jobs { get; set; }
		public RecoverableValueSet Resources { get; set; }
		public BuildingOutline[] BuildingOutlines { get; set; }
		public AbilityLearning[] Researches { get; set; }
		public ExpeditionCollectionStatus[] ExpeditionCollectionStatuses { get; set; }
		/// <summary>
		/// Internal, so code outside the assembly cannot use these properties directly. Index-based
		/// Get and Set (11, 12 and 13) still reach all three soldier arrays.
		/// </summary>
		internal Soldier[] Soldiers { get; set; }
		internal Soldier[] WoundedSoldiers { get; set; }
		internal Soldier[] LightModeWoundedSoldiers { get; set; }
		public Valiant[] Valiants { get; set; }
		public ValiantTemplateUnlockInfo[] ValiantTemplateUnlockInformations { get; set; }
		public ValiantCoreAbilityMasterId[] UnlockedValiantCoreAbilityMasterIds { get; set; }
		public EquipmentSuite[] EquipmentSuites { get; set; }
		public Consumable[] Consumables { get; set; }
		public Consumable[] UsedVipConsumables { get; set; }
		public Material[] Materials { get; set; }
		public Equipment[] Equipments { get; set; }
		public InventoryCapacity EquipmentCapacity { get; set; }
		public Enhancer[] Enhancers { get; set; }
		public TreasureBox[] TreasureBoxes { get; set; }
		public ParameterIndexedValue[] Points { get; set; }
		/// <summary>
		/// Index 26 and one of the number-path fields. Set(26, ...) unboxes it as long, so the
		/// boxed value must be a long.
		/// </summary>
		public long VipPoint { get; set; }
		public MainQuest MainQuest { get; set; }
		public FirstSituationInfo FirstSituationInfo { get; set; }
		public RankingEventOutline[] RankingEventOutlines { get; set; }
		public RecommendedSkuItem[] RecommendedSkuItems { get; set; }
		public Reinforcement[] Reinforcements { get; set; }
		public RallyAttackInfo[] RallyAttacks { get; set; }
		public Notification[] Notifications { get; set; }
		public Badge[] Badges { get; set; }
		public ChatGroup[] ChatGroups { get; set; }
		public ChatContent[] ChatContents { get; set; }
		/// <summary>
		/// Index 37. On the number path it is converted through int in both directions rather than
		/// stored as the enum itself.
		/// </summary>
		public ChatSynchronizationMode ChatSynchronizationMode { get; set; }
		public AnnouncementInfo AnnouncementInfo { get; set; }
		public UserOutline[] BlacklistUsers { get; set; }
		public WarEvent[] WarEvents { get; set; }
		public WorldAbility WorldAbility { get; set; }
		public CityWalkerReadInfo[] CityWalkerReadInfos { get; set; }
		public bool IsPortableAccountRegistered { get; set; }
		public PaymentInfo PaymentInfo { get; set; }
		public CityBonusSneaker[] CityBonusSneakers { get; set; }
		public Bookmark[] Bookmarks { get; set; }
		public InventoryCapacity BookmarkCapacity { get; set; }
		public int ReadValiantLevel { get; set; }
		public AcquiredLoginBonus[] AcquiredLoginBonuses { get; set; }
		public UpdateScheduleInfo UpdateScheduleInfo { get; set; }
		public bool IsTransmigrator { get; set; }
		public int FirstValiantTemplateId { get; set; }
		public DailyBarrierInfo DailyBarrierInfo { get; set; }
		public AllianceMissionResult[] AllianceMissionResults { get; set; }
		public ColosseumInfo ColosseumInfo { get; set; }

		#region construction
		/// <summary>
		/// This is the constructor the registered factory calls. It leaves every field at its
		/// default (null arrays, false, 0), so later Set calls or deserialization must fill it.
		/// </summary>
		public SyncResult() {}
		
		/// <summary>
		/// Assigns each argument to its property in index order, without null checks or validation.
		/// Arrays are kept by reference, so if a caller changes an array afterwards, this record
		/// sees the change.
		/// </summary>
		public SyncResult(DateTimeOffset serverTime, bool isCpAvailable, User user, World world, WorldAgeInfo homeWorldAgeInfo, Position cityPosition, Job[] jobs, RecoverableValueSet resources, BuildingOutline[] buildingOutlines, AbilityLearning[] researches, ExpeditionCollectionStatus[] expeditionCollectionStatuses, Soldier[] soldiers, Soldier[] woundedSoldiers, Soldier[] lightModeWoundedSoldiers, Valiant[] valiants, ValiantTemplateUnlockInfo[] valiantTemplateUnlockInformations, ValiantCoreAbilityMasterId[] unlockedValiantCoreAbilityMasterIds, EquipmentSuite[] equipmentSuites, Consumable[] consumables, Consumable[] usedVipConsumables, Material[] materials, Equipment[] equipments, InventoryCapacity equipmentCapacity, Enhancer[] enhancers, TreasureBox[] treasureBoxes, ParameterIndexedValue[] points, long vipPoint, MainQuest mainQuest, FirstSituationInfo firstSituationInfo, RankingEventOutline[] rankingEventOutlines, RecommendedSkuItem[] recommendedSkuItems, Reinforcement[] reinforcements, RallyAttackInfo[] rallyAttacks, Notification[] notifications, Badge[] badges, ChatGroup[] chatGroups, ChatContent[] chatContents, ChatSynchronizationMode chatSynchronizationMode, AnnouncementInfo announcementInfo, UserOutline[] blacklistUsers, WarEvent[] warEvents, WorldAbility worldAbility, CityWalkerReadInfo[] cityWalkerReadInfos, bool isPortableAccountRegistered, PaymentInfo paymentInfo, CityBonusSneaker[] cityBonusSneakers, Bookmark[] bookmarks, InventoryCapacity bookmarkCapacity, int readValiantLevel, AcquiredLoginBonus[] acquiredLoginBonuses, UpdateScheduleInfo updateScheduleInfo, bool isTransmigrator, int firstValiantTemplateId, DailyBarrierInfo dailyBarrierInfo, AllianceMissionResult[] allianceMissionResults, ColosseumInfo colosseumInfo)
		{
			ServerTime = serverTime;
			IsCpAvailable = isCpAvailable;
			User = user;
			World = world;
			HomeWorldAgeInfo = homeWorldAgeInfo;
			CityPosition = cityPosition;
			Jobs = jobs;
			Resources = resources;
			BuildingOutlines = buildingOutlines;
			Researches = researches;
			ExpeditionCollectionStatuses = expeditionCollectionStatuses;
			Soldiers = soldiers;
			WoundedSoldiers = woundedSoldiers;
			LightModeWoundedSoldiers = lightModeWoundedSoldiers;
			Valiants = valiants;
			ValiantTemplateUnlockInformations = valiantTemplateUnlockInformations;
			UnlockedValiantCoreAbilityMasterIds = unlockedValiantCoreAbilityMasterIds;
			EquipmentSuites = equipmentSuites;
			Consumables = consumables;
			UsedVipConsumables = usedVipConsumables;
			Materials = materials;
			Equipments = equipments;
			EquipmentCapacity = equipmentCapacity;
			Enhancers = enhancers;
			TreasureBoxes = treasureBoxes;
			Points = points;
			VipPoint = vipPoint;
			MainQuest = mainQuest;
			FirstSituationInfo = firstSituationInfo;
			RankingEventOutlines = rankingEventOutlines;
			RecommendedSkuItems = recommendedSkuItems;
			Reinforcements = reinforcements;
			RallyAttacks = rallyAttacks;
			Notifications = notifications;
			Badges = badges;
			ChatGroups = chatGroups;
			ChatContents = chatContents;
			ChatSynchronizationMode = chatSynchronizationMode;
			AnnouncementInfo = announcementInfo;
			BlacklistUsers = blacklistUsers;
			WarEvents = warEvents;
			WorldAbility = worldAbility;
			CityWalkerReadInfos = cityWalkerReadInfos;
			IsPortableAccountRegistered = isPortableAccountRegistered;
			PaymentInfo = paymentInfo;
			CityBonusSneakers = cityBonusSneakers;
			Bookmarks = bookmarks;
			BookmarkCapacity = bookmarkCapacity;
			ReadValiantLevel = readValiantLevel;
			AcquiredLoginBonuses = acquiredLoginBonuses;
			UpdateScheduleInfo = updateScheduleInfo;
			IsTransmigrator = isTransmigrator;
			FirstValiantTemplateId = firstValiantTemplateId;
			DailyBarrierInfo = dailyBarrierInfo;
			AllianceMissionResults = allianceMissionResults;
			ColosseumInfo = colosseumInfo;
		}

		/// <summary>
		/// Runs once, the first time the type is used, and registers the layout that index-based
		/// readers and writers depend on. Each RecordFieldInfo gives the CLR type, a wire name, the
		/// index used by Get and Set, and a flag. The flag is true for exactly the seven indices
		/// GetNumber and SetNumber handle (1, 26, 37, 43, 48, 51, 52). The lambda gives the
		/// registry a way to build an empty instance through the parameterless constructor. A new
		/// field needs a matching entry here and a case in every accessor below.
		/// </summary>
		static SyncResult() {
			TypeRepository.Register(typeof(SyncResult), new ComplexTypeInfo(typeof(SyncResult), new RecordFieldInfo[]{new RecordFieldInfo(typeof(DateTimeOffset), "server_time", 0, false), new RecordFieldInfo(typeof(bool), "is_cp_available", 1, true), new RecordFieldInfo(typeof(User), "user", 2, false), new RecordFieldInfo(typeof(World), "world", 3, false), new RecordFieldInfo(typeof(WorldAgeInfo), "home_world_age_info", 4, false), new RecordFieldInfo(typeof(Position), "city_position", 5, false), new RecordFieldInfo(typeof(Job[]), "jobs", 6, false), new RecordFieldInfo(typeof(RecoverableValueSet), "resources", 7, false), new RecordFieldInfo(typeof(BuildingOutline[]), "building_outlines", 8, false), new RecordFieldInfo(typeof(AbilityLearning[]), "researches", 9, false), new RecordFieldInfo(typeof(ExpeditionCollectionStatus[]), "expedition_collection_statuses", 10, false), new RecordFieldInfo(typeof(Soldier[]), "soldiers", 11, false), new RecordFieldInfo(typeof(Soldier[]), "wounded_soldiers", 12, false), new RecordFieldInfo(typeof(Soldier[]), "light_mode_wounded_soldiers", 13, false), new RecordFieldInfo(typeof(Valiant[]), "valiants", 14, false), new RecordFieldInfo(typeof(ValiantTemplateUnlockInfo[]), "valiant_template_unlock_informations", 15, false), new RecordFieldInfo(typeof(ValiantCoreAbilityMasterId[]), "unlocked_valiant_core_ability_master_ids", 16, false), new RecordFieldInfo(typeof(EquipmentSuite[]), "equipment_suites", 17, false), new RecordFieldInfo(typeof(Consumable[]), "consumables", 18, false), new RecordFieldInfo(typeof(Consumable[]), "used_vip_consumables", 19, false), new RecordFieldInfo(typeof(Material[]), "materials", 20, false), new RecordFieldInfo(typeof(Equipment[]), "equipments", 21, false), new RecordFieldInfo(typeof(InventoryCapacity), "equipment_capacity", 22, false), new RecordFieldInfo(typeof(Enhancer[]), "enhancers", 23, false), new RecordFieldInfo(typeof(TreasureBox[]), "treasure_boxes", 24, false), new RecordFieldInfo(typeof(ParameterIndexedValue[]), "points", 25, false), new RecordFieldInfo(typeof(long), "vip_point", 26, true), new RecordFieldInfo(typeof(MainQuest), "main_quest", 27, false), new RecordFieldInfo(typeof(FirstSituationInfo), "first_situation_info", 28, false), new RecordFieldInfo(typeof(RankingEventOutline[]), "ranking_event_outlines", 29, false), new RecordFieldInfo(typeof(RecommendedSkuItem[]), "recommended_sku_items", 30, false), new RecordFieldInfo(typeof(Reinforcement[]), "reinforcements", 31, false), new RecordFieldInfo(typeof(RallyAttackInfo[]), "rally_attacks", 32, false), new RecordFieldInfo(typeof(Notification[]), "notifications", 33, false), new RecordFieldInfo(typeof(Badge[]), "badges", 34, false), new RecordFieldInfo(typeof(ChatGroup[]), "chat_groups", 35, false), new RecordFieldInfo(typeof(ChatContent[]), "chat_contents", 36, false), new RecordFieldInfo(typeof(ChatSynchronizationMode), "chat_synchronization_mode", 37, true), new RecordFieldInfo(typeof(AnnouncementInfo), "announcement_info", 38, false), new RecordFieldInfo(typeof(UserOutline[]), "blacklist_users", 39, false), new RecordFieldInfo(typeof(WarEvent[]), "war_events", 40, false), new RecordFieldInfo(typeof(WorldAbility), "world_ability", 41, false), new RecordFieldInfo(typeof(CityWalkerReadInfo[]), "city_walker_read_infos", 42, false), new RecordFieldInfo(typeof(bool), "is_portable_account_registered", 43, true), new RecordFieldInfo(typeof(PaymentInfo), "payment_info", 44, false), new RecordFieldInfo(typeof(CityBonusSneaker[]), "city_bonus_sneakers", 45, false), new RecordFieldInfo(typeof(Bookmark[]), "bookmarks", 46, false), new RecordFieldInfo(typeof(InventoryCapacity), "bookmark_capacity", 47, false), new RecordFieldInfo(typeof(int), "read_valiant_level", 48, true), new RecordFieldInfo(typeof(AcquiredLoginBonus[]), "acquired_login_bonuses", 49, false), new RecordFieldInfo(typeof(UpdateScheduleInfo), "update_schedule_info", 50, false), new RecordFieldInfo(typeof(bool), "is_transmigrator", 51, true), new RecordFieldInfo(typeof(int), "first_valiant_template_id", 52, true), new RecordFieldInfo(typeof(DailyBarrierInfo), "daily_barrier_info", 53, false), new RecordFieldInfo(typeof(AllianceMissionResult[]), "alliance_mission_results", 54, false), new RecordFieldInfo(typeof(ColosseumInfo), "colosseum_info", 55, false)}, -2021862484, ()=>new SyncResult(), null));
		}
		#endregion construction

		#region implimentation IRecordAccessor
		/// <summary>
		/// Returns the field at the given index as object, so value-type fields come back boxed;
		/// for example, Get(26) gives a boxed long. Because it is an explicit interface
		/// implementation, callers must go through IRecordAccessor.
		/// </summary>
		object IRecordAccessor.Get(int index)
		{
			switch (index) {
			case 0: return ServerTime;
			case 1: return IsCpAvailable;
			case 2: return User;
			case 3: return World;
			case 4: return HomeWorldAgeInfo;
			case 5: return CityPosition;
			case 6: return Jobs;
			case 7: return Resources;
			case 8: return BuildingOutlines;
			case 9: return Researches;
			case 10: return ExpeditionCollectionStatuses;
			case 11: return Soldiers;
			case 12: return WoundedSoldiers;
			case 13: return LightModeWoundedSoldiers;
			case 14: return Valiants;
			case 15: return ValiantTemplateUnlockInformations;
			case 16: return UnlockedValiantCoreAbilityMasterIds;
			case 17: return EquipmentSuites;
			case 18: return Consumables;
			case 19: return UsedVipConsumables;
			case 20: return Materials;
			case 21: return Equipments;
			case 22: return EquipmentCapacity;
			case 23: return Enhancers;
			case 24: return TreasureBoxes;
			case 25: return Points;
			case 26: return VipPoint;
			case 27: return MainQuest;
			case 28: return FirstSituationInfo;
			case 29: return RankingEventOutlines;
			case 30: return RecommendedSkuItems;
			case 31: return Reinforcements;
			case 32: return RallyAttacks;
			case 33: return Notifications;
			case 34: return Badges;
			case 35: return ChatGroups;
			case 36: return ChatContents;
			case 37: return ChatSynchronizationMode;
			case 38: return AnnouncementInfo;
			case 39: return BlacklistUsers;
			case 40: return WarEvents;
			case 41: return WorldAbility;
			case 42: return CityWalkerReadInfos;
			case 43: return IsPortableAccountRegistered;
			case 44: return PaymentInfo;
			case 45: return CityBonusSneakers;
			case 46: return Bookmarks;
			case 47: return BookmarkCapacity;
			case 48: return ReadValiantLevel;
			case 49: return AcquiredLoginBonuses;
			case 50: return UpdateScheduleInfo;
			case 51: return IsTransmigrator;
			case 52: return FirstValiantTemplateId;
			case 53: return DailyBarrierInfo;
			case 54: return AllianceMissionResults;
			case 55: return ColosseumInfo;
			// An index outside 0 to 55 returns null, which looks the same as a reference field
			// that is null.
			default: return null;
			}
		}
		/// <summary>
		/// Handles only the bool, long, int and enum fields, converting each to Number through
		/// Number's explicit conversions. This lets numeric values be read without boxing them as
		/// object.
		/// </summary>
		GeneratedCommon.Serialization.Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index) {
			case 1: return (GeneratedCommon.Serialization.Number) IsCpAvailable;
			case 26: return (GeneratedCommon.Serialization.Number) VipPoint;
			// The enum is cast to int first, so Number receives the enum's underlying integer
			// value.
			case 37: return (GeneratedCommon.Serialization.Number) (int) ChatSynchronizationMode;
			case 43: return (GeneratedCommon.Serialization.Number) IsPortableAccountRegistered;
			case 48: return (GeneratedCommon.Serialization.Number) ReadValiantLevel;
			case 51: return (GeneratedCommon.Serialization.Number) IsTransmigrator;
			case 52: return (GeneratedCommon.Serialization.Number) FirstValiantTemplateId;
			// Any other index, including valid reference fields such as 2 (User) and the
			// DateTimeOffset at 0, returns default(Number) instead of failing. Callers must use
			// the registration flag to tell a real value from this fallback.
			default: return default(GeneratedCommon.Serialization.Number);
			}
		}
		/// <summary>
		/// Writes a field by index using direct casts. A value of the wrong type throws
		/// InvalidCastException. Passing null for a value-type field, such as index 0, 1 or 26,
		/// throws NullReferenceException when it is unboxed. An unknown index is ignored without
		/// any error.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index) {
			// Unboxing needs the exact type, so the object must be a boxed DateTimeOffset. A boxed
			// DateTime would throw here.
			case 0: ServerTime = (DateTimeOffset) value; break;
			// This is the object path for index 1. SetNumber offers a separate Number-based path
			// for the same field.
			case 1: IsCpAvailable = (bool) value; break;
			case 2: User = (User) value; break;
			case 3: World = (World) value; break;
			case 4: HomeWorldAgeInfo = (WorldAgeInfo) value; break;
			case 5: CityPosition = (Position) value; break;
			case 6: Jobs = (Job[]) value; break;
			case 7: Resources = (RecoverableValueSet) value; break;
			case 8: BuildingOutlines = (BuildingOutline[]) value; break;
			case 9: Researches = (AbilityLearning[]) value; break;
			case 10: ExpeditionCollectionStatuses = (ExpeditionCollectionStatus[]) value; break;
			case 11: Soldiers = (Soldier[]) value; break;
			case 12: WoundedSoldiers = (Soldier[]) value; break;
			case 13: LightModeWoundedSoldiers = (Soldier[]) value; break;
			case 14: Valiants = (Valiant[]) value; break;
			case 15: ValiantTemplateUnlockInformations = (ValiantTemplateUnlockInfo[]) value; break;
			case 16: UnlockedValiantCoreAbilityMasterIds = (ValiantCoreAbilityMasterId[]) value; break;
			case 17: EquipmentSuites = (EquipmentSuite[]) value; break;
			case 18: Consumables = (Consumable[]) value; break;
			case 19: UsedVipConsumables = (Consumable[]) value; break;
			case 20: Materials = (Material[]) value; break;
			case 21: Equipments = (Equipment[]) value; break;
			case 22: EquipmentCapacity = (InventoryCapacity) value; break;
			case 23: Enhancers = (Enhancer[]) value; break;
			case 24: TreasureBoxes = (TreasureBox[]) value; break;
			case 25: Points = (ParameterIndexedValue[]) value; break;
			// Unboxing to long needs a boxed long. For example, Set(26, (object)5) holds a boxed
			// int and throws InvalidCastException, while Set(26, 5L) works.
			case 26: VipPoint = (long) value; break;
			case 27: MainQuest = (MainQuest) value; break;
			case 28: FirstSituationInfo = (FirstSituationInfo) value; break;
			case 29: RankingEventOutlines = (RankingEventOutline[]) value; break;
			case 30: RecommendedSkuItems = (RecommendedSkuItem[]) value; break;
			case 31: Reinforcements = (Reinforcement[]) value; break;
			case 32: RallyAttacks = (RallyAttackInfo[]) value; break;
			case 33: Notifications = (Notification[]) value; break;
			case 34: Badges = (Badge[]) value; break;
			case 35: ChatGroups = (ChatGroup[]) value; break;
			case 36: ChatContents = (ChatContent[]) value; break;
			// Unboxing to an enum accepts a boxed value of that enum or of its underlying integer
			// type, but a boxed long or string would throw.
			case 37: ChatSynchronizationMode = (ChatSynchronizationMode) value; break;
			case 38: AnnouncementInfo = (AnnouncementInfo) value; break;
			case 39: BlacklistUsers = (UserOutline[]) value; break;
			case 40: WarEvents = (WarEvent[]) value; break;
			case 41: WorldAbility = (WorldAbility) value; break;
			case 42: CityWalkerReadInfos = (CityWalkerReadInfo[]) value; break;
			case 43: IsPortableAccountRegistered = (bool) value; break;
			case 44: PaymentInfo = (PaymentInfo) value; break;
			case 45: CityBonusSneakers = (CityBonusSneaker[]) value; break;
			case 46: Bookmarks = (Bookmark[]) value; break;
			case 47: BookmarkCapacity = (InventoryCapacity) value; break;
			// Like index 26, this needs a boxed int exactly; a boxed long or short would throw.
			case 48: ReadValiantLevel = (int) value; break;
			case 49: AcquiredLoginBonuses = (AcquiredLoginBonus[]) value; break;
			case 50: UpdateScheduleInfo = (UpdateScheduleInfo) value; break;
			case 51: IsTransmigrator = (bool) value; break;
			case 52: FirstValiantTemplateId = (int) value; break;
			case 53: DailyBarrierInfo = (DailyBarrierInfo) value; break;
			case 54: AllianceMissionResults = (AllianceMissionResult[]) value; break;
			case 55: ColosseumInfo = (ColosseumInfo) value; break;
			}
		}
		/// <summary>
		/// The write counterpart of GetNumber, covering the same seven indices. It converts from
		/// Number through Number's explicit conversion operators. Any other index, including
		/// reference-type fields, is ignored without error.
		/// </summary>
		void IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value)
		{
			switch (index) {
			case 1: IsCpAvailable = (bool) value; break;
			case 26: VipPoint = (long) value; break;
			// Converts through int and then to the enum. C# does not check this cast, so any int,
			// including one with no named member, becomes the stored mode.
			case 37: ChatSynchronizationMode = (ChatSynchronizationMode) (int) value; break;
			case 43: IsPortableAccountRegistered = (bool) value; break;
			case 48: ReadValiantLevel = (int) value; break;
			case 51: IsTransmigrator = (bool) value; break;
			case 52: FirstValiantTemplateId = (int) value; break;
			}
		}
		#endregion implimentation IRecordAccessor
		/// <summary>
		/// Stores the repository and then passes it to every nested member in this list that is
		/// non-null at the time of the call. Array members receive it through a SetRepository
		/// extension on the array type. Members assigned after this call do not get the repository
		/// unless it is called again. CityPosition, Researches and the consumable, material,
		/// chat-group and bookmark fields are not passed this repository.
		/// </summary>
		void IDependent<SyncRepository>.SetRepository(SyncRepository repository) {
			_inventories = repository;
			// Each line has a null guard, so a partly filled record can still receive the
			// repository without throwing. Only the null members are skipped.
			if (User != null) User.SetRepository(repository);
			if (World != null) World.SetRepository(repository);
			if (HomeWorldAgeInfo != null) HomeWorldAgeInfo.SetRepository(repository);
			if (Jobs != null) Jobs.SetRepository(repository);
			// Resources receives only this repository. It does not appear in the MasterRepository
			// list below.
			if (Resources != null) Resources.SetRepository(repository);
			if (BuildingOutlines != null) BuildingOutlines.SetRepository(repository);
			if (ExpeditionCollectionStatuses != null) ExpeditionCollectionStatuses.SetRepository(repository);
			if (Soldiers != null) Soldiers.SetRepository(repository);
			if (WoundedSoldiers != null) WoundedSoldiers.SetRepository(repository);
			if (LightModeWoundedSoldiers != null) LightModeWoundedSoldiers.SetRepository(repository);
			if (Valiants != null) Valiants.SetRepository(repository);
			if (EquipmentSuites != null) EquipmentSuites.SetRepository(repository);
			if (Equipments != null) Equipments.SetRepository(repository);
			if (Enhancers != null) Enhancers.SetRepository(repository);
			if (MainQuest != null) MainQuest.SetRepository(repository);
			if (RankingEventOutlines != null) RankingEventOutlines.SetRepository(repository);
			if (RecommendedSkuItems != null) RecommendedSkuItems.SetRepository(repository);
			if (Reinforcements != null) Reinforcements.SetRepository(repository);
			if (RallyAttacks != null) RallyAttacks.SetRepository(repository);
			if (ChatContents != null) ChatContents.SetRepository(repository);
			if (BlacklistUsers != null) BlacklistUsers.SetRepository(repository);
			// WarEvents, DailyBarrierInfo and ColosseumInfo are forwarded here but not in the
			// MasterRepository overload. Each list has to be updated separately when a field is
			// added.
			if (WarEvents != null) WarEvents.SetRepository(repository);
			if (WorldAbility != null) WorldAbility.SetRepository(repository);
			if (DailyBarrierInfo != null) DailyBarrierInfo.SetRepository(repository);
			if (ColosseumInfo != null) ColosseumInfo.SetRepository(repository);
		}
		/// <summary>
		/// Read-only wrapper over _masters. It returns null until the MasterRepository overload of
		/// SetRepository has run.
		/// </summary>
		private MasterRepository MasterRepository { get { return _masters; } }
		/// <summary>
		/// Follows the same pattern for the master repository: it stores the repository and passes
		/// it to non-null members. Its member list differs from the SyncRepository overload. It
		/// adds ValiantTemplateUnlockInformations, Consumables, UsedVipConsumables, Materials,
		/// TreasureBoxes, Notifications, CityBonusSneakers, AcquiredLoginBonuses and
		/// AllianceMissionResults. It leaves out Resources, WarEvents, DailyBarrierInfo and
		/// ColosseumInfo. The two overloads do not depend on each other, so they can be called in
		/// either order.
		/// </summary>
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository) {
			_masters = repository;
			// User, World and the other members present in both lists receive both repositories
			// through separate SetRepository overloads, one per repository type.
			if (User != null) User.SetRepository(repository);
			if (World != null) World.SetRepository(repository);
			if (HomeWorldAgeInfo != null) HomeWorldAgeInfo.SetRepository(repository);
			if (Jobs != null) Jobs.SetRepository(repository);
			if (BuildingOutlines != null) BuildingOutlines.SetRepository(repository);
			if (ExpeditionCollectionStatuses != null) ExpeditionCollectionStatuses.SetRepository(repository);
			if (Soldiers != null) Soldiers.SetRepository(repository);
			if (WoundedSoldiers != null) WoundedSoldiers.SetRepository(repository);
			if (LightModeWoundedSoldiers != null) LightModeWoundedSoldiers.SetRepository(repository);
			if (Valiants != null) Valiants.SetRepository(repository);
			if (ValiantTemplateUnlockInformations != null) ValiantTemplateUnlockInformations.SetRepository(repository);
			if (EquipmentSuites != null) EquipmentSuites.SetRepository(repository);
			// Consumables and UsedVipConsumables are both Consumable arrays and are forwarded
			// separately, so each is handled whenever it is non-null.
			if (Consumables != null) Consumables.SetRepository(repository);
			if (UsedVipConsumables != null) UsedVipConsumables.SetRepository(repository);
			if (Materials != null) Materials.SetRepository(repository);
			if (Equipments != null) Equipments.SetRepository(repository);
			if (Enhancers != null) Enhancers.SetRepository(repository);
			if (TreasureBoxes != null) TreasureBoxes.SetRepository(repository);
			if (MainQuest != null) MainQuest.SetRepository(repository);
			if (RankingEventOutlines != null) RankingEventOutlines.SetRepository(repository);
			if (RecommendedSkuItems != null) RecommendedSkuItems.SetRepository(repository);
			if (Reinforcements != null) Reinforcements.SetRepository(repository);
			if (RallyAttacks != null) RallyAttacks.SetRepository(repository);
			if (Notifications != null) Notifications.SetRepository(repository);
			if (ChatContents != null) ChatContents.SetRepository(repository);
			if (BlacklistUsers != null) BlacklistUsers.SetRepository(repository);
			if (WorldAbility != null) WorldAbility.SetRepository(repository);
			if (CityBonusSneakers != null) CityBonusSneakers.SetRepository(repository);
			if (AcquiredLoginBonuses != null) AcquiredLoginBonuses.SetRepository(repository);
			// This is the last member forwarded. ChatGroups, Bookmarks, Points, Badges and the
			// capacity fields are not passed either repository by this class.
			if (AllianceMissionResults != null) AllianceMissionResults.SetRepository(repository);
		}
	}
}
