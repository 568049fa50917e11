/*
 * Holds one sync snapshot as a flat record of fifty values, from the server time at index 0 to the
 * colosseum info at index 49. The static constructor registers a table with TypeRepository that
 * maps each index to a type and a snake_case wire name, and passes New as the factory. A generic
 * reader can then create a blank instance and fill it index by index through IRecordAccessor.Set,
 * and read it back through Get. The value constructor and the copy constructor store DeepClone
 * results of the inputs, not the inputs themselves. Once the fields are filled, the two
 * SetRepository methods store a master repository and a sync repository and hand them down to the
 * nested values that are present at that moment.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon.Reflection;
using GeneratedCommon.Dependency;
using GeneratedCommon;
using Belsavio.DataModels;

namespace Belsavio.DataModels
{
	/// <summary>
	/// The ClientSyncResult part kind given here is the only attribute data on the type; everything
	/// below is keyed by the integer indices of the registration table.
	/// </summary>
	[PartsPieceType(new[]{GeneratePartsType.ClientSyncResult})]
	public class SyncResult : IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>
	{
		// Assigned only by IDependent<MasterRepository>.SetRepository, so it stays null until that
		// call runs.
		protected MasterRepository _masters;
		// Holds the SyncRepository despite its name; assigned only by
		// IDependent<SyncRepository>.SetRepository and null before that.
		protected SyncRepository _inventories;

		// Index 0 in the registration table, Get and Set; each property's index must match in all
		// three places, or a field will be read or written under the wrong slot.
		public DateTimeOffset ServerTime { get; set; }
		public bool IsCpAvailable { get; set; }
		public User User { get; set; }
		public World World { get; set; }
		public Position CityPosition { get; set; }
		public Job[] Jobs { get; set; }
		public RecoverableValueSet Resources { get; set; }
		public BuildingOutline[] BuildingOutlines { get; set; }
		public AbilityLearning[] Researches { get; set; }
		// Internal visibility does not keep this out of the record: Get and Set reach it at index
		// 9, as they do the two wounded lists at 10 and 11.
		internal Soldier[] Soldiers { get; set; }
		internal Soldier[] WoundedSoldiers { get; set; }
		internal Soldier[] LightModeWoundedSoldiers { get; set; }
		public Valiant[] Valiants { get; set; }
		public EquipmentSuite[] EquipmentSuites { get; set; }
		public Consumable[] Consumables { get; set; }
		public Consumable[] UsedVipConsumables { get; set; }
		public Material[] Materials { get; set; }
		public Equipment[] Equipments { get; set; }
		// EquipmentCapacity (index 18) and BookmarkCapacity (index 42) share the InventoryCapacity
		// type and are told apart only by their index.
		public InventoryCapacity EquipmentCapacity { get; set; }
		public Enhancer[] Enhancers { get; set; }
		public TreasureBox[] TreasureBoxes { get; set; }
		public ParameterIndexedValue[] Points { get; set; }
		// A value-type field, so both the constructor and Set copy it directly with no cloning.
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
		// Plain int at index 43, copied directly like FirstValiantTemplateId at index 46.
		public int ReadValiantLevel { get; set; }
		public AcquiredLoginBonus[] AcquiredLoginBonuses { get; set; }
		public UpdateScheduleInfo UpdateScheduleInfo { get; set; }
		public int FirstValiantTemplateId { get; set; }
		public DailyBarrierInfo DailyBarrierInfo { get; set; }
		public AllianceMissionResult[] AllianceMissionResults { get; set; }
		public ColosseumInfo ColosseumInfo { get; set; }

		// Leaves every reference property null and every value property at its default, for
		// example VipPoint 0 and IsCpAvailable false; New uses this so Set can fill the fields
		// afterwards.
		public SyncResult()
		{
		}

		// Every argument lines up with one property in record index order. A null reference
		// argument leaves its property null, not an empty array, so readers must expect null for
		// both absent single values and absent lists.
		public SyncResult(DateTimeOffset serverTime, bool isCpAvailable, User user, World world, Position cityPosition, IEnumerable<Job> jobs, RecoverableValueSet resources, IEnumerable<BuildingOutline> buildingOutlines, IEnumerable<AbilityLearning> researches, IEnumerable<Soldier> soldiers, IEnumerable<Soldier> woundedSoldiers, IEnumerable<Soldier> lightModeWoundedSoldiers, IEnumerable<Valiant> valiants, IEnumerable<EquipmentSuite> equipmentSuites, IEnumerable<Consumable> consumables, IEnumerable<Consumable> usedVipConsumables, IEnumerable<Material> materials, IEnumerable<Equipment> equipments, InventoryCapacity equipmentCapacity, IEnumerable<Enhancer> enhancers, IEnumerable<TreasureBox> treasureBoxes, IEnumerable<ParameterIndexedValue> points, long vipPoint, MainQuest mainQuest, FirstSituationInfo firstSituationInfo, IEnumerable<RankingEventOutline> rankingEventOutlines, IEnumerable<RecommendedSkuItem> recommendedSkuItems, IEnumerable<Reinforcement> reinforcements, IEnumerable<RallyAttackInfo> rallyAttacks, IEnumerable<Notification> notifications, IEnumerable<Badge> badges, IEnumerable<ChatGroup> chatGroups, IEnumerable<ChatContent> chatContents, AnnouncementInfo announcementInfo, IEnumerable<UserOutline> blacklistUsers, IEnumerable<WarEvent> warEvents, WorldAbility worldAbility, IEnumerable<CityWalkerReadInfo> cityWalkerReadInfos, bool isPortableAccountRegistered, PaymentInfo paymentInfo, IEnumerable<CityBonusSneaker> cityBonusSneakers, IEnumerable<Bookmark> bookmarks, InventoryCapacity bookmarkCapacity, int readValiantLevel, IEnumerable<AcquiredLoginBonus> acquiredLoginBonuses, UpdateScheduleInfo updateScheduleInfo, int firstValiantTemplateId, DailyBarrierInfo dailyBarrierInfo, IEnumerable<AllianceMissionResult> allianceMissionResults, ColosseumInfo colosseumInfo)
		{
			// The value-type fields (server time, flags, VIP point, the two ints) are assigned as
			// given, since no clone is needed for them.
			ServerTime = serverTime;
			IsCpAvailable = isCpAvailable;
			// Stores a clone of the user, so later changes made through the caller's object do not
			// show up in this result.
			if (user != null) User = user.DeepClone();
			if (world != null) World = world.DeepClone();
			if (cityPosition != null) CityPosition = cityPosition.DeepClone();
			// Each sequence is enumerated once here into a new array of clones; for example, three
			// jobs give a new Job[3] whose items are item.DeepClone() for each input, and a lazily
			// built sequence is evaluated at this point.
			if (jobs != null) Jobs = jobs.Select(item => item.DeepClone()).ToArray();
			if (resources != null) Resources = resources.DeepClone();
			if (buildingOutlines != null) BuildingOutlines = buildingOutlines.Select(item => item.DeepClone()).ToArray();
			if (researches != null) Researches = researches.Select(item => item.DeepClone()).ToArray();
			// The internal soldier lists are cloned the same way as the public ones, so the copy
			// constructor duplicates them too.
			if (soldiers != null) Soldiers = soldiers.Select(item => item.DeepClone()).ToArray();
			if (woundedSoldiers != null) WoundedSoldiers = woundedSoldiers.Select(item => item.DeepClone()).ToArray();
			if (lightModeWoundedSoldiers != null) LightModeWoundedSoldiers = lightModeWoundedSoldiers.Select(item => item.DeepClone()).ToArray();
			if (valiants != null) Valiants = valiants.Select(item => item.DeepClone()).ToArray();
			if (equipmentSuites != null) EquipmentSuites = equipmentSuites.Select(item => item.DeepClone()).ToArray();
			if (consumables != null) Consumables = consumables.Select(item => item.DeepClone()).ToArray();
			if (usedVipConsumables != null) UsedVipConsumables = usedVipConsumables.Select(item => item.DeepClone()).ToArray();
			if (materials != null) Materials = materials.Select(item => item.DeepClone()).ToArray();
			if (equipments != null) Equipments = equipments.Select(item => item.DeepClone()).ToArray();
			if (equipmentCapacity != null) EquipmentCapacity = equipmentCapacity.DeepClone();
			if (enhancers != null) Enhancers = enhancers.Select(item => item.DeepClone()).ToArray();
			if (treasureBoxes != null) TreasureBoxes = treasureBoxes.Select(item => item.DeepClone()).ToArray();
			if (points != null) Points = points.Select(item => item.DeepClone()).ToArray();
			// VipPoint is a long value and is copied straight across between the points array and
			// the main quest.
			VipPoint = vipPoint;
			if (mainQuest != null) MainQuest = mainQuest.DeepClone();
			if (firstSituationInfo != null) FirstSituationInfo = firstSituationInfo.DeepClone();
			if (rankingEventOutlines != null) RankingEventOutlines = rankingEventOutlines.Select(item => item.DeepClone()).ToArray();
			if (recommendedSkuItems != null) RecommendedSkuItems = recommendedSkuItems.Select(item => item.DeepClone()).ToArray();
			if (reinforcements != null) Reinforcements = reinforcements.Select(item => item.DeepClone()).ToArray();
			if (rallyAttacks != null) RallyAttacks = rallyAttacks.Select(item => item.DeepClone()).ToArray();
			if (notifications != null) Notifications = notifications.Select(item => item.DeepClone()).ToArray();
			if (badges != null) Badges = badges.Select(item => item.DeepClone()).ToArray();
			if (chatGroups != null) ChatGroups = chatGroups.Select(item => item.DeepClone()).ToArray();
			if (chatContents != null) ChatContents = chatContents.Select(item => item.DeepClone()).ToArray();
			if (announcementInfo != null) AnnouncementInfo = announcementInfo.DeepClone();
			if (blacklistUsers != null) BlacklistUsers = blacklistUsers.Select(item => item.DeepClone()).ToArray();
			if (warEvents != null) WarEvents = warEvents.Select(item => item.DeepClone()).ToArray();
			if (worldAbility != null) WorldAbility = worldAbility.DeepClone();
			if (cityWalkerReadInfos != null) CityWalkerReadInfos = cityWalkerReadInfos.Select(item => item.DeepClone()).ToArray();
			// Plain bool, copied directly; the payment info that follows is cloned.
			IsPortableAccountRegistered = isPortableAccountRegistered;
			if (paymentInfo != null) PaymentInfo = paymentInfo.DeepClone();
			if (cityBonusSneakers != null) CityBonusSneakers = cityBonusSneakers.Select(item => item.DeepClone()).ToArray();
			if (bookmarks != null) Bookmarks = bookmarks.Select(item => item.DeepClone()).ToArray();
			if (bookmarkCapacity != null) BookmarkCapacity = bookmarkCapacity.DeepClone();
			ReadValiantLevel = readValiantLevel;
			if (acquiredLoginBonuses != null) AcquiredLoginBonuses = acquiredLoginBonuses.Select(item => item.DeepClone()).ToArray();
			if (updateScheduleInfo != null) UpdateScheduleInfo = updateScheduleInfo.DeepClone();
			FirstValiantTemplateId = firstValiantTemplateId;
			if (dailyBarrierInfo != null) DailyBarrierInfo = dailyBarrierInfo.DeepClone();
			if (allianceMissionResults != null) AllianceMissionResults = allianceMissionResults.Select(item => item.DeepClone()).ToArray();
			// Last of the fifty assignments; a property added to the class needs a parameter and a
			// line here, or neither constructor will carry it across.
			if (colosseumInfo != null) ColosseumInfo = colosseumInfo.DeepClone();
		}

		// Passes all fifty values of x through the value constructor, so the copy gets fresh
		// arrays and cloned nested objects; changing an array in the copy leaves the array in x
		// untouched. A null x throws NullReferenceException on the first property read.
		public SyncResult(SyncResult x)
			: this(x.ServerTime, x.IsCpAvailable, x.User, x.World, x.CityPosition, x.Jobs, x.Resources, x.BuildingOutlines, x.Researches, x.Soldiers, x.WoundedSoldiers, x.LightModeWoundedSoldiers, x.Valiants, x.EquipmentSuites, x.Consumables, x.UsedVipConsumables, x.Materials, x.Equipments, x.EquipmentCapacity, x.Enhancers, x.TreasureBoxes, x.Points, x.VipPoint, x.MainQuest, x.FirstSituationInfo, x.RankingEventOutlines, x.RecommendedSkuItems, x.Reinforcements, x.RallyAttacks, x.Notifications, x.Badges, x.ChatGroups, x.ChatContents, x.AnnouncementInfo, x.BlacklistUsers, x.WarEvents, x.WorldAbility, x.CityWalkerReadInfos, x.IsPortableAccountRegistered, x.PaymentInfo, x.CityBonusSneakers, x.Bookmarks, x.BookmarkCapacity, x.ReadValiantLevel, x.AcquiredLoginBonuses, x.UpdateScheduleInfo, x.FirstValiantTemplateId, x.DailyBarrierInfo, x.AllianceMissionResults, x.ColosseumInfo)
		{
		}

		// Runs once, before the first instance is created or any static member is used, so
		// SyncResult is registered at that moment and not at program start.
		static SyncResult()
		{
			// Each entry gives the CLR type, the wire name and the index. For example, index 22 is
			// long "vip_point", which Get returns as a boxed long and Set unboxes with (long). The
			// list order, the indices and the switch cases in Get and Set must agree. New is the
			// factory handed over with the table.
			TypeRepository.Register(typeof(SyncResult), new ComplexTypeInfo(typeof(SyncResult), new RecordFieldInfo[]
			{
				new RecordFieldInfo(typeof(DateTimeOffset), "server_time", 0),
				new RecordFieldInfo(typeof(bool), "is_cp_available", 1),
				new RecordFieldInfo(typeof(User), "user", 2),
				new RecordFieldInfo(typeof(World), "world", 3),
				new RecordFieldInfo(typeof(Position), "city_position", 4),
				new RecordFieldInfo(typeof(Job[]), "jobs", 5),
				new RecordFieldInfo(typeof(RecoverableValueSet), "resources", 6),
				new RecordFieldInfo(typeof(BuildingOutline[]), "building_outlines", 7),
				new RecordFieldInfo(typeof(AbilityLearning[]), "researches", 8),
				new RecordFieldInfo(typeof(Soldier[]), "soldiers", 9),
				new RecordFieldInfo(typeof(Soldier[]), "wounded_soldiers", 10),
				new RecordFieldInfo(typeof(Soldier[]), "light_mode_wounded_soldiers", 11),
				new RecordFieldInfo(typeof(Valiant[]), "valiants", 12),
				new RecordFieldInfo(typeof(EquipmentSuite[]), "equipment_suites", 13),
				new RecordFieldInfo(typeof(Consumable[]), "consumables", 14),
				new RecordFieldInfo(typeof(Consumable[]), "used_vip_consumables", 15),
				new RecordFieldInfo(typeof(Material[]), "materials", 16),
				new RecordFieldInfo(typeof(Equipment[]), "equipments", 17),
				new RecordFieldInfo(typeof(InventoryCapacity), "equipment_capacity", 18),
				new RecordFieldInfo(typeof(Enhancer[]), "enhancers", 19),
				new RecordFieldInfo(typeof(TreasureBox[]), "treasure_boxes", 20),
				new RecordFieldInfo(typeof(ParameterIndexedValue[]), "points", 21),
				new RecordFieldInfo(typeof(long), "vip_point", 22),
				new RecordFieldInfo(typeof(MainQuest), "main_quest", 23),
				new RecordFieldInfo(typeof(FirstSituationInfo), "first_situation_info", 24),
				new RecordFieldInfo(typeof(RankingEventOutline[]), "ranking_event_outlines", 25),
				new RecordFieldInfo(typeof(RecommendedSkuItem[]), "recommended_sku_items", 26),
				new RecordFieldInfo(typeof(Reinforcement[]), "reinforcements", 27),
				new RecordFieldInfo(typeof(RallyAttackInfo[]), "rally_attacks", 28),
				new RecordFieldInfo(typeof(Notification[]), "notifications", 29),
				new RecordFieldInfo(typeof(Badge[]), "badges", 30),
				new RecordFieldInfo(typeof(ChatGroup[]), "chat_groups", 31),
				new RecordFieldInfo(typeof(ChatContent[]), "chat_contents", 32),
				new RecordFieldInfo(typeof(AnnouncementInfo), "announcement_info", 33),
				new RecordFieldInfo(typeof(UserOutline[]), "blacklist_users", 34),
				new RecordFieldInfo(typeof(WarEvent[]), "war_events", 35),
				new RecordFieldInfo(typeof(WorldAbility), "world_ability", 36),
				new RecordFieldInfo(typeof(CityWalkerReadInfo[]), "city_walker_read_infos", 37),
				new RecordFieldInfo(typeof(bool), "is_portable_account_registered", 38),
				new RecordFieldInfo(typeof(PaymentInfo), "payment_info", 39),
				new RecordFieldInfo(typeof(CityBonusSneaker[]), "city_bonus_sneakers", 40),
				new RecordFieldInfo(typeof(Bookmark[]), "bookmarks", 41),
				new RecordFieldInfo(typeof(InventoryCapacity), "bookmark_capacity", 42),
				new RecordFieldInfo(typeof(int), "read_valiant_level", 43),
				new RecordFieldInfo(typeof(AcquiredLoginBonus[]), "acquired_login_bonuses", 44),
				new RecordFieldInfo(typeof(UpdateScheduleInfo), "update_schedule_info", 45),
				new RecordFieldInfo(typeof(int), "first_valiant_template_id", 46),
				new RecordFieldInfo(typeof(DailyBarrierInfo), "daily_barrier_info", 47),
				new RecordFieldInfo(typeof(AllianceMissionResult[]), "alliance_mission_results", 48),
				new RecordFieldInfo(typeof(ColosseumInfo), "colosseum_info", 49),
			}, 945449103, New, (Func<object, IRecordAccessor>)null));
		}

		// Factory passed to the registration; it returns a blank instance whose fields are then
		// filled by index.
		private static SyncResult New()
		{
			return new SyncResult();
		}

		// Returns the property for the index, boxing value types: Get(1) gives a boxed bool and
		// Get(22) a boxed long. Arrays are returned as the same array object, not a copy, so a
		// caller that changes an element changes this result.
		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return ServerTime;
				case 1: return IsCpAvailable;
				case 2: return User;
				case 3: return World;
				case 4: return CityPosition;
				case 5: return Jobs;
				case 6: return Resources;
				case 7: return BuildingOutlines;
				case 8: return Researches;
				case 9: return Soldiers;
				case 10: return WoundedSoldiers;
				case 11: return LightModeWoundedSoldiers;
				case 12: return Valiants;
				case 13: return EquipmentSuites;
				case 14: return Consumables;
				case 15: return UsedVipConsumables;
				case 16: return Materials;
				case 17: return Equipments;
				case 18: return EquipmentCapacity;
				case 19: return Enhancers;
				case 20: return TreasureBoxes;
				case 21: return Points;
				case 22: return VipPoint;
				case 23: return MainQuest;
				case 24: return FirstSituationInfo;
				case 25: return RankingEventOutlines;
				case 26: return RecommendedSkuItems;
				case 27: return Reinforcements;
				case 28: return RallyAttacks;
				case 29: return Notifications;
				case 30: return Badges;
				case 31: return ChatGroups;
				case 32: return ChatContents;
				case 33: return AnnouncementInfo;
				case 34: return BlacklistUsers;
				case 35: return WarEvents;
				case 36: return WorldAbility;
				case 37: return CityWalkerReadInfos;
				case 38: return IsPortableAccountRegistered;
				case 39: return PaymentInfo;
				case 40: return CityBonusSneakers;
				case 41: return Bookmarks;
				case 42: return BookmarkCapacity;
				case 43: return ReadValiantLevel;
				case 44: return AcquiredLoginBonuses;
				case 45: return UpdateScheduleInfo;
				case 46: return FirstValiantTemplateId;
				case 47: return DailyBarrierInfo;
				case 48: return AllianceMissionResults;
				case 49: return ColosseumInfo;
				// An index outside 0 to 49 gives null instead of throwing, so a null result can
				// mean an unknown index or a reference field that was never set.
				default: return null;
			}
		}

		// Stores the given object as it is, with no DeepClone, unlike the constructors, so the
		// caller and this record share the same instance. An index outside 0 to 49 matches no case
		// and is ignored silently.
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				// Unboxing needs the exact boxed type: passing null for indices 0, 1, 22, 38, 43
				// or 46 throws NullReferenceException, and passing a boxed int for index 22 throws
				// InvalidCastException because the cast expects a long.
				case 0: ServerTime = (DateTimeOffset)value; break;
				case 1: IsCpAvailable = (bool)value; break;
				case 2: User = (User)value; break;
				case 3: World = (World)value; break;
				case 4: CityPosition = (Position)value; break;
				// Reference casts accept null, which clears the field, but a value of another
				// type, for example a List<Job> instead of Job[], throws InvalidCastException.
				case 5: Jobs = (Job[])value; break;
				case 6: Resources = (RecoverableValueSet)value; break;
				case 7: BuildingOutlines = (BuildingOutline[])value; break;
				case 8: Researches = (AbilityLearning[])value; break;
				case 9: Soldiers = (Soldier[])value; break;
				case 10: WoundedSoldiers = (Soldier[])value; break;
				case 11: LightModeWoundedSoldiers = (Soldier[])value; break;
				case 12: Valiants = (Valiant[])value; break;
				case 13: EquipmentSuites = (EquipmentSuite[])value; break;
				case 14: Consumables = (Consumable[])value; break;
				case 15: UsedVipConsumables = (Consumable[])value; break;
				case 16: Materials = (Material[])value; break;
				case 17: Equipments = (Equipment[])value; break;
				case 18: EquipmentCapacity = (InventoryCapacity)value; break;
				case 19: Enhancers = (Enhancer[])value; break;
				case 20: TreasureBoxes = (TreasureBox[])value; break;
				case 21: Points = (ParameterIndexedValue[])value; break;
				// Same exact-type rule as index 0: a boxed int here throws even though int widens
				// to long in normal code.
				case 22: VipPoint = (long)value; break;
				case 23: MainQuest = (MainQuest)value; break;
				case 24: FirstSituationInfo = (FirstSituationInfo)value; break;
				case 25: RankingEventOutlines = (RankingEventOutline[])value; break;
				case 26: RecommendedSkuItems = (RecommendedSkuItem[])value; break;
				case 27: Reinforcements = (Reinforcement[])value; break;
				case 28: RallyAttacks = (RallyAttackInfo[])value; break;
				case 29: Notifications = (Notification[])value; break;
				case 30: Badges = (Badge[])value; break;
				case 31: ChatGroups = (ChatGroup[])value; break;
				case 32: ChatContents = (ChatContent[])value; break;
				case 33: AnnouncementInfo = (AnnouncementInfo)value; break;
				case 34: BlacklistUsers = (UserOutline[])value; break;
				case 35: WarEvents = (WarEvent[])value; break;
				case 36: WorldAbility = (WorldAbility)value; break;
				case 37: CityWalkerReadInfos = (CityWalkerReadInfo[])value; break;
				case 38: IsPortableAccountRegistered = (bool)value; break;
				case 39: PaymentInfo = (PaymentInfo)value; break;
				case 40: CityBonusSneakers = (CityBonusSneaker[])value; break;
				case 41: Bookmarks = (Bookmark[])value; break;
				case 42: BookmarkCapacity = (InventoryCapacity)value; break;
				case 43: ReadValiantLevel = (int)value; break;
				case 44: AcquiredLoginBonuses = (AcquiredLoginBonus[])value; break;
				case 45: UpdateScheduleInfo = (UpdateScheduleInfo)value; break;
				case 46: FirstValiantTemplateId = (int)value; break;
				case 47: DailyBarrierInfo = (DailyBarrierInfo)value; break;
				case 48: AllianceMissionResults = (AllianceMissionResult[])value; break;
				case 49: ColosseumInfo = (ColosseumInfo)value; break;
			}
		}

		// Stores the master repository first, then hands it to each non-null nested value in this
		// list. Single objects go through SetRepository<MasterRepository> and arrays through
		// SetRepository<TElement, MasterRepository>. Only the fields named here receive it: World,
		// Resources, EquipmentSuites, Points, WarEvents, DailyBarrierInfo and ColosseumInfo, among
		// others, are not passed it. Values assigned later through Set or a property setter get
		// nothing until this method is called again.
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			// Null fields are skipped, so calling this on a blank instance from New does nothing
			// except store the repository in _masters.
			if (User != null) DependentExtensions.SetRepository<MasterRepository>(User, repository);
			// Array fields go through the overload with an element type, which receives the whole
			// array rather than each item one by one from here.
			if (Jobs != null) DependentExtensions.SetRepository<Job, MasterRepository>(Jobs, repository);
			if (BuildingOutlines != null) DependentExtensions.SetRepository<BuildingOutline, MasterRepository>(BuildingOutlines, repository);
			if (Soldiers != null) DependentExtensions.SetRepository<Soldier, MasterRepository>(Soldiers, repository);
			if (WoundedSoldiers != null) DependentExtensions.SetRepository<Soldier, MasterRepository>(WoundedSoldiers, repository);
			if (LightModeWoundedSoldiers != null) DependentExtensions.SetRepository<Soldier, MasterRepository>(LightModeWoundedSoldiers, repository);
			if (Valiants != null) DependentExtensions.SetRepository<Valiant, MasterRepository>(Valiants, repository);
			if (Consumables != null) DependentExtensions.SetRepository<Consumable, MasterRepository>(Consumables, repository);
			if (UsedVipConsumables != null) DependentExtensions.SetRepository<Consumable, MasterRepository>(UsedVipConsumables, repository);
			if (Materials != null) DependentExtensions.SetRepository<Material, MasterRepository>(Materials, repository);
			if (Equipments != null) DependentExtensions.SetRepository<Equipment, MasterRepository>(Equipments, repository);
			if (Enhancers != null) DependentExtensions.SetRepository<Enhancer, MasterRepository>(Enhancers, repository);
			if (TreasureBoxes != null) DependentExtensions.SetRepository<TreasureBox, MasterRepository>(TreasureBoxes, repository);
			// MainQuest and WorldAbility are the only single objects besides User that get the
			// master repository.
			if (MainQuest != null) DependentExtensions.SetRepository<MasterRepository>(MainQuest, repository);
			if (RankingEventOutlines != null) DependentExtensions.SetRepository<RankingEventOutline, MasterRepository>(RankingEventOutlines, repository);
			if (RecommendedSkuItems != null) DependentExtensions.SetRepository<RecommendedSkuItem, MasterRepository>(RecommendedSkuItems, repository);
			if (Reinforcements != null) DependentExtensions.SetRepository<Reinforcement, MasterRepository>(Reinforcements, repository);
			if (RallyAttacks != null) DependentExtensions.SetRepository<RallyAttackInfo, MasterRepository>(RallyAttacks, repository);
			if (Notifications != null) DependentExtensions.SetRepository<Notification, MasterRepository>(Notifications, repository);
			if (ChatContents != null) DependentExtensions.SetRepository<ChatContent, MasterRepository>(ChatContents, repository);
			if (BlacklistUsers != null) DependentExtensions.SetRepository<UserOutline, MasterRepository>(BlacklistUsers, repository);
			if (WorldAbility != null) DependentExtensions.SetRepository<MasterRepository>(WorldAbility, repository);
			if (CityBonusSneakers != null) DependentExtensions.SetRepository<CityBonusSneaker, MasterRepository>(CityBonusSneakers, repository);
			if (AcquiredLoginBonuses != null) DependentExtensions.SetRepository<AcquiredLoginBonus, MasterRepository>(AcquiredLoginBonuses, repository);
			// Last master-dependent field; a new property that needs master data must be added to
			// this list to receive the repository.
			if (AllianceMissionResults != null) DependentExtensions.SetRepository<AllianceMissionResult, MasterRepository>(AllianceMissionResults, repository);
		}

		// Stores the sync repository in _inventories and hands it to a different set of fields
		// than the master method. World, Resources, EquipmentSuites, WarEvents, DailyBarrierInfo
		// and ColosseumInfo appear only here. Consumables, Materials, TreasureBoxes,
		// Notifications, CityBonusSneakers, AcquiredLoginBonuses and AllianceMissionResults appear
		// only in the master method. Null fields are skipped in the same way.
		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			_inventories = repository;
			// Needs User and the other fields to be filled already; a field filled after this call
			// does not receive the sync repository.
			if (User != null) DependentExtensions.SetRepository<SyncRepository>(User, repository);
			if (World != null) DependentExtensions.SetRepository<SyncRepository>(World, repository);
			if (Jobs != null) DependentExtensions.SetRepository<Job, SyncRepository>(Jobs, repository);
			if (Resources != null) DependentExtensions.SetRepository<SyncRepository>(Resources, repository);
			if (BuildingOutlines != null) DependentExtensions.SetRepository<BuildingOutline, SyncRepository>(BuildingOutlines, repository);
			if (Soldiers != null) DependentExtensions.SetRepository<Soldier, SyncRepository>(Soldiers, repository);
			if (WoundedSoldiers != null) DependentExtensions.SetRepository<Soldier, SyncRepository>(WoundedSoldiers, repository);
			if (LightModeWoundedSoldiers != null) DependentExtensions.SetRepository<Soldier, SyncRepository>(LightModeWoundedSoldiers, repository);
			if (Valiants != null) DependentExtensions.SetRepository<Valiant, SyncRepository>(Valiants, repository);
			if (EquipmentSuites != null) DependentExtensions.SetRepository<EquipmentSuite, SyncRepository>(EquipmentSuites, repository);
			if (Equipments != null) DependentExtensions.SetRepository<Equipment, SyncRepository>(Equipments, repository);
			if (Enhancers != null) DependentExtensions.SetRepository<Enhancer, SyncRepository>(Enhancers, repository);
			if (MainQuest != null) DependentExtensions.SetRepository<SyncRepository>(MainQuest, repository);
			if (RankingEventOutlines != null) DependentExtensions.SetRepository<RankingEventOutline, SyncRepository>(RankingEventOutlines, repository);
			if (RecommendedSkuItems != null) DependentExtensions.SetRepository<RecommendedSkuItem, SyncRepository>(RecommendedSkuItems, repository);
			if (Reinforcements != null) DependentExtensions.SetRepository<Reinforcement, SyncRepository>(Reinforcements, repository);
			if (RallyAttacks != null) DependentExtensions.SetRepository<RallyAttackInfo, SyncRepository>(RallyAttacks, repository);
			if (ChatContents != null) DependentExtensions.SetRepository<ChatContent, SyncRepository>(ChatContents, repository);
			if (BlacklistUsers != null) DependentExtensions.SetRepository<UserOutline, SyncRepository>(BlacklistUsers, repository);
			if (WarEvents != null) DependentExtensions.SetRepository<WarEvent, SyncRepository>(WarEvents, repository);
			if (WorldAbility != null) DependentExtensions.SetRepository<SyncRepository>(WorldAbility, repository);
			if (DailyBarrierInfo != null) DependentExtensions.SetRepository<SyncRepository>(DailyBarrierInfo, repository);
			// Last sync-dependent field; as with the master list, a new field that needs the sync
			// repository has to be added here.
			if (ColosseumInfo != null) DependentExtensions.SetRepository<SyncRepository>(ColosseumInfo, repository);
		}
	}
}
