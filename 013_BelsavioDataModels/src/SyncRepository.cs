/*
 * Holds the client-side copy of a player's synchronized state. Each part of a server sync result
 * lives in an ItemHolder that carries one Item, or in an inventory of items. Each is exposed
 * publicly for reading and observing, and internally through IChangeable for writing. SetMessage
 * first hands a message to the master repository, then applies a full SyncResult through Reset,
 * per-property data items through the name-keyed Reset, and differences through Change. The
 * ActionDisposable arrays these writes return are disposed only after the whole batch is applied,
 * and a full reset also resynchronizes the SyncTime clock and invalidates CityAbility. Helper
 * repositories are built lazily around this instance, and ToSyncResult rebuilds a SyncResult from
 * the current holders.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Common;
using WelneLio.Inventories;
using GeneratedCommon.Repository;

namespace Belsavio.DataModels
{
	/// <summary>
	/// Owns every synchronized holder and inventory and passes itself to each helper repository and
	/// to CityAbility when it creates them.
	/// </summary>
	public class SyncRepository
	{
		/// <summary>
		/// Master data given to the constructor; WorldTerrain reads it and Masters exposes it
		/// internally.
		/// </summary>
		private readonly MasterRepository _masters;
		/// <summary>
		/// Backing fields for the lazily created helpers; each stays null until its property is
		/// first read, then keeps the one instance built with this repository.
		/// </summary>
		private CityAbility _cityAbility;
		private UserRepository _userRepository;
		private ICurrentRepository _current;
		private BuildingRepository _buildingRepository;
		private ResearchRepository _researchRepository;
		private OffenseSoldierRepository _soldierRepository;
		private DefenseSoldierRepository _defenseSoldierRepository;
		private EquipmentRepository _equipmentRepository;
		private ValiantRepository _valiantRepository;
		private IConsumableRepository _consumableRepository;
		private RequiredRepository _requiredRepository;
		private JobRepository _jobRepository;
		private EventRepository _eventRepository;
		private StackableItemRepository _stackableItemRepository;
		private VipRepository _vipRepository;
		/// <summary>
		/// Cache for Hero; filled on the first read of Hero and reused afterwards.
		/// </summary>
		private INotifyItemChangedItem<ValiantHero> _hero;

		/// <summary>
		/// Its values 0 and 1 equal the keys under which InitializeSortOrder registers the place id
		/// and master id orders of _buildingOutlines.
		/// </summary>
		public enum BuildingSortType
		{
			PlaceId = 0,
			MasterId = 1,
		}

		/// <summary>
		/// Internal route to the master data, used by WorldTerrain below.
		/// </summary>
		internal MasterRepository Masters => _masters;

		/// <summary>
		/// Clock kept in step with the server by InvalidateTime; before the first reset it is based
		/// only on the local time at construction.
		/// </summary>
		public SyncTime Time => _time;
		/// <summary>
		/// Created on first read. OnAfterReset invalidates it after each full reset, creating it at
		/// that point if nothing has read it yet.
		/// </summary>
		public CityAbility CityAbility => _cityAbility ?? (_cityAbility = new CityAbility(this));

		/// <summary>
		/// Shared comparer with no fields, passed to SetUpdateChecker of
		/// _valiantTemplateUnlockInformations in the constructor.
		/// </summary>
		private static readonly ValiantTemplateUnlockInfoComparer _valiantTemplateUnlockInfoComparer =
			new ValiantTemplateUnlockInfoComparer();

		/// <summary>
		/// Passed to SetUpdateChecker of _jobs and _worldAbility respectively; one static instance
		/// serves every repository.
		/// </summary>
		private static readonly IEqualityComparer<Job> _jobEqualityComparer = new JobEqualityComparer();
		private static readonly IEqualityComparer<WorldAbility> _worldAbilityEqualityComparer = new WorldAbilityEqualityComparer();
		private static readonly IEqualityComparer<Position> _cityPositionEqualityComparer = null;

		/// <summary>
		/// Every helper repository property below follows the same pattern: built with this
		/// instance on first read, then cached in its field and returned from then on.
		/// </summary>
		public UserRepository UserRepository =>
			_userRepository ?? (_userRepository = new UserRepository(this));
		
		public ICurrentRepository Current => _current ?? (_current = new CurrentRepository(this));

		public BuildingRepository BuildingRepository =>
			_buildingRepository ?? (_buildingRepository = new BuildingRepository(this));

		public ResearchRepository ResearchRepository =>
			_researchRepository ?? (_researchRepository = new ResearchRepository(this));

		public OffenseSoldierRepository OffenseSoldierRepository =>
			_soldierRepository ?? (_soldierRepository = new OffenseSoldierRepository(this));

		public DefenseSoldierRepository DefenseSoldierRepository =>
			_defenseSoldierRepository ?? (_defenseSoldierRepository = new DefenseSoldierRepository(this));

		public EquipmentRepository EquipmentRepository =>
			_equipmentRepository ?? (_equipmentRepository = new EquipmentRepository(this));

		public ValiantRepository ValiantRepository =>
			_valiantRepository ?? (_valiantRepository = new ValiantRepository(this));

		public IConsumableRepository ConsumableRepository =>
			_consumableRepository ?? (_consumableRepository = new ConsumableRepository(this));

		public RequiredRepository RequiredRepository =>
			_requiredRepository ?? (_requiredRepository = new RequiredRepository(this));

		public JobRepository JobRepository => _jobRepository ?? (_jobRepository = new JobRepository(this));

		public EventRepository EventRepository =>
			_eventRepository ?? (_eventRepository = new EventRepository(this));

		public StackableItemRepository StackableItemRepository =>
			_stackableItemRepository ?? (_stackableItemRepository = new StackableItemRepository(this));

		public VipRepository VipRepository => _vipRepository ?? (_vipRepository = new VipRepository(this));

		/// <summary>
		/// Looks up the terrain master for the current world's TerrainId, so World must already
		/// hold an item when this is read.
		/// </summary>
		public TerrainMaster WorldTerrain => Masters.GetTerrain(World.Item.TerrainId);
		
		/// <summary>
		/// Each holder and inventory below has a public read view, an internal IChangeable write
		/// view, a case in GetChangeable, Change and both Reset methods, and an argument in
		/// ToSyncResult. Adding or renaming one means touching all of these in step.
		/// </summary>
		private readonly ItemHolder<DateTimeOffset> _serverTime = new ItemHolder<DateTimeOffset>(true);
		private readonly ItemHolder<bool> _isCpAvailable = new ItemHolder<bool>(true);
		private readonly ItemHolder<User> _user = new ItemHolder<User>(true);
		private readonly ItemHolder<World> _world = new ItemHolder<World>(true);
		private readonly ItemHolder<WorldAgeInfo> _homeWorldAgeInfo = new ItemHolder<WorldAgeInfo>(true);
		private readonly ItemHolder<Position> _cityPosition = new ItemHolder<Position>(true);
		/// <summary>
		/// Jobs get JobEqualityComparer as update checker in the constructor.
		/// </summary>
		private readonly DictionaryInventory<Job> _jobs = new DictionaryInventory<Job>(true);
		private readonly ItemHolder<RecoverableValueSet> _resources = new ItemHolder<RecoverableValueSet>(true);
		/// <summary>
		/// Sortable by place id under key 0 or by master id under key 1, matching BuildingSortType.
		/// </summary>
		private readonly DictionaryInventory<BuildingOutline> _buildingOutlines = new DictionaryInventory<BuildingOutline>(true);
		private readonly DictionaryInventory<AbilityLearning> _researches = new DictionaryInventory<AbilityLearning>(true);
		private readonly DictionaryInventory<ExpeditionCollectionStatus> _expeditionCollectionStatuses = new DictionaryInventory<ExpeditionCollectionStatus>(true);
		/// <summary>
		/// _soldiers and _woundedSoldiers get an ascending master id order in InitializeSortOrder;
		/// _lightModeWoundedSoldiers gets none.
		/// </summary>
		private readonly DictionaryInventory<Soldier> _soldiers = new DictionaryInventory<Soldier>(true);
		private readonly DictionaryInventory<Soldier> _woundedSoldiers = new DictionaryInventory<Soldier>(true);
		private readonly DictionaryInventory<Soldier> _lightModeWoundedSoldiers = new DictionaryInventory<Soldier>(true);
		private readonly DictionaryInventory<Valiant> _valiants = new DictionaryInventory<Valiant>(true);
		private readonly DictionaryInventory<ValiantTemplateUnlockInfo> _valiantTemplateUnlockInformations = new DictionaryInventory<ValiantTemplateUnlockInfo>(true);
		private readonly DictionaryInventory<ValiantCoreAbilityMasterId> _unlockedValiantCoreAbilityMasterIds = new DictionaryInventory<ValiantCoreAbilityMasterId>(true);
		private readonly DictionaryInventory<EquipmentSuite> _equipmentSuites = new DictionaryInventory<EquipmentSuite>(true);
		private readonly DictionaryInventory<Consumable> _consumables = new DictionaryInventory<Consumable>(true);
		private readonly DictionaryInventory<Consumable> _usedVipConsumables = new DictionaryInventory<Consumable>(true);
		private readonly DictionaryInventory<Material> _materials = new DictionaryInventory<Material>(true);
		private readonly DictionaryInventory<Equipment> _equipments = new DictionaryInventory<Equipment>(true);
		private readonly ItemHolder<InventoryCapacity> _equipmentCapacity = new ItemHolder<InventoryCapacity>(true);
		private readonly DictionaryInventory<Enhancer> _enhancers = new DictionaryInventory<Enhancer>(true);
		private readonly DictionaryInventory<TreasureBox> _treasureBoxes = new DictionaryInventory<TreasureBox>(true);
		private readonly DictionaryInventory<ParameterIndexedValue> _points = new DictionaryInventory<ParameterIndexedValue>(true);
		private readonly ItemHolder<long> _vipPoint = new ItemHolder<long>(true);
		private readonly ItemHolder<MainQuest> _mainQuest = new ItemHolder<MainQuest>(true);
		private readonly ItemHolder<FirstSituationInfo> _firstSituationInfo = new ItemHolder<FirstSituationInfo>(true);
		private readonly DictionaryInventory<RankingEventOutline> _rankingEventOutlines = new DictionaryInventory<RankingEventOutline>(true);
		private readonly DictionaryInventory<RecommendedSkuItem> _recommendedSkuItems = new DictionaryInventory<RecommendedSkuItem>(true);
		private readonly DictionaryInventory<Reinforcement> _reinforcements = new DictionaryInventory<Reinforcement>(true);
		private readonly DictionaryInventory<RallyAttackInfo> _rallyAttacks = new DictionaryInventory<RallyAttackInfo>(true);
		/// <summary>
		/// A VolatileInventory rather than a DictionaryInventory; ToSyncResult exports it as an
		/// empty array whatever it holds.
		/// </summary>
		private readonly VolatileInventory<Notification> _notifications = new VolatileInventory<Notification>(true);
		private readonly DictionaryInventory<Badge> _badges = new DictionaryInventory<Badge>(true);
		private readonly DictionaryInventory<ChatGroup> _chatGroups = new DictionaryInventory<ChatGroup>(true);
		/// <summary>
		/// Also volatile, so ToSyncResult exports it as an empty array like _notifications.
		/// </summary>
		private readonly VolatileInventory<ChatContent> _chatContents = new VolatileInventory<ChatContent>(true);
		private readonly ItemHolder<ChatSynchronizationMode> _chatSynchronizationMode = new ItemHolder<ChatSynchronizationMode>(true);
		private readonly ItemHolder<AnnouncementInfo> _announcementInfo = new ItemHolder<AnnouncementInfo>(true);
		private readonly DictionaryInventory<UserOutline> _blacklistUsers = new DictionaryInventory<UserOutline>(true);
		private readonly DictionaryInventory<WarEvent> _warEvents = new DictionaryInventory<WarEvent>(true);
		private readonly ItemHolder<WorldAbility> _worldAbility = new ItemHolder<WorldAbility>(true);
		private readonly DictionaryInventory<CityWalkerReadInfo> _cityWalkerReadInfos = new DictionaryInventory<CityWalkerReadInfo>(true);
		private readonly ItemHolder<bool> _isPortableAccountRegistered = new ItemHolder<bool>(true);
		private readonly ItemHolder<PaymentInfo> _paymentInfo = new ItemHolder<PaymentInfo>(true);
		private readonly DictionaryInventory<CityBonusSneaker> _cityBonusSneakers = new DictionaryInventory<CityBonusSneaker>(true);
		private readonly DictionaryInventory<Bookmark> _bookmarks = new DictionaryInventory<Bookmark>(true);
		private readonly ItemHolder<InventoryCapacity> _bookmarkCapacity = new ItemHolder<InventoryCapacity>(true);
		private readonly ItemHolder<int> _readValiantLevel = new ItemHolder<int>(true);
		private readonly DictionaryInventory<AcquiredLoginBonus> _acquiredLoginBonuses = new DictionaryInventory<AcquiredLoginBonus>(true);
		private readonly ItemHolder<UpdateScheduleInfo> _updateScheduleInfo = new ItemHolder<UpdateScheduleInfo>(true);
		private readonly ItemHolder<bool> _isTransmigrator = new ItemHolder<bool>(true);
		private readonly ItemHolder<int> _firstValiantTemplateId = new ItemHolder<int>(true);
		private readonly ItemHolder<DailyBarrierInfo> _dailyBarrierInfo = new ItemHolder<DailyBarrierInfo>(true);
		private readonly DictionaryInventory<AllianceMissionResult> _allianceMissionResults = new DictionaryInventory<AllianceMissionResult>(true);
		private readonly ItemHolder<ColosseumInfo> _colosseumInfo = new ItemHolder<ColosseumInfo>(true);

		/// <summary>
		/// Stores the master data and registers sort orders and update checkers. Every holder
		/// starts from its field initializer and gets content only through Reset or SetMessage.
		/// </summary>
		public SyncRepository(MasterRepository masters)
		{
			_masters = masters;
			// Registered once here, before any data is applied to the inventories.
			InitializeSortOrder();
			InitializeUpdateEqualityCpmparer();
		}

		/// <summary>
		/// Registers numbered orderings on the inventories that support sorting; each key selects
		/// one comparison, and ascending order by an id is used for most.
		/// </summary>
		private void InitializeSortOrder()
		{
			// Soldiers sort by master id, so two soldiers with the same MasterId keep no defined
			// order between them from this comparison alone.
			_soldiers.AddComparable(0, (x, y) => ItemSortHelper.AscendingOrder(x.MasterId, y.MasterId));
			_woundedSoldiers.AddComparable(0, (x, y) => ItemSortHelper.AscendingOrder(x.MasterId, y.MasterId));

			_buildingOutlines.AddComparable(0, (x, y) => ItemSortHelper.AscendingOrder(x.PlaceId, y.PlaceId));
			_buildingOutlines.AddComparable(1, (x, y) => ItemSortHelper.AscendingOrder(x.MasterId, y.MasterId));

			// Valiants sort by their own Id rather than by a master id.
			_valiants.AddComparable(0, (x, y) => ItemSortHelper.AscendingOrder(x.Id, y.Id));

			// Equipment, enhancers and materials take whole comparer tables from ItemSortHelper
			// instead of single comparisons.
			_equipments.AddComparables(ItemSortHelper.EquipmentComparerTable);
			_enhancers.AddComparables(ItemSortHelper.EnhancerComparerTable);
			_materials.AddComparables(ItemSortHelper.MaterialComparerTable);
			
			// Consumables and treasure boxes both order by master id under key 0.
			_consumables.AddComparable(0, (x, y) => ItemSortHelper.AscendingOrder(x.MasterId, y.MasterId));
			_treasureBoxes.AddComparable(0, (x, y) => ItemSortHelper.AscendingOrder(x.MasterId, y.MasterId));

			// War events order by Discriminator, so events of the same kind sit together.
			_warEvents.AddComparable(0, (x, y) => ItemSortHelper.AscendingOrder(x.Discriminator, y.Discriminator));
			// Chat groups use ItemSortHelper's own chat group comparer under key 0.
			_chatGroups.AddComparable(0, ItemSortHelper.ChatGroupComparer);
		}

		/// <summary>
		/// Installs equality comparers as update checkers on four holders; the comparers for jobs,
		/// world ability and unlock info are defined at the end of this class.
		/// </summary>
		private void InitializeUpdateEqualityCpmparer()
		{
			_jobs.SetUpdateChecker(_jobEqualityComparer);
			_worldAbility.SetUpdateChecker(_worldAbilityEqualityComparer);
			_cityPosition.SetUpdateChecker(_cityPositionEqualityComparer);
			_valiantTemplateUnlockInformations.SetUpdateChecker(_valiantTemplateUnlockInfoComparer);
		}

		/// <summary>
		/// Charge coin balance kept as a current point under ParameterCode.ChargeCoin. Reading or
		/// writing creates the Current repository if it does not exist yet.
		/// </summary>
		public long ChargeCoin
		{
			get
			{
				return Current.GetCurrentPoint(ParameterCode.ChargeCoin);
			}
			set
			{
				Current.SetCurrentPoint(ParameterCode.ChargeCoin, value);
			}
		}

		/// <summary>
		/// Total power, the active city ability value plus the enabled offense and defense soldier
		/// power. For example a city value of 1500 with offense 3200 and defense 800 gives 5500.
		/// </summary>
		public long Power
		{
			get
			{
				// Reading CityAbility creates it on first use.
				var cityPower = CityAbility.GetActiveValue(ParameterCode.Power);
				// Each soldier repository is also created on first use when this getter runs.
				var offensePower = OffenseSoldierRepository.GetEnabledSoldierPower();
				var defensePower = DefenseSoldierRepository.GetEnabledSoldierPower();
				// Only cityPower is cast to long before the additions.
				return (long)cityPower + offensePower + defensePower;
			}
		}
		
		/// <summary>
		/// Pairs the stored server time with the local clock at the moment of the call.
		/// OnAfterReset calls it after every full reset, and it can also be called alone after
		/// ServerTime changes.
		/// </summary>
		public void InvalidateTime()
		{
			// Reads _serverTime.Item directly, so it uses whatever value the last write stored.
			_time.Synchronize(_serverTime.Item, DateTimeOffset.Now);
		}

		/// <summary>
		/// Field initializers run before the constructor body, so Time can be read before any sync
		/// has arrived.
		/// </summary>
		private SyncTime _time = new SyncTime(DateTimeOffset.Now);

		/// <summary>
		/// Each public member exposes a holder as a read-and-observe interface. The
		/// underscore-prefixed internal twin returns the same object as IChangeable for writes.
		/// </summary>
		public INotifyItemChangedItem<DateTimeOffset> ServerTime => _serverTime;
		internal IChangeable<DateTimeOffset> _ServerTime => _serverTime;
		public INotifyItemChangedItem<bool> IsCpAvailable => _isCpAvailable;
		internal IChangeable<bool> _IsCpAvailable => _isCpAvailable;
		public INotifyItemChangedItem<User> User => _user;
		internal IChangeable<User> _User => _user;
		public INotifyItemChangedItem<World> World => _world;
		internal IChangeable<World> _World => _world;
		public INotifyItemChangedItem<WorldAgeInfo> HomeWorldAgeInfo => _homeWorldAgeInfo;
		internal IChangeable<WorldAgeInfo> _HomeWorldAgeInfo => _homeWorldAgeInfo;
		public INotifyItemChangedItem<Position> CityPosition => _cityPosition;
		internal IChangeable<Position> _CityPosition => _cityPosition;
		public INotifyItemChangedInventory<Job> Jobs => _jobs;
		internal IChangeable<Job> _Jobs => _jobs;
		public INotifyItemChangedItem<RecoverableValueSet> Resources => _resources;
		internal IChangeable<RecoverableValueSet> _Resources => _resources;
		public INotifyItemChangedInventory<BuildingOutline> BuildingOutlines => _buildingOutlines;
		internal IChangeable<BuildingOutline> _BuildingOutlines => _buildingOutlines;
		public INotifyItemChangedInventory<AbilityLearning> Researches => _researches;
		internal IChangeable<AbilityLearning> _Researches => _researches;
		public INotifyItemChangedInventory<ExpeditionCollectionStatus> ExpeditionCollectionStatuses => _expeditionCollectionStatuses;
		internal IChangeable<ExpeditionCollectionStatus> _ExpeditionCollectionStatuses => _expeditionCollectionStatuses;
		public INotifyItemChangedInventory<Soldier> Soldiers => _soldiers;
		internal IChangeable<Soldier> _Soldiers => _soldiers;
		public INotifyItemChangedInventory<Soldier> WoundedSoldiers => _woundedSoldiers;
		internal IChangeable<Soldier> _WoundedSoldiers => _woundedSoldiers;
		public INotifyItemChangedInventory<Soldier> LightModeWoundedSoldiers => _lightModeWoundedSoldiers;
		internal IChangeable<Soldier> _LightModeWoundedSoldiers => _lightModeWoundedSoldiers;
		public INotifyItemChangedInventory<Valiant> Valiants => _valiants;
		internal IChangeable<Valiant> _Valiants => _valiants;
		public INotifyItemChangedInventory<ValiantTemplateUnlockInfo> ValiantTemplateUnlockInformations => _valiantTemplateUnlockInformations;
		internal IChangeable<ValiantTemplateUnlockInfo> _ValiantTemplateUnlockInformations => _valiantTemplateUnlockInformations;
		public INotifyItemChangedInventory<ValiantCoreAbilityMasterId> UnlockedValiantCoreAbilityMasterIds => _unlockedValiantCoreAbilityMasterIds;
		internal IChangeable<ValiantCoreAbilityMasterId> _UnlockedValiantCoreAbilityMasterIds => _unlockedValiantCoreAbilityMasterIds;
		public INotifyItemChangedInventory<EquipmentSuite> EquipmentSuites => _equipmentSuites;
		internal IChangeable<EquipmentSuite> _EquipmentSuites => _equipmentSuites;
		public INotifyItemChangedInventory<Consumable> Consumables => _consumables;
		internal IChangeable<Consumable> _Consumables => _consumables;
		public INotifyItemChangedInventory<Consumable> UsedVipConsumables => _usedVipConsumables;
		internal IChangeable<Consumable> _UsedVipConsumables => _usedVipConsumables;
		public INotifyItemChangedInventory<Material> Materials => _materials;
		internal IChangeable<Material> _Materials => _materials;
		public INotifyItemChangedInventory<Equipment> Equipments => _equipments;
		internal IChangeable<Equipment> _Equipments => _equipments;
		public INotifyItemChangedItem<InventoryCapacity> EquipmentCapacity => _equipmentCapacity;
		internal IChangeable<InventoryCapacity> _EquipmentCapacity => _equipmentCapacity;
		public INotifyItemChangedInventory<Enhancer> Enhancers => _enhancers;
		internal IChangeable<Enhancer> _Enhancers => _enhancers;
		public INotifyItemChangedInventory<TreasureBox> TreasureBoxes => _treasureBoxes;
		internal IChangeable<TreasureBox> _TreasureBoxes => _treasureBoxes;
		public INotifyItemChangedInventory<ParameterIndexedValue> Points => _points;
		internal IChangeable<ParameterIndexedValue> _Points => _points;
		public INotifyItemChangedItem<long> VipPoint => _vipPoint;
		internal IChangeable<long> _VipPoint => _vipPoint;
		public INotifyItemChangedItem<MainQuest> MainQuest => _mainQuest;
		internal IChangeable<MainQuest> _MainQuest => _mainQuest;
		public INotifyItemChangedItem<FirstSituationInfo> FirstSituationInfo => _firstSituationInfo;
		internal IChangeable<FirstSituationInfo> _FirstSituationInfo => _firstSituationInfo;
		public INotifyItemChangedInventory<RankingEventOutline> RankingEventOutlines => _rankingEventOutlines;
		internal IChangeable<RankingEventOutline> _RankingEventOutlines => _rankingEventOutlines;
		public INotifyItemChangedInventory<RecommendedSkuItem> RecommendedSkuItems => _recommendedSkuItems;
		internal IChangeable<RecommendedSkuItem> _RecommendedSkuItems => _recommendedSkuItems;
		public INotifyItemChangedInventory<Reinforcement> Reinforcements => _reinforcements;
		internal IChangeable<Reinforcement> _Reinforcements => _reinforcements;
		public INotifyItemChangedInventory<RallyAttackInfo> RallyAttacks => _rallyAttacks;
		internal IChangeable<RallyAttackInfo> _RallyAttacks => _rallyAttacks;
		public INotifyItemChanged<Notification> Notifications => _notifications;
		internal IChangeable<Notification> _Notifications => _notifications;
		public INotifyItemChangedInventory<Badge> Badges => _badges;
		internal IChangeable<Badge> _Badges => _badges;
		public INotifyItemChangedInventory<ChatGroup> ChatGroups => _chatGroups;
		internal IChangeable<ChatGroup> _ChatGroups => _chatGroups;
		public INotifyItemChanged<ChatContent> ChatContents => _chatContents;
		internal IChangeable<ChatContent> _ChatContents => _chatContents;
		public INotifyItemChangedItem<ChatSynchronizationMode> ChatSynchronizationMode => _chatSynchronizationMode;
		internal IChangeable<ChatSynchronizationMode> _ChatSynchronizationMode => _chatSynchronizationMode;
		public INotifyItemChangedItem<AnnouncementInfo> AnnouncementInfo => _announcementInfo;
		internal IChangeable<AnnouncementInfo> _AnnouncementInfo => _announcementInfo;
		public INotifyItemChangedInventory<UserOutline> BlacklistUsers => _blacklistUsers;
		internal IChangeable<UserOutline> _BlacklistUsers => _blacklistUsers;
		public INotifyItemChangedInventory<WarEvent> WarEvents => _warEvents;
		internal IChangeable<WarEvent> _WarEvents => _warEvents;
		public INotifyItemChangedItem<WorldAbility> WorldAbility => _worldAbility;
		internal IChangeable<WorldAbility> _WorldAbility => _worldAbility;
		public INotifyItemChangedInventory<CityWalkerReadInfo> CityWalkerReadInfos => _cityWalkerReadInfos;
		internal IChangeable<CityWalkerReadInfo> _CityWalkerReadInfos => _cityWalkerReadInfos;
		public INotifyItemChangedItem<bool> IsPortableAccountRegistered => _isPortableAccountRegistered;
		internal IChangeable<bool> _IsPortableAccountRegistered => _isPortableAccountRegistered;
		public INotifyItemChangedItem<PaymentInfo> PaymentInfo => _paymentInfo;
		internal IChangeable<PaymentInfo> _PaymentInfo => _paymentInfo;
		public INotifyItemChangedInventory<CityBonusSneaker> CityBonusSneakers => _cityBonusSneakers;
		internal IChangeable<CityBonusSneaker> _CityBonusSneakers => _cityBonusSneakers;
		public INotifyItemChangedInventory<Bookmark> Bookmarks => _bookmarks;
		internal IChangeable<Bookmark> _Bookmarks => _bookmarks;
		public INotifyItemChangedItem<InventoryCapacity> BookmarkCapacity => _bookmarkCapacity;
		internal IChangeable<InventoryCapacity> _BookmarkCapacity => _bookmarkCapacity;
		public INotifyItemChangedItem<int> ReadValiantLevel => _readValiantLevel;
		internal IChangeable<int> _ReadValiantLevel => _readValiantLevel;
		public INotifyItemChangedInventory<AcquiredLoginBonus> AcquiredLoginBonuses => _acquiredLoginBonuses;
		internal IChangeable<AcquiredLoginBonus> _AcquiredLoginBonuses => _acquiredLoginBonuses;
		public INotifyItemChangedItem<UpdateScheduleInfo> UpdateScheduleInfo => _updateScheduleInfo;
		internal IChangeable<UpdateScheduleInfo> _UpdateScheduleInfo => _updateScheduleInfo;
		public INotifyItemChangedItem<bool> IsTransmigrator => _isTransmigrator;
		internal IChangeable<bool> _IsTransmigrator => _isTransmigrator;
		public INotifyItemChangedItem<int> FirstValiantTemplateId => _firstValiantTemplateId;
		internal IChangeable<int> _FirstValiantTemplateId => _firstValiantTemplateId;
		public INotifyItemChangedItem<DailyBarrierInfo> DailyBarrierInfo => _dailyBarrierInfo;
		internal IChangeable<DailyBarrierInfo> _DailyBarrierInfo => _dailyBarrierInfo;
		public INotifyItemChangedInventory<AllianceMissionResult> AllianceMissionResults => _allianceMissionResults;
		internal IChangeable<AllianceMissionResult> _AllianceMissionResults => _allianceMissionResults;
		public INotifyItemChangedItem<ColosseumInfo> ColosseumInfo => _colosseumInfo;
		internal IChangeable<ColosseumInfo> _ColosseumInfo => _colosseumInfo;
		
		/// <summary>
		/// Replaces every holder and inventory with the matching value of a full SyncResult. All
		/// Reset calls run first and their disposables are held back. OnAfterReset then refreshes
		/// the clock and city ability, and only after that are the entries without IsNull disposed,
		/// in property order.
		/// </summary>
		public void Reset(SyncResult sync)
		{
			// Array initializer elements run in order, so every holder holds its new value before
			// any disposable is touched.
			var disposables = new ActionDisposable[]
			{
				_ServerTime.Reset(sync.ServerTime, true),
				_IsCpAvailable.Reset(sync.IsCpAvailable, true),
				_User.Reset(sync.User, true),
				_World.Reset(sync.World, true),
				_HomeWorldAgeInfo.Reset(sync.HomeWorldAgeInfo, true),
				_CityPosition.Reset(sync.CityPosition, true),
				_Jobs.Reset(sync.Jobs, true),
				_Resources.Reset(sync.Resources, true),
				_BuildingOutlines.Reset(sync.BuildingOutlines, true),
				_Researches.Reset(sync.Researches, true),
				_ExpeditionCollectionStatuses.Reset(sync.ExpeditionCollectionStatuses, true),
				_Soldiers.Reset(sync.Soldiers, true),
				_WoundedSoldiers.Reset(sync.WoundedSoldiers, true),
				_LightModeWoundedSoldiers.Reset(sync.LightModeWoundedSoldiers, true),
				_Valiants.Reset(sync.Valiants, true),
				_ValiantTemplateUnlockInformations.Reset(sync.ValiantTemplateUnlockInformations, true),
				_UnlockedValiantCoreAbilityMasterIds.Reset(sync.UnlockedValiantCoreAbilityMasterIds, true),
				_EquipmentSuites.Reset(sync.EquipmentSuites, true),
				_Consumables.Reset(sync.Consumables, true),
				_UsedVipConsumables.Reset(sync.UsedVipConsumables, true),
				_Materials.Reset(sync.Materials, true),
				_Equipments.Reset(sync.Equipments, true),
				_EquipmentCapacity.Reset(sync.EquipmentCapacity, true),
				_Enhancers.Reset(sync.Enhancers, true),
				_TreasureBoxes.Reset(sync.TreasureBoxes, true),
				_Points.Reset(sync.Points, true),
				_VipPoint.Reset(sync.VipPoint, true),
				_MainQuest.Reset(sync.MainQuest, true),
				_FirstSituationInfo.Reset(sync.FirstSituationInfo, true),
				_RankingEventOutlines.Reset(sync.RankingEventOutlines, true),
				_RecommendedSkuItems.Reset(sync.RecommendedSkuItems, true),
				_Reinforcements.Reset(sync.Reinforcements, true),
				_RallyAttacks.Reset(sync.RallyAttacks, true),
				_Notifications.Reset(sync.Notifications, true),
				_Badges.Reset(sync.Badges, true),
				_ChatGroups.Reset(sync.ChatGroups, true),
				_ChatContents.Reset(sync.ChatContents, true),
				_ChatSynchronizationMode.Reset(sync.ChatSynchronizationMode, true),
				_AnnouncementInfo.Reset(sync.AnnouncementInfo, true),
				_BlacklistUsers.Reset(sync.BlacklistUsers, true),
				_WarEvents.Reset(sync.WarEvents, true),
				_WorldAbility.Reset(sync.WorldAbility, true),
				_CityWalkerReadInfos.Reset(sync.CityWalkerReadInfos, true),
				_IsPortableAccountRegistered.Reset(sync.IsPortableAccountRegistered, true),
				_PaymentInfo.Reset(sync.PaymentInfo, true),
				_CityBonusSneakers.Reset(sync.CityBonusSneakers, true),
				_Bookmarks.Reset(sync.Bookmarks, true),
				_BookmarkCapacity.Reset(sync.BookmarkCapacity, true),
				_ReadValiantLevel.Reset(sync.ReadValiantLevel, true),
				_AcquiredLoginBonuses.Reset(sync.AcquiredLoginBonuses, true),
				_UpdateScheduleInfo.Reset(sync.UpdateScheduleInfo, true),
				_IsTransmigrator.Reset(sync.IsTransmigrator, true),
				_FirstValiantTemplateId.Reset(sync.FirstValiantTemplateId, true),
				_DailyBarrierInfo.Reset(sync.DailyBarrierInfo, true),
				_AllianceMissionResults.Reset(sync.AllianceMissionResults, true),
				_ColosseumInfo.Reset(sync.ColosseumInfo, true),
			};

			// Runs before disposal, so whatever disposing runs sees the new server time in Time
			// and an invalidated CityAbility.
			OnAfterReset(sync);

			foreach (var disposable in disposables)
			{
				// A holder's Reset may return a value with IsNull set; such entries are passed
				// over instead of disposed.
				if (!disposable.IsNull)
					disposable.Dispose();
			}
		}

		/// <summary>
		/// Maps a SyncRepositoryProperties value to its holder as IChangeable&lt;T&gt;. The as cast
		/// yields null when T does not fit the holder, for example asking for ServerTime with T =
		/// int. An enum value outside the switch throws.
		/// </summary>
		internal IChangeable<T> GetChangeable<T>(SyncRepositoryProperties prop)
		{
			switch (prop)
			{
				case SyncRepositoryProperties.ServerTime:
					// The public view and the internal _ServerTime are the same object, so casting
					// the view reaches the write interface.
					return ServerTime as IChangeable<T>;
				case SyncRepositoryProperties.IsCpAvailable:
					return IsCpAvailable as IChangeable<T>;
				case SyncRepositoryProperties.User:
					return User as IChangeable<T>;
				case SyncRepositoryProperties.World:
					return World as IChangeable<T>;
				case SyncRepositoryProperties.HomeWorldAgeInfo:
					return HomeWorldAgeInfo as IChangeable<T>;
				case SyncRepositoryProperties.CityPosition:
					return CityPosition as IChangeable<T>;
				case SyncRepositoryProperties.Jobs:
					return Jobs as IChangeable<T>;
				case SyncRepositoryProperties.Resources:
					return Resources as IChangeable<T>;
				case SyncRepositoryProperties.BuildingOutlines:
					return BuildingOutlines as IChangeable<T>;
				case SyncRepositoryProperties.Researches:
					return Researches as IChangeable<T>;
				case SyncRepositoryProperties.ExpeditionCollectionStatuses:
					return ExpeditionCollectionStatuses as IChangeable<T>;
				case SyncRepositoryProperties.Soldiers:
					return Soldiers as IChangeable<T>;
				case SyncRepositoryProperties.WoundedSoldiers:
					return WoundedSoldiers as IChangeable<T>;
				case SyncRepositoryProperties.LightModeWoundedSoldiers:
					return LightModeWoundedSoldiers as IChangeable<T>;
				case SyncRepositoryProperties.Valiants:
					return Valiants as IChangeable<T>;
				case SyncRepositoryProperties.ValiantTemplateUnlockInformations:
					return ValiantTemplateUnlockInformations as IChangeable<T>;
				case SyncRepositoryProperties.UnlockedValiantCoreAbilityMasterIds:
					return UnlockedValiantCoreAbilityMasterIds as IChangeable<T>;
				case SyncRepositoryProperties.EquipmentSuites:
					return EquipmentSuites as IChangeable<T>;
				case SyncRepositoryProperties.Consumables:
					return Consumables as IChangeable<T>;
				case SyncRepositoryProperties.UsedVipConsumables:
					return UsedVipConsumables as IChangeable<T>;
				case SyncRepositoryProperties.Materials:
					return Materials as IChangeable<T>;
				case SyncRepositoryProperties.Equipments:
					return Equipments as IChangeable<T>;
				case SyncRepositoryProperties.EquipmentCapacity:
					return EquipmentCapacity as IChangeable<T>;
				case SyncRepositoryProperties.Enhancers:
					return Enhancers as IChangeable<T>;
				case SyncRepositoryProperties.TreasureBoxes:
					return TreasureBoxes as IChangeable<T>;
				case SyncRepositoryProperties.Points:
					return Points as IChangeable<T>;
				case SyncRepositoryProperties.VipPoint:
					return VipPoint as IChangeable<T>;
				case SyncRepositoryProperties.MainQuest:
					return MainQuest as IChangeable<T>;
				case SyncRepositoryProperties.FirstSituationInfo:
					return FirstSituationInfo as IChangeable<T>;
				case SyncRepositoryProperties.RankingEventOutlines:
					return RankingEventOutlines as IChangeable<T>;
				case SyncRepositoryProperties.RecommendedSkuItems:
					return RecommendedSkuItems as IChangeable<T>;
				case SyncRepositoryProperties.Reinforcements:
					return Reinforcements as IChangeable<T>;
				case SyncRepositoryProperties.RallyAttacks:
					return RallyAttacks as IChangeable<T>;
				case SyncRepositoryProperties.Notifications:
					return Notifications as IChangeable<T>;
				case SyncRepositoryProperties.Badges:
					return Badges as IChangeable<T>;
				case SyncRepositoryProperties.ChatGroups:
					return ChatGroups as IChangeable<T>;
				case SyncRepositoryProperties.ChatContents:
					return ChatContents as IChangeable<T>;
				case SyncRepositoryProperties.ChatSynchronizationMode:
					return ChatSynchronizationMode as IChangeable<T>;
				case SyncRepositoryProperties.AnnouncementInfo:
					return AnnouncementInfo as IChangeable<T>;
				case SyncRepositoryProperties.BlacklistUsers:
					return BlacklistUsers as IChangeable<T>;
				case SyncRepositoryProperties.WarEvents:
					return WarEvents as IChangeable<T>;
				case SyncRepositoryProperties.WorldAbility:
					return WorldAbility as IChangeable<T>;
				case SyncRepositoryProperties.CityWalkerReadInfos:
					return CityWalkerReadInfos as IChangeable<T>;
				case SyncRepositoryProperties.IsPortableAccountRegistered:
					return IsPortableAccountRegistered as IChangeable<T>;
				case SyncRepositoryProperties.PaymentInfo:
					return PaymentInfo as IChangeable<T>;
				case SyncRepositoryProperties.CityBonusSneakers:
					return CityBonusSneakers as IChangeable<T>;
				case SyncRepositoryProperties.Bookmarks:
					return Bookmarks as IChangeable<T>;
				case SyncRepositoryProperties.BookmarkCapacity:
					return BookmarkCapacity as IChangeable<T>;
				case SyncRepositoryProperties.ReadValiantLevel:
					return ReadValiantLevel as IChangeable<T>;
				case SyncRepositoryProperties.AcquiredLoginBonuses:
					return AcquiredLoginBonuses as IChangeable<T>;
				case SyncRepositoryProperties.UpdateScheduleInfo:
					return UpdateScheduleInfo as IChangeable<T>;
				case SyncRepositoryProperties.IsTransmigrator:
					return IsTransmigrator as IChangeable<T>;
				case SyncRepositoryProperties.FirstValiantTemplateId:
					return FirstValiantTemplateId as IChangeable<T>;
				case SyncRepositoryProperties.DailyBarrierInfo:
					return DailyBarrierInfo as IChangeable<T>;
				case SyncRepositoryProperties.AllianceMissionResults:
					return AllianceMissionResults as IChangeable<T>;
				case SyncRepositoryProperties.ColosseumInfo:
					return ColosseumInfo as IChangeable<T>;
				default:
					// Plain Exception with no message for values the switch does not list.
					throw new Exception();
			}
		}

		/// <summary>
		/// Hook run by Reset(SyncResult) between the writes and the disposal; the sync argument is
		/// not read here.
		/// </summary>
		private void OnAfterReset(SyncResult sync)
		{
			InvalidateTime();
			// CityAbility is created here if it was never read, then invalidated so it recomputes
			// from the new data.
			CityAbility.Invalidate();
		}

		/// <summary>
		/// Splits rally attacks with IsSent. Passing true keeps those promoted by this user or an
		/// ally, and false keeps all the others.
		/// </summary>
		public INotifyItemChangedInventory<RallyAttackInfo> GetRallyAttacks(bool isSent) =>	
			RallyAttacks.Where(r => isSent == IsSent(r));

		/// <summary>
		/// Compares the promoter's user with the current User item, so User must hold an item when
		/// this runs.
		/// </summary>
		private bool IsSent(RallyAttackInfo rallyAttack)
		{
			var rallyUser = rallyAttack.Promoter.User;
			UserRelationship relationship = rallyUser.GetRelationship(User.Item);
			// Any relationship other than Self or Allied counts as not sent.
			return relationship == UserRelationship.Self || relationship == UserRelationship.Allied;
		}
	

		/// <summary>
		/// Single-item view over Valiants that picks the valiant with IsHero set and presents it as
		/// ValiantHero. It is built on first read and then shared by every caller.
		/// </summary>
		public INotifyItemChangedItem<ValiantHero> Hero
		{
			get
			{
				if (_hero == null)
				{
					// The cast assumes a valiant with IsHero set is a ValiantHero at runtime; any
					// other type throws InvalidCastException when the selector reaches it.
					_hero = InventoryItemHolder.GetItemHolder(Valiants, v => v.IsHero, v => (ValiantHero)v);
				}
				return _hero;
			}
		}

		/// <summary>
		/// Applies one difference to the holder named by diff.PropertyName. The names equal the
		/// property names and match case-sensitively, as a C# string switch does. The holder's
		/// Change returns the disposables for that step, and an empty array means nothing to
		/// report.
		/// </summary>
		private ActionDisposable[] Change(SyncDifferenceItem diff)
		{
			// Keep these cases in step with the name list in Reset(SyncDataItem), or a name
			// accepted by one path is rejected by the other.
			switch (diff.PropertyName)
			{
				case "ServerTime":
					return _ServerTime.Change(diff.Difference);
				case "IsCpAvailable":
					return _IsCpAvailable.Change(diff.Difference);
				case "User":
					return _User.Change(diff.Difference);
				case "World":
					return _World.Change(diff.Difference);
				case "HomeWorldAgeInfo":
					return _HomeWorldAgeInfo.Change(diff.Difference);
				case "CityPosition":
					return _CityPosition.Change(diff.Difference);
				case "Jobs":
					return _Jobs.Change(diff.Difference);
				case "Resources":
					return _Resources.Change(diff.Difference);
				case "BuildingOutlines":
					return _BuildingOutlines.Change(diff.Difference);
				case "Researches":
					return _Researches.Change(diff.Difference);
				case "ExpeditionCollectionStatuses":
					return _ExpeditionCollectionStatuses.Change(diff.Difference);
				case "Soldiers":
					return _Soldiers.Change(diff.Difference);
				case "WoundedSoldiers":
					return _WoundedSoldiers.Change(diff.Difference);
				case "LightModeWoundedSoldiers":
					return _LightModeWoundedSoldiers.Change(diff.Difference);
				case "Valiants":
					return _Valiants.Change(diff.Difference);
				case "ValiantTemplateUnlockInformations":
					return _ValiantTemplateUnlockInformations.Change(diff.Difference);
				case "UnlockedValiantCoreAbilityMasterIds":
					return _UnlockedValiantCoreAbilityMasterIds.Change(diff.Difference);
				case "EquipmentSuites":
					return _EquipmentSuites.Change(diff.Difference);
				case "Consumables":
					return _Consumables.Change(diff.Difference);
				case "UsedVipConsumables":
					return _UsedVipConsumables.Change(diff.Difference);
				case "Materials":
					return _Materials.Change(diff.Difference);
				case "Equipments":
					return _Equipments.Change(diff.Difference);
				case "EquipmentCapacity":
					return _EquipmentCapacity.Change(diff.Difference);
				case "Enhancers":
					return _Enhancers.Change(diff.Difference);
				case "TreasureBoxes":
					return _TreasureBoxes.Change(diff.Difference);
				case "Points":
					return _Points.Change(diff.Difference);
				case "VipPoint":
					return _VipPoint.Change(diff.Difference);
				case "MainQuest":
					return _MainQuest.Change(diff.Difference);
				case "FirstSituationInfo":
					return _FirstSituationInfo.Change(diff.Difference);
				case "RankingEventOutlines":
					return _RankingEventOutlines.Change(diff.Difference);
				case "RecommendedSkuItems":
					return _RecommendedSkuItems.Change(diff.Difference);
				case "Reinforcements":
					return _Reinforcements.Change(diff.Difference);
				case "RallyAttacks":
					return _RallyAttacks.Change(diff.Difference);
				case "Notifications":
					return _Notifications.Change(diff.Difference);
				case "Badges":
					return _Badges.Change(diff.Difference);
				case "ChatGroups":
					return _ChatGroups.Change(diff.Difference);
				case "ChatContents":
					return _ChatContents.Change(diff.Difference);
				case "ChatSynchronizationMode":
					return _ChatSynchronizationMode.Change(diff.Difference);
				case "AnnouncementInfo":
					return _AnnouncementInfo.Change(diff.Difference);
				case "BlacklistUsers":
					return _BlacklistUsers.Change(diff.Difference);
				case "WarEvents":
					return _WarEvents.Change(diff.Difference);
				case "WorldAbility":
					return _WorldAbility.Change(diff.Difference);
				case "CityWalkerReadInfos":
					return _CityWalkerReadInfos.Change(diff.Difference);
				case "IsPortableAccountRegistered":
					return _IsPortableAccountRegistered.Change(diff.Difference);
				case "PaymentInfo":
					return _PaymentInfo.Change(diff.Difference);
				case "CityBonusSneakers":
					return _CityBonusSneakers.Change(diff.Difference);
				case "Bookmarks":
					return _Bookmarks.Change(diff.Difference);
				case "BookmarkCapacity":
					return _BookmarkCapacity.Change(diff.Difference);
				case "ReadValiantLevel":
					return _ReadValiantLevel.Change(diff.Difference);
				case "AcquiredLoginBonuses":
					return _AcquiredLoginBonuses.Change(diff.Difference);
				case "UpdateScheduleInfo":
					return _UpdateScheduleInfo.Change(diff.Difference);
				case "IsTransmigrator":
					return _IsTransmigrator.Change(diff.Difference);
				case "FirstValiantTemplateId":
					return _FirstValiantTemplateId.Change(diff.Difference);
				case "DailyBarrierInfo":
					return _DailyBarrierInfo.Change(diff.Difference);
				case "AllianceMissionResults":
					return _AllianceMissionResults.Change(diff.Difference);
				case "ColosseumInfo":
					return _ColosseumInfo.Change(diff.Difference);
				default:
					// An unknown name throws ArgumentException naming it, such as "Foo property is
					// not found.".
					throw new ArgumentException(string.Format("{0} property is not found.", diff.PropertyName));
			}
		}
		
		/// <summary>
		/// Hands a response its repositories, then applies the whole sync result, the sync data and
		/// the differences it carries and sends their notifications.
		/// </summary>
		public void SetMessage(object msg, MasterRepository masters)
		{
			// The master repository sees the message, together with this repository, before any
			// synced state changes.
			masters.SetMessage(msg, this);
			// Gathers notifications from data items and differences so all of them are disposed
			// together after both steps have run.
			var notifications = new List<SyncNotification>();
			// A message may implement several of these interfaces; then the full result goes
			// first, data items second and differences last. A null SyncResult is skipped, and
			// Reset(SyncResult) disposes its own disposables before the later steps start.
			if (msg is ISyncResultResponse<SyncResult> result && result.SyncResult != null) Reset(result.SyncResult);
			// AddRange enumerates the lazy iterator at once, so the data items are written here
			// and not later.
			if (msg is ISyncDataResponse data) notifications.AddRange(Reset(data.Items));
			// Differences run after the data items, so they build on values the data items just
			// wrote.
			if (msg is ISyncDifferenceResponse diff) notifications.AddRange(Change(diff.Items));
			// If an item names an unknown property, the exception leaves this method before this
			// loop. Items before it stay applied, and the notifications gathered so far are not
			// disposed.
			foreach (var n in notifications) n.Dispose();
		}

		/// <summary>
		/// Lazy iterator: nothing is applied until the sequence is enumerated, and each diff is
		/// applied just before its notification is yielded. Enumerating the result twice applies
		/// every difference twice.
		/// </summary>
		internal IEnumerable<SyncNotification> Change(IEnumerable<SyncDifferenceItem> diffs)
		{
			foreach (var diff in diffs)
			{
				// A throw here for an unknown name ends enumeration; earlier differences stay
				// applied.
				var result = Change(diff);
				// Differences whose Change returns an empty array produce no notification.
				if (result.Length > 0)
					yield return new SyncNotification(diff.PropertyName, result);
			}
		}


		/// <summary>
		/// Same name dispatch as Change(SyncDifferenceItem), but each holder's Change gets the
		/// whole value from reset.Item rather than a difference.
		/// </summary>
		internal ActionDisposable[] Reset(SyncDataItem reset)
		{
			// Names and order match Change(SyncDifferenceItem); a new property needs a case in
			// both switches.
			switch (reset.PropertyName)
			{
				case "ServerTime":
					return _ServerTime.Change(reset.Item);
				case "IsCpAvailable":
					return _IsCpAvailable.Change(reset.Item);
				case "User":
					return _User.Change(reset.Item);
				case "World":
					return _World.Change(reset.Item);
				case "HomeWorldAgeInfo":
					return _HomeWorldAgeInfo.Change(reset.Item);
				case "CityPosition":
					return _CityPosition.Change(reset.Item);
				case "Jobs":
					return _Jobs.Change(reset.Item);
				case "Resources":
					return _Resources.Change(reset.Item);
				case "BuildingOutlines":
					return _BuildingOutlines.Change(reset.Item);
				case "Researches":
					return _Researches.Change(reset.Item);
				case "ExpeditionCollectionStatuses":
					return _ExpeditionCollectionStatuses.Change(reset.Item);
				case "Soldiers":
					return _Soldiers.Change(reset.Item);
				case "WoundedSoldiers":
					return _WoundedSoldiers.Change(reset.Item);
				case "LightModeWoundedSoldiers":
					return _LightModeWoundedSoldiers.Change(reset.Item);
				case "Valiants":
					return _Valiants.Change(reset.Item);
				case "ValiantTemplateUnlockInformations":
					return _ValiantTemplateUnlockInformations.Change(reset.Item);
				case "UnlockedValiantCoreAbilityMasterIds":
					return _UnlockedValiantCoreAbilityMasterIds.Change(reset.Item);
				case "EquipmentSuites":
					return _EquipmentSuites.Change(reset.Item);
				case "Consumables":
					return _Consumables.Change(reset.Item);
				case "UsedVipConsumables":
					return _UsedVipConsumables.Change(reset.Item);
				case "Materials":
					return _Materials.Change(reset.Item);
				case "Equipments":
					return _Equipments.Change(reset.Item);
				case "EquipmentCapacity":
					return _EquipmentCapacity.Change(reset.Item);
				case "Enhancers":
					return _Enhancers.Change(reset.Item);
				case "TreasureBoxes":
					return _TreasureBoxes.Change(reset.Item);
				case "Points":
					return _Points.Change(reset.Item);
				case "VipPoint":
					return _VipPoint.Change(reset.Item);
				case "MainQuest":
					return _MainQuest.Change(reset.Item);
				case "FirstSituationInfo":
					return _FirstSituationInfo.Change(reset.Item);
				case "RankingEventOutlines":
					return _RankingEventOutlines.Change(reset.Item);
				case "RecommendedSkuItems":
					return _RecommendedSkuItems.Change(reset.Item);
				case "Reinforcements":
					return _Reinforcements.Change(reset.Item);
				case "RallyAttacks":
					return _RallyAttacks.Change(reset.Item);
				case "Notifications":
					return _Notifications.Change(reset.Item);
				case "Badges":
					return _Badges.Change(reset.Item);
				case "ChatGroups":
					return _ChatGroups.Change(reset.Item);
				case "ChatContents":
					return _ChatContents.Change(reset.Item);
				case "ChatSynchronizationMode":
					return _ChatSynchronizationMode.Change(reset.Item);
				case "AnnouncementInfo":
					return _AnnouncementInfo.Change(reset.Item);
				case "BlacklistUsers":
					return _BlacklistUsers.Change(reset.Item);
				case "WarEvents":
					return _WarEvents.Change(reset.Item);
				case "WorldAbility":
					return _WorldAbility.Change(reset.Item);
				case "CityWalkerReadInfos":
					return _CityWalkerReadInfos.Change(reset.Item);
				case "IsPortableAccountRegistered":
					return _IsPortableAccountRegistered.Change(reset.Item);
				case "PaymentInfo":
					return _PaymentInfo.Change(reset.Item);
				case "CityBonusSneakers":
					return _CityBonusSneakers.Change(reset.Item);
				case "Bookmarks":
					return _Bookmarks.Change(reset.Item);
				case "BookmarkCapacity":
					return _BookmarkCapacity.Change(reset.Item);
				case "ReadValiantLevel":
					return _ReadValiantLevel.Change(reset.Item);
				case "AcquiredLoginBonuses":
					return _AcquiredLoginBonuses.Change(reset.Item);
				case "UpdateScheduleInfo":
					return _UpdateScheduleInfo.Change(reset.Item);
				case "IsTransmigrator":
					return _IsTransmigrator.Change(reset.Item);
				case "FirstValiantTemplateId":
					return _FirstValiantTemplateId.Change(reset.Item);
				case "DailyBarrierInfo":
					return _DailyBarrierInfo.Change(reset.Item);
				case "AllianceMissionResults":
					return _AllianceMissionResults.Change(reset.Item);
				case "ColosseumInfo":
					return _ColosseumInfo.Change(reset.Item);
				default:
					// Same ArgumentException message format as Change(SyncDifferenceItem) for an
					// unknown name.
					throw new ArgumentException(string.Format("{0} property is not found.", reset.PropertyName));
			}
		}

		/// <summary>
		/// Lazy like Change(IEnumerable&lt;SyncDifferenceItem&gt;): nothing is written until
		/// enumeration, and one notification is yielded per data item whose write returned at least
		/// one disposable.
		/// </summary>
		internal IEnumerable<SyncNotification> Reset(IEnumerable<SyncDataItem> resets)
		{
			foreach (var reset in resets)
			{
				// An unknown property name throws here and stops the sequence at that item.
				var result = Reset(reset);
				if (result.Length > 0)
					yield return new SyncNotification(reset.PropertyName, result);
			}
		}

		/// <summary>
		/// Overwrites two fields of a built SyncResult with local values instead of the stored
		/// holder items.
		/// </summary>
		private void ToSyncResult(SyncResult syncResult)
		{
			// Takes the server time as Time currently reports it, not the last ServerTime item
			// received.
			syncResult.ServerTime = Time.CurrentServerTime;
			// Set to true whatever _isCpAvailable holds.
			syncResult.IsCpAvailable = true;
		}

		/// <summary>
		/// Builds a SyncResult from the current contents in the same property order that
		/// Reset(SyncResult) reads. Item holders give their Item, inventories a new array of their
		/// items, and the two volatile inventories an empty array. The private overload then
		/// replaces ServerTime and IsCpAvailable.
		/// </summary>
		public SyncResult ToSyncResult()
		{
			// Argument order must match the SyncResult constructor parameters; swapping two of the
			// same type would compile and misplace data silently.
			var sync = new SyncResult(
				As(ServerTime),
				As(IsCpAvailable),
				As(User),
				As(World),
				As(HomeWorldAgeInfo),
				As(CityPosition),
				As(Jobs),
				As(Resources),
				As(BuildingOutlines),
				As(Researches),
				As(ExpeditionCollectionStatuses),
				As(Soldiers),
				As(WoundedSoldiers),
				As(LightModeWoundedSoldiers),
				As(Valiants),
				As(ValiantTemplateUnlockInformations),
				As(UnlockedValiantCoreAbilityMasterIds),
				As(EquipmentSuites),
				As(Consumables),
				As(UsedVipConsumables),
				As(Materials),
				As(Equipments),
				As(EquipmentCapacity),
				As(Enhancers),
				As(TreasureBoxes),
				As(Points),
				As(VipPoint),
				As(MainQuest),
				As(FirstSituationInfo),
				As(RankingEventOutlines),
				As(RecommendedSkuItems),
				As(Reinforcements),
				As(RallyAttacks),
				As(Notifications),
				As(Badges),
				As(ChatGroups),
				As(ChatContents),
				As(ChatSynchronizationMode),
				As(AnnouncementInfo),
				As(BlacklistUsers),
				As(WarEvents),
				As(WorldAbility),
				As(CityWalkerReadInfos),
				As(IsPortableAccountRegistered),
				As(PaymentInfo),
				As(CityBonusSneakers),
				As(Bookmarks),
				As(BookmarkCapacity),
				As(ReadValiantLevel),
				As(AcquiredLoginBonuses),
				As(UpdateScheduleInfo),
				As(IsTransmigrator),
				As(FirstValiantTemplateId),
				As(DailyBarrierInfo),
				As(AllianceMissionResults),
				As(ColosseumInfo));

			// Must run after the constructor call, since it overwrites two values passed into it.
			ToSyncResult(sync);
			
			return sync;
		}

		/// <summary>
		/// The As overloads are chosen by the argument's static type; an item holder gives its
		/// current Item.
		/// </summary>
		private static T As<T>(INotifyItemChangedItem<T> diff) => diff.Item;
		/// <summary>
		/// Volatile sources give a new empty array whatever they hold.
		/// </summary>
		private static T[] As<T>(INotifyItemChanged<T> diffs) where T : IIdentifiable => new T[0];
		/// <summary>
		/// Inventories give their items as a new array, or null when the inventory or its Items is
		/// null.
		/// </summary>
		private static T[] As<T>(INotifyItemChangedInventory<T> diffs) where T : IIdentifiable =>
			diffs?.Items?.ToArray();
		
		/// <summary>
		/// Equal when both are non-null, share TemplateMasterId and list the same skin template ids
		/// in the same order, with a null list treated as empty.
		/// </summary>
		private class ValiantTemplateUnlockInfoComparer : IEqualityComparer<ValiantTemplateUnlockInfo>
		{
			public bool Equals(ValiantTemplateUnlockInfo x, ValiantTemplateUnlockInfo y)
			{
				// Any null argument is unequal, even when both are null, so a null stored value
				// never matches an incoming one.
				if (x == null || y == null)
					return false;
				// The template id is checked first, so skin lists are only compared for the same
				// template.
				if (x.TemplateMasterId != y.TemplateMasterId)
					return false;
				// Both lists null: equal without further checks.
				if (x.SkinTemplateIds == null && y.SkinTemplateIds == null)
					return true;
				// Null against an empty list compares equal here. Order matters: [3, 5] against
				// [3, 5] is equal, while [3, 5] against [5, 3] is not.
				if (x.SkinTemplateIds.EmptyIfNull().SequenceEqual(y.SkinTemplateIds.EmptyIfNull()))
					return true;
				return false;
			}

			public int GetHashCode(ValiantTemplateUnlockInfo obj) => obj.GetHashCode();
		}

		/// <summary>
		/// Two jobs are equal when every field checked below matches. Both arguments must be
		/// non-null, since the first check reads OriginalId on each directly.
		/// </summary>
		private class JobEqualityComparer : IEqualityComparer<Job>
		{
			public bool Equals(Job x, Job y)
			{
				if (x.OriginalId != y.OriginalId)
					return false;
				// A changed finish date, such as after a speed-up, makes the jobs unequal.
				if (x.FinishDate != y.FinishDate)
					return false;
				if (x.CanHelpRequest != y.CanHelpRequest)
					return false;
				// Only the number of help entries is compared, not their contents. Null against
				// null is equal, while null against a count of 0 differs, because a lifted
				// comparison of null and 0 is unequal.
				if (x.HelpInfo?.Count != y.HelpInfo?.Count)
					return false;
				// Discriminator is checked before the Captured branch, so both jobs have the same
				// discriminator when the casts below run.
				if (x.Discriminator != y.Discriminator)
					return false;
				// Captured jobs also compare the captor's position index; both carry the Captured
				// discriminator here, so both are cast to JobCaptured.
				if (x.Discriminator == JobType.Captured)
				{
					var jobX = (JobCaptured)x;
					var jobY = (JobCaptured)y;
					// A captor position missing on one side gives null against a value and counts
					// as different; missing on both sides counts as equal.
					if (
						(jobX.CaptorCityPosition?.Position.Index) !=
						(jobY.CaptorCityPosition?.Position.Index))
						return false;
				}
				// Reached only when every checked field matches; fields not checked above never
				// make two jobs unequal.
				return true;
			}

			public int GetHashCode(Job obj) => obj.GetHashCode();
		}
		
		/// <summary>
		/// Equal when MasterId and EndDate match; null-conditional access makes two null abilities
		/// equal.
		/// </summary>
		private class WorldAbilityEqualityComparer : IEqualityComparer<WorldAbility>
		{
			public bool Equals(WorldAbility x, WorldAbility y)
			{
				// A null on one side turns its MasterId into null, so a null ability against a
				// non-null one differs whenever the other has a MasterId.
				if (x?.MasterId != y?.MasterId)
					return false;
				// EndDate is compared the same way, so an ability extended to a later end date
				// counts as different.
				if (x?.EndDate != y?.EndDate)
					return false;
				return true;
			}

			public int GetHashCode(WorldAbility obj) => obj.GetHashCode();
		}

		/// <summary>
		/// Compares positions by X and Y only; two nulls compare equal through null-conditional
		/// access.
		/// </summary>
		private class CityPositionEqualityComparer : IEqualityComparer<Position>
		{
			/// <summary>
			/// One null against one non-null position compares null with the other's coordinates,
			/// which gives unequal when those coordinates have values.
			/// </summary>
			public bool Equals(Position a, Position b) => (a?.X == b?.X && a?.Y == b?.Y);

			public int GetHashCode(Position obj) => obj.GetHashCode();
		}
	}
}
