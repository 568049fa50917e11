/*
 * Holds the client's copy of one player's synced game state. Each piece of server data lives in a
 * single-value ItemHolder, a keyed DictionaryInventory or a VolatileInventory. It is exposed
 * publicly through a read-only notify interface and internally through an IChangeable accessor
 * that the sync methods write to. A full SyncResult goes through Reset, which replaces every
 * holder, resyncs the clock and invalidates city abilities, then disposes the collected
 * ActionDisposables. Partial updates arrive as named SyncDifferenceItem or SyncDataItem entries,
 * routed by property-name string, and ToSyncResult rebuilds a SyncResult snapshot from the current
 * contents.
 */
using WelneLio.Inventories;
using GeneratedCommon.Repository;
using WelneLio;

namespace Belsavio.DataModels
{
    /// <summary>
    /// Sole owner of the synced holders. Helper repositories are created lazily with this instance
    /// and read the holders, and the constructor attaches sort comparers and update checkers before
    /// any sync data can reach the holders.
    /// </summary>
    public class SyncRepository
    {
        /// <summary>
        /// Master data supplied at construction. WorldTerrain resolves the world's terrain through
        /// it, and helper repositories created with this instance reach it through the internal
        /// Masters property.
        /// </summary>
        private readonly MasterRepository _masters;

        /// <summary>
        /// Visible only inside the assembly, so code outside it cannot reach the master data
        /// through this repository.
        /// </summary>
        internal MasterRepository Masters { get { return _masters; } }

        /// <summary>
        /// Clock model seeded with the local time at construction. InvalidateTime later resyncs it
        /// against the value in _serverTime, and the private ToSyncResult reads its
        /// CurrentServerTime.
        /// </summary>
        private SyncTime _time = new SyncTime(System.DateTimeOffset.Now);

        /// <summary>
        /// Returns the same SyncTime object that InvalidateTime resyncs, so a held reference sees
        /// each resync.
        /// </summary>
        public SyncTime Time { get { return _time; } }

        /// <summary>
        /// Integer keys under which InitializeSortOrder registers the two building-outline
        /// orderings. The int cast gives PlaceId key 0 and MasterId key 1, so key 1 on the outline
        /// inventory selects the comparer built on MasterId.
        /// </summary>
        public enum BuildingSortType
        {
            PlaceId,
            MasterId
        }

        /// <summary>
        /// Created on first use by the CityAbility property. OnAfterReset calls Invalidate on it
        /// after every full reset, which also creates it if nothing had touched it before.
        /// </summary>
        private CityAbility _cityAbility;

        public CityAbility CityAbility
        {
            // The null-coalescing assignment builds the instance once, passing this repository,
            // and returns the cached one on every later read. Each helper repository property
            // below follows the same lazy pattern.
            get { return _cityAbility ?? (_cityAbility = new CityAbility(this)); }
        }

        private UserRepository _userRepository;

        public UserRepository UserRepository
        {
            get { return _userRepository ?? (_userRepository = new UserRepository(this)); }
        }

        private ICurrentRepository _current;

        /// <summary>
        /// Backs the ChargeCoin property, which reads and writes the ChargeCoin parameter through
        /// this helper rather than through a field of its own.
        /// </summary>
        public ICurrentRepository Current { get { return _current ?? (_current = new CurrentRepository(this)); } }

        private BuildingRepository _buildingRepository;

        public BuildingRepository BuildingRepository { get { return _buildingRepository ?? (_buildingRepository = new BuildingRepository(this)); } }

        private OffenseSoldierRepository _soldierRepository;

        /// <summary>
        /// Supplies the offense half of the soldier power that the Power property adds up.
        /// </summary>
        public OffenseSoldierRepository OffenseSoldierRepository { get { return _soldierRepository ?? (_soldierRepository = new OffenseSoldierRepository(this)); } }

        private DefenseSoldierRepository _defenseSoldierRepository;

        /// <summary>
        /// Supplies the defense half of the soldier power that the Power property adds up.
        /// </summary>
        public DefenseSoldierRepository DefenseSoldierRepository { get { return _defenseSoldierRepository ?? (_defenseSoldierRepository = new DefenseSoldierRepository(this)); } }

        private EquipmentRepository _equipmentRepository;

        public EquipmentRepository EquipmentRepository { get { return _equipmentRepository ?? (_equipmentRepository = new EquipmentRepository(this)); } }

        private ValiantRepository _valiantRepository;

        public ValiantRepository ValiantRepository { get { return _valiantRepository ?? (_valiantRepository = new ValiantRepository(this)); } }

        /// <summary>
        /// Typed as the interface, but the getter always fills it with a ConsumableRepository built
        /// from this instance.
        /// </summary>
        private IConsumableRepository _consumableRepository;

        public IConsumableRepository ConsumableRepository { get { return _consumableRepository ?? (_consumableRepository = new ConsumableRepository(this)); } }

        private RequiredRepository _requiredRepository;

        public RequiredRepository RequiredRepository { get { return _requiredRepository ?? (_requiredRepository = new RequiredRepository(this)); } }

        private JobRepository _jobRepository;

        public JobRepository JobRepository { get { return _jobRepository ?? (_jobRepository = new JobRepository(this)); } }

        private EventRepository _eventRepository;

        public EventRepository EventRepository { get { return _eventRepository ?? (_eventRepository = new EventRepository(this)); } }

        private StackableItemRepository _stackableItemRepository;

        public StackableItemRepository StackableItemRepository { get { return _stackableItemRepository ?? (_stackableItemRepository = new StackableItemRepository(this)); } }

        private VipRepository _vipRepository;

        public VipRepository VipRepository { get { return _vipRepository ?? (_vipRepository = new VipRepository(this)); } }

        /// <summary>
        /// Cached hero view. It is built once from Valiants on first access and reused after that.
        /// </summary>
        private INotifyItemChangedItem<ValiantHero> _hero;

        public INotifyItemChangedItem<ValiantHero> Hero
        {
            // GetItemHolder receives the Valiants inventory, a filter keeping valiants whose
            // IsHero is true, and a cast to ValiantHero applied to the valiants that pass the
            // filter.
            get { return _hero ?? (_hero = InventoryItemHolder.GetItemHolder<Valiant, ValiantHero>(Valiants, v => v.IsHero, v => (ValiantHero)v)); }
        }

        /// <summary>
        /// Last server timestamp received. Reset(SyncResult) replaces it before OnAfterReset runs,
        /// so InvalidateTime there pairs the new value with the local clock.
        /// </summary>
        private readonly ItemHolder<System.DateTimeOffset> _serverTime = new ItemHolder<System.DateTimeOffset>(true);

        public INotifyItemChangedItem<System.DateTimeOffset> ServerTime { get { return _serverTime; } }

        /// <summary>
        /// Each holder is exposed twice, publicly as a read-only notify interface and internally as
        /// IChangeable. Only code in this assembly can push changes into it through this accessor.
        /// </summary>
        internal WelneLio.Inventories.IChangeable<System.DateTimeOffset> _ServerTime { get { return _serverTime; } }

        private readonly ItemHolder<User> _user = new ItemHolder<User>(true);

        /// <summary>
        /// IsSent compares each rally promoter's user against the item held here.
        /// </summary>
        public INotifyItemChangedItem<User> User { get { return _user; } }

        internal WelneLio.Inventories.IChangeable<User> _User { get { return _user; } }

        /// <summary>
        /// WorldTerrain reads this holder's TerrainId, so it has to be filled by a sync before
        /// WorldTerrain is read.
        /// </summary>
        private readonly ItemHolder<World> _world = new ItemHolder<World>(true);

        public INotifyItemChangedItem<World> World { get { return _world; } }

        internal WelneLio.Inventories.IChangeable<World> _World { get { return _world; } }
        /// <summary>
        /// Looks up the terrain master on every read instead of caching it, so it follows a
        /// replaced World. It needs World.Item to be set.
        /// </summary>
        public TerrainMaster WorldTerrain { get { return Masters.GetTerrain(World.Item.TerrainId); } }

        private readonly ItemHolder<Position> _cityPosition = new ItemHolder<Position>(true);

        public INotifyItemChangedItem<Position> CityPosition { get { return _cityPosition; } }

        internal WelneLio.Inventories.IChangeable<Position> _CityPosition { get { return _cityPosition; } }

        /// <summary>
        /// The constructor gives this inventory JobEqualityComparer as its update checker.
        /// </summary>
        private readonly DictionaryInventory<Job> _jobs = new DictionaryInventory<Job>(true);

        public INotifyItemChangedInventory<Job> Jobs { get { return _jobs; } }

        internal WelneLio.Inventories.IChangeable<Job> _Jobs { get { return _jobs; } }

        private readonly ItemHolder<RecoverableValueSet> _resources = new ItemHolder<RecoverableValueSet>(true);

        public INotifyItemChangedItem<RecoverableValueSet> Resources { get { return _resources; } }

        internal WelneLio.Inventories.IChangeable<RecoverableValueSet> _Resources { get { return _resources; } }

        /// <summary>
        /// Two orderings are registered on this inventory, one for each BuildingSortType key.
        /// </summary>
        private readonly DictionaryInventory<BuildingOutline> _buildingOutlines = new DictionaryInventory<BuildingOutline>(true);

        public INotifyItemChangedInventory<BuildingOutline> BuildingOutlines { get { return _buildingOutlines; } }

        internal WelneLio.Inventories.IChangeable<BuildingOutline> _BuildingOutlines { get { return _buildingOutlines; } }

        private readonly DictionaryInventory<AbilityLearning> _researches = new DictionaryInventory<AbilityLearning>(true);

        public INotifyItemChangedInventory<AbilityLearning> Researches { get { return _researches; } }

        internal WelneLio.Inventories.IChangeable<AbilityLearning> _Researches { get { return _researches; } }

        /// <summary>
        /// Gets a key-0 comparer on MasterId in InitializeSortOrder.
        /// </summary>
        private readonly DictionaryInventory<Soldier> _soldiers = new DictionaryInventory<Soldier>(true);

        public INotifyItemChangedInventory<Soldier> Soldiers { get { return _soldiers; } }

        internal WelneLio.Inventories.IChangeable<Soldier> _Soldiers { get { return _soldiers; } }

        /// <summary>
        /// Gets the same key-0 MasterId comparer as _soldiers.
        /// </summary>
        private readonly DictionaryInventory<Soldier> _woundedSoldiers = new DictionaryInventory<Soldier>(true);

        public INotifyItemChangedInventory<Soldier> WoundedSoldiers { get { return _woundedSoldiers; } }

        internal WelneLio.Inventories.IChangeable<Soldier> _WoundedSoldiers { get { return _woundedSoldiers; } }

        /// <summary>
        /// Unlike the other two soldier inventories, InitializeSortOrder registers no comparer for
        /// it.
        /// </summary>
        private readonly DictionaryInventory<Soldier> _lightModeWoundedSoldiers = new DictionaryInventory<Soldier>(true);

        public INotifyItemChangedInventory<Soldier> LightModeWoundedSoldiers { get { return _lightModeWoundedSoldiers; } }

        internal WelneLio.Inventories.IChangeable<Soldier> _LightModeWoundedSoldiers { get { return _lightModeWoundedSoldiers; } }

        /// <summary>
        /// Has a key-0 comparer on Id, and is the inventory that the Hero holder filters.
        /// </summary>
        private readonly DictionaryInventory<Valiant> _valiants = new DictionaryInventory<Valiant>(true);

        public INotifyItemChangedInventory<Valiant> Valiants { get { return _valiants; } }

        internal WelneLio.Inventories.IChangeable<Valiant> _Valiants { get { return _valiants; } }

        private readonly DictionaryInventory<EquipmentSuite> _equipmentSuites = new DictionaryInventory<EquipmentSuite>(true);

        public INotifyItemChangedInventory<EquipmentSuite> EquipmentSuites { get { return _equipmentSuites; } }

        internal WelneLio.Inventories.IChangeable<EquipmentSuite> _EquipmentSuites { get { return _equipmentSuites; } }

        private readonly DictionaryInventory<Consumable> _consumables = new DictionaryInventory<Consumable>(true);

        public INotifyItemChangedInventory<Consumable> Consumables { get { return _consumables; } }

        internal WelneLio.Inventories.IChangeable<Consumable> _Consumables { get { return _consumables; } }

        private readonly DictionaryInventory<Consumable> _usedVipConsumables = new DictionaryInventory<Consumable>(true);

        public INotifyItemChangedInventory<Consumable> UsedVipConsumables { get { return _usedVipConsumables; } }

        internal WelneLio.Inventories.IChangeable<Consumable> _UsedVipConsumables { get { return _usedVipConsumables; } }

        private readonly DictionaryInventory<Material> _materials = new DictionaryInventory<Material>(true);

        public INotifyItemChangedInventory<Material> Materials { get { return _materials; } }

        internal WelneLio.Inventories.IChangeable<Material> _Materials { get { return _materials; } }

        /// <summary>
        /// Takes the whole EquipmentComparerTable from ItemSortHelper instead of one key-0
        /// comparer; enhancers and materials do the same with their own tables.
        /// </summary>
        private readonly DictionaryInventory<Equipment> _equipments = new DictionaryInventory<Equipment>(true);

        public INotifyItemChangedInventory<Equipment> Equipments { get { return _equipments; } }

        internal WelneLio.Inventories.IChangeable<Equipment> _Equipments { get { return _equipments; } }

        private readonly ItemHolder<InventoryCapacity> _equipmentCapacity = new ItemHolder<InventoryCapacity>(true);

        public INotifyItemChangedItem<InventoryCapacity> EquipmentCapacity { get { return _equipmentCapacity; } }

        internal WelneLio.Inventories.IChangeable<InventoryCapacity> _EquipmentCapacity { get { return _equipmentCapacity; } }

        private readonly DictionaryInventory<Enhancer> _enhancers = new DictionaryInventory<Enhancer>(true);

        public INotifyItemChangedInventory<Enhancer> Enhancers { get { return _enhancers; } }

        internal WelneLio.Inventories.IChangeable<Enhancer> _Enhancers { get { return _enhancers; } }

        private readonly DictionaryInventory<TreasureBox> _treasureBoxes = new DictionaryInventory<TreasureBox>(true);

        public INotifyItemChangedInventory<TreasureBox> TreasureBoxes { get { return _treasureBoxes; } }

        internal WelneLio.Inventories.IChangeable<TreasureBox> _TreasureBoxes { get { return _treasureBoxes; } }

        private readonly DictionaryInventory<ParameterIndexedValue> _points = new DictionaryInventory<ParameterIndexedValue>(true);

        public INotifyItemChangedInventory<ParameterIndexedValue> Points { get { return _points; } }

        internal WelneLio.Inventories.IChangeable<ParameterIndexedValue> _Points { get { return _points; } }

        private readonly ItemHolder<long> _vipPoint = new ItemHolder<long>(true);

        public INotifyItemChangedItem<long> VipPoint { get { return _vipPoint; } }

        internal WelneLio.Inventories.IChangeable<long> _VipPoint { get { return _vipPoint; } }

        private readonly ItemHolder<MainQuest> _mainQuest = new ItemHolder<MainQuest>(true);

        public INotifyItemChangedItem<MainQuest> MainQuest { get { return _mainQuest; } }

        internal WelneLio.Inventories.IChangeable<MainQuest> _MainQuest { get { return _mainQuest; } }

        private readonly ItemHolder<FirstSituationInfo> _firstSituationInfo = new ItemHolder<FirstSituationInfo>(true);

        public INotifyItemChangedItem<FirstSituationInfo> FirstSituationInfo { get { return _firstSituationInfo; } }

        internal WelneLio.Inventories.IChangeable<FirstSituationInfo> _FirstSituationInfo { get { return _firstSituationInfo; } }

        private readonly DictionaryInventory<RankingEventOutline> _rankingEventOutlines = new DictionaryInventory<RankingEventOutline>(true);

        public INotifyItemChangedInventory<RankingEventOutline> RankingEventOutlines { get { return _rankingEventOutlines; } }

        internal WelneLio.Inventories.IChangeable<RankingEventOutline> _RankingEventOutlines { get { return _rankingEventOutlines; } }

        private readonly DictionaryInventory<RecommendedSkuItem> _recommendedSkuItems = new DictionaryInventory<RecommendedSkuItem>(true);

        public INotifyItemChangedInventory<RecommendedSkuItem> RecommendedSkuItems { get { return _recommendedSkuItems; } }

        internal WelneLio.Inventories.IChangeable<RecommendedSkuItem> _RecommendedSkuItems { get { return _recommendedSkuItems; } }

        private readonly DictionaryInventory<Reinforcement> _reinforcements = new DictionaryInventory<Reinforcement>(true);

        public INotifyItemChangedInventory<Reinforcement> Reinforcements { get { return _reinforcements; } }

        internal WelneLio.Inventories.IChangeable<Reinforcement> _Reinforcements { get { return _reinforcements; } }

        /// <summary>
        /// GetRallyAttacks splits this inventory into sent and received views.
        /// </summary>
        private readonly DictionaryInventory<RallyAttackInfo> _rallyAttacks = new DictionaryInventory<RallyAttackInfo>(true);

        public INotifyItemChangedInventory<RallyAttackInfo> RallyAttacks { get { return _rallyAttacks; } }

        internal WelneLio.Inventories.IChangeable<RallyAttackInfo> _RallyAttacks { get { return _rallyAttacks; } }

        /// <summary>
        /// A VolatileInventory exposed only as INotifyItemChanged. Because of that, ToSyncResult
        /// binds it to the ToArray overload that returns an empty array.
        /// </summary>
        private readonly VolatileInventory<Notification> _notifications = new VolatileInventory<Notification>(true);

        public INotifyItemChanged<Notification> Notifications { get { return _notifications; } }

        internal WelneLio.Inventories.IChangeable<Notification> _Notifications { get { return _notifications; } }

        private readonly DictionaryInventory<Badge> _badges = new DictionaryInventory<Badge>(true);

        public INotifyItemChangedInventory<Badge> Badges { get { return _badges; } }

        internal WelneLio.Inventories.IChangeable<Badge> _Badges { get { return _badges; } }

        private readonly DictionaryInventory<ChatGroup> _chatGroups = new DictionaryInventory<ChatGroup>(true);

        public INotifyItemChangedInventory<ChatGroup> ChatGroups { get { return _chatGroups; } }

        internal WelneLio.Inventories.IChangeable<ChatGroup> _ChatGroups { get { return _chatGroups; } }

        /// <summary>
        /// Exposed as INotifyItemChanged like Notifications, so its contents are also left out of
        /// ToSyncResult snapshots.
        /// </summary>
        private readonly VolatileInventory<ChatContent> _chatContents = new VolatileInventory<ChatContent>(true);

        public INotifyItemChanged<ChatContent> ChatContents { get { return _chatContents; } }

        internal WelneLio.Inventories.IChangeable<ChatContent> _ChatContents { get { return _chatContents; } }

        private readonly ItemHolder<AnnouncementInfo> _announcementInfo = new ItemHolder<AnnouncementInfo>(true);

        public INotifyItemChangedItem<AnnouncementInfo> AnnouncementInfo { get { return _announcementInfo; } }

        internal WelneLio.Inventories.IChangeable<AnnouncementInfo> _AnnouncementInfo { get { return _announcementInfo; } }

        private readonly DictionaryInventory<UserOutline> _blacklistUsers = new DictionaryInventory<UserOutline>(true);

        public INotifyItemChangedInventory<UserOutline> BlacklistUsers { get { return _blacklistUsers; } }

        internal WelneLio.Inventories.IChangeable<UserOutline> _BlacklistUsers { get { return _blacklistUsers; } }

        private readonly DictionaryInventory<WarEvent> _warEvents = new DictionaryInventory<WarEvent>(true);

        public INotifyItemChangedInventory<WarEvent> WarEvents { get { return _warEvents; } }

        internal WelneLio.Inventories.IChangeable<WarEvent> _WarEvents { get { return _warEvents; } }

        /// <summary>
        /// Single-value holder that the constructor gives WorldAbilityEqualityComparer as its
        /// update checker.
        /// </summary>
        private readonly ItemHolder<WorldAbility> _worldAbility = new ItemHolder<WorldAbility>(true);

        public INotifyItemChangedItem<WorldAbility> WorldAbility { get { return _worldAbility; } }

        internal WelneLio.Inventories.IChangeable<WorldAbility> _WorldAbility { get { return _worldAbility; } }

        private readonly DictionaryInventory<CityWalkerReadInfo> _cityWalkerReadInfos = new DictionaryInventory<CityWalkerReadInfo>(true);

        public INotifyItemChangedInventory<CityWalkerReadInfo> CityWalkerReadInfos { get { return _cityWalkerReadInfos; } }

        internal WelneLio.Inventories.IChangeable<CityWalkerReadInfo> _CityWalkerReadInfos { get { return _cityWalkerReadInfos; } }

        private readonly ItemHolder<bool> _isPortableAccountRegistered = new ItemHolder<bool>(true);

        public INotifyItemChangedItem<bool> IsPortableAccountRegistered { get { return _isPortableAccountRegistered; } }

        internal WelneLio.Inventories.IChangeable<bool> _IsPortableAccountRegistered { get { return _isPortableAccountRegistered; } }

        private readonly ItemHolder<PaymentInfo> _paymentInfo = new ItemHolder<PaymentInfo>(true);

        public INotifyItemChangedItem<PaymentInfo> PaymentInfo { get { return _paymentInfo; } }

        internal WelneLio.Inventories.IChangeable<PaymentInfo> _PaymentInfo { get { return _paymentInfo; } }

        private readonly DictionaryInventory<CityBonusSneaker> _cityBonusSneakers = new DictionaryInventory<CityBonusSneaker>(true);

        public INotifyItemChangedInventory<CityBonusSneaker> CityBonusSneakers { get { return _cityBonusSneakers; } }

        internal WelneLio.Inventories.IChangeable<CityBonusSneaker> _CityBonusSneakers { get { return _cityBonusSneakers; } }

        private readonly DictionaryInventory<Bookmark> _bookmarks = new DictionaryInventory<Bookmark>(true);

        public INotifyItemChangedInventory<Bookmark> Bookmarks { get { return _bookmarks; } }

        internal WelneLio.Inventories.IChangeable<Bookmark> _Bookmarks { get { return _bookmarks; } }

        private readonly ItemHolder<InventoryCapacity> _bookmarkCapacity = new ItemHolder<InventoryCapacity>(true);

        public INotifyItemChangedItem<InventoryCapacity> BookmarkCapacity { get { return _bookmarkCapacity; } }

        internal WelneLio.Inventories.IChangeable<InventoryCapacity> _BookmarkCapacity { get { return _bookmarkCapacity; } }

        private readonly ItemHolder<int> _readValiantLevel = new ItemHolder<int>(true);

        public INotifyItemChangedItem<int> ReadValiantLevel { get { return _readValiantLevel; } }

        internal WelneLio.Inventories.IChangeable<int> _ReadValiantLevel { get { return _readValiantLevel; } }

        /// <summary>
        /// Returns the rally attacks whose IsSent result equals isSent. Passing true keeps rallies
        /// promoted by the player or an ally, and passing false keeps all the others.
        /// </summary>
        public INotifyItemChangedInventory<RallyAttackInfo> GetRallyAttacks(bool isSent)
        {
            // Comparing isSent with IsSent(r) covers both directions with one predicate. With
            // isSent false, an enemy-promoted rally gives false == false and is kept, while the
            // player's own rally gives false == true and is dropped.
            return RallyAttacks.Where(r => isSent == IsSent(r));
        }

        /// <summary>
        /// A rally counts as sent when the promoter's user is the local player or allied to them.
        /// Every other relationship counts as received.
        /// </summary>
        bool IsSent(RallyAttackInfo rallyAttack)
        {
            var user = rallyAttack.Promoter.User;
            // The relationship is taken from the promoter's user toward User.Item, so the User
            // holder must already contain the local player.
            var relationship = user.GetRelationship(User.Item);
            return relationship == UserRelationship.Self || relationship == UserRelationship.Allied;
        }

        private readonly DictionaryInventory<AcquiredLoginBonus> _acquiredLoginBonuses = new DictionaryInventory<AcquiredLoginBonus>(true);

        public INotifyItemChangedInventory<AcquiredLoginBonus> AcquiredLoginBonuses { get { return _acquiredLoginBonuses; } }

        internal WelneLio.Inventories.IChangeable<AcquiredLoginBonus> _AcquiredLoginBonuses { get { return _acquiredLoginBonuses; } }

        private readonly ItemHolder<UpdateScheduleInfo> _updateScheduleInfo = new ItemHolder<UpdateScheduleInfo>(true);

        public INotifyItemChangedItem<UpdateScheduleInfo> UpdateScheduleInfo { get { return _updateScheduleInfo; } }

        internal WelneLio.Inventories.IChangeable<UpdateScheduleInfo> _UpdateScheduleInfo { get { return _updateScheduleInfo; } }

        private readonly ItemHolder<int> _firstValiantTemplateId = new ItemHolder<int>(true);

        public INotifyItemChangedItem<int> FirstValiantTemplateId { get { return _firstValiantTemplateId; } }

        internal WelneLio.Inventories.IChangeable<int> _FirstValiantTemplateId { get { return _firstValiantTemplateId; } }

        private readonly ItemHolder<DailyBarrierInfo> _dailyBarrierInfo = new ItemHolder<DailyBarrierInfo>(true);

        public INotifyItemChangedItem<DailyBarrierInfo> DailyBarrierInfo { get { return _dailyBarrierInfo; } }

        internal WelneLio.Inventories.IChangeable<DailyBarrierInfo> _DailyBarrierInfo { get { return _dailyBarrierInfo; } }

        private readonly DictionaryInventory<AllianceMissionResult> _allianceMissionResults = new DictionaryInventory<AllianceMissionResult>(true);

        public INotifyItemChangedInventory<AllianceMissionResult> AllianceMissionResults { get { return _allianceMissionResults; } }

        internal WelneLio.Inventories.IChangeable<AllianceMissionResult> _AllianceMissionResults { get { return _allianceMissionResults; } }

        private readonly ItemHolder<ColosseumInfo> _colosseumInfo = new ItemHolder<ColosseumInfo>(true);

        public INotifyItemChangedItem<ColosseumInfo> ColosseumInfo { get { return _colosseumInfo; } }

        internal WelneLio.Inventories.IChangeable<ColosseumInfo> _ColosseumInfo { get { return _colosseumInfo; } }

        /// <summary>
        /// Field initializers have already built every holder before this body runs. The
        /// constructor stores the masters, then attaches sort comparers and then update checkers,
        /// so both are in place before any Reset or Change can be called on the new instance.
        /// </summary>
        public SyncRepository(MasterRepository masters)
        {
            _masters = masters;
            InitializeSortOrder();
            InitializeUpdateEqualityCpmparer();
        }

        /// <summary>
        /// Registers comparers under integer sort keys on the inventories that have an ordering.
        /// Several use key 0 with a comparison on one field, building outlines get two keys, and
        /// equipment, enhancers and materials take prebuilt comparer tables.
        /// </summary>
        private void InitializeSortOrder()
        {
            _soldiers.AddComparable(0, (x, y) => ItemSortHelper.AscendingOrder(x.MasterId, y.MasterId));
            _woundedSoldiers.AddComparable(0, (x, y) => ItemSortHelper.AscendingOrder(x.MasterId, y.MasterId));
            // The enum casts yield key 0 for PlaceId and key 1 for MasterId, matching
            // BuildingSortType.
            _buildingOutlines.AddComparable((int)BuildingSortType.PlaceId, (x, y) => ItemSortHelper.AscendingOrder(x.PlaceId, y.PlaceId));
            _buildingOutlines.AddComparable((int)BuildingSortType.MasterId, (x, y) => ItemSortHelper.AscendingOrder(x.MasterId, y.MasterId));
            _valiants.AddComparable(0, (x, y) => ItemSortHelper.AscendingOrder(x.Id, y.Id));
            // The table form registers whatever keyed comparers ItemSortHelper defines for
            // equipment in one call.
            _equipments.AddComparables(ItemSortHelper.EquipmentComparerTable);
            _enhancers.AddComparables(ItemSortHelper.EnhancerComparerTable);
            _materials.AddComparables(ItemSortHelper.MaterialComparerTable);
            _consumables.AddComparable(0, (x, y) => ItemSortHelper.AscendingOrder(x.MasterId, y.MasterId));
            _treasureBoxes.AddComparable(0, (x, y) => ItemSortHelper.AscendingOrder(x.MasterId, y.MasterId));
            // War events are compared by their Discriminator value rather than by an id field.
            _warEvents.AddComparable(0, (x, y) => ItemSortHelper.AscendingOrder(x.Discriminator, y.Discriminator));
            // Chat groups use a ready-made comparer from ItemSortHelper instead of a lambda over
            // one field.
            _chatGroups.AddComparable(0, ItemSortHelper.ChatGroupComparer);
        }

        /// <summary>
        /// Attaches custom equality comparers as update checkers to the jobs inventory and the
        /// world ability holder. These comparers look at only a few fields, so differences in any
        /// other field do not make two values unequal.
        /// </summary>
        private void InitializeUpdateEqualityCpmparer()
        {
            _jobs.SetUpdateChecker(_jobEqualityComparer);
            _worldAbility.SetUpdateChecker(_worldAbilityEqualityComparer);
        }

        /// <summary>
        /// Has no storage of its own. The getter reads the ChargeCoin parameter from Current, and
        /// the setter writes it back through Current.SetCurrentPoint.
        /// </summary>
        public long ChargeCoin 
        {
            get { return Current.GetCurrentPoint(ParameterCode.ChargeCoin); }
            set { Current.SetCurrentPoint(ParameterCode.ChargeCoin, value); }
        }

        /// <summary>
        /// Recomputed on every read as city ability power plus enabled offense and enabled defense
        /// soldier power. For example, 1200 from city abilities, 800 offense and 500 defense gives
        /// 2500.
        /// </summary>
        public long Power
        {
            get
            {
                var cityAbilityPower = CityAbility.GetActiveValue(ParameterCode.Power);
                var offenseSoldierPower = OffenseSoldierRepository.GetEnabledSoldierPower();
                var defenseSoldierPower = DefenseSoldierRepository.GetEnabledSoldierPower();
                return cityAbilityPower + offenseSoldierPower + defenseSoldierPower;
            }
        }

        /// <summary>
        /// Single shared instance handed to _jobs by InitializeUpdateEqualityCpmparer.
        /// </summary>
        private static readonly System.Collections.Generic.IEqualityComparer<Job> _jobEqualityComparer = new JobEqualityComparer();

        /// <summary>
        /// Treats two jobs as equal when OriginalId, FinishDate, CanHelpRequest, the HelpInfo count
        /// and Discriminator all match. For captured jobs the captor position index must also
        /// match, and every other field is ignored.
        /// </summary>
        class JobEqualityComparer : System.Collections.Generic.IEqualityComparer<Job>
        {
            /// <summary>
            /// Checks stop at the first mismatch. Neither argument is null-checked, so both jobs
            /// must be non-null when this is called.
            /// </summary>
            public bool Equals(Job x, Job y)
            {
                if (x.OriginalId != y.OriginalId) return false;
                if (x.FinishDate != y.FinishDate) return false;
                if (x.CanHelpRequest != y.CanHelpRequest) return false;
                // The null-conditional Count makes two missing HelpInfo lists equal. A missing
                // list and an empty one differ, because null is compared with 0.
                if (x.HelpInfo?.Count != y.HelpInfo?.Count) return false;
                // Discriminator is checked before the captured branch, so when the casts below run
                // both jobs are known to be JobType.Captured.
                if (x.Discriminator != y.Discriminator) return false;
                if(x.Discriminator == JobType.Captured)
                {
                    JobCaptured jobCapturedX = (JobCaptured)x;
                    JobCaptured jobCapturedY = (JobCaptured)y;
                    // Only the captor city's position Index is compared. Two null captors give two
                    // null indexes and count as equal, while one null against a real index counts
                    // as different.
                    if (jobCapturedX.CaptorCityPosition?.Position.Index != jobCapturedY.CaptorCityPosition?.Position.Index)
                        return false;
                }
                return true;
            }

            public int GetHashCode(Job obj)
            {
                return obj.GetHashCode();
            }
        }

        /// <summary>
        /// Single shared instance handed to _worldAbility by InitializeUpdateEqualityCpmparer.
        /// </summary>
        private static readonly System.Collections.Generic.IEqualityComparer<WorldAbility> _worldAbilityEqualityComparer = new WorldAbilityEqualityComparer();

        class WorldAbilityEqualityComparer : System.Collections.Generic.IEqualityComparer<WorldAbility>
        {
            /// <summary>
            /// Null-safe on both arguments, and two null abilities compare as equal. Two non-null
            /// abilities match when MasterId and EndDate both agree, whatever their other fields
            /// hold.
            /// </summary>
            public bool Equals(WorldAbility x, WorldAbility y)
            {
                if (x?.MasterId != y?.MasterId) return false;
                if (x?.EndDate != y?.EndDate) return false;
                return true;
            }

            public int GetHashCode(WorldAbility obj)
            {
                return obj.GetHashCode();
            }
        }

        /// <summary>
        /// Resyncs Time from the timestamp currently in _serverTime and the local clock at this
        /// moment. Reset(SyncResult) calls it through OnAfterReset, but a ServerTime update applied
        /// through Change does not call it here.
        /// </summary>
        public void InvalidateTime()
        {
            _time.Synchronize(_serverTime.Item, System.DateTimeOffset.Now);
        }

        /// <summary>
        /// Replaces every holder from a full SyncResult in one pass. Each holder's Reset returns an
        /// ActionDisposable that is kept, not disposed, until OnAfterReset has resynced the clock
        /// and invalidated city abilities. Those deferred actions therefore run only once every
        /// holder already holds the new data.
        /// </summary>
        public void Reset(SyncResult sync)
        {
            // Building the array both performs each reset and captures its disposable, with one
            // entry per holder field in the order the fields are declared.
            var disposables = new GeneratedCommon.Common.ActionDisposable[]
            {
                _ServerTime.Reset(sync.ServerTime, true),
                _User.Reset(sync.User, true),
                _World.Reset(sync.World, true),
                _CityPosition.Reset(sync.CityPosition, true),
                _Jobs.Reset(sync.Jobs, true),
                _Resources.Reset(sync.Resources, true),
                _BuildingOutlines.Reset(sync.BuildingOutlines, true),
                _Researches.Reset(sync.Researches, true),
                _Soldiers.Reset(sync.Soldiers, true),
                _WoundedSoldiers.Reset(sync.WoundedSoldiers, true),
                _LightModeWoundedSoldiers.Reset(sync.LightModeWoundedSoldiers, true),
                _Valiants.Reset(sync.Valiants, true),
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
                _FirstValiantTemplateId.Reset(sync.FirstValiantTemplateId, true),
                _DailyBarrierInfo.Reset(sync.DailyBarrierInfo, true),
                _AllianceMissionResults.Reset(sync.AllianceMissionResults, true),
                _ColosseumInfo.Reset(sync.ColosseumInfo, true),
            };
            // Runs after all holders hold the new data and before any collected disposable is
            // disposed.
            OnAfterReset(sync);
            // Disposal follows the array order, the same order the holders were reset in, and
            // entries whose IsNull is true are skipped.
            for (int i = 0; i < disposables.Length; i++)
            {
                if (!disposables[i].IsNull)
                    disposables[i].Dispose();
            }
        }

        /// <summary>
        /// Maps an enum value to its holder and returns it as IChangeable&lt;T&gt;. The as-cast
        /// yields null instead of throwing when the holder does not implement IChangeable&lt;T&gt;,
        /// so a wrong T shows up as a null result. GetChangeable&lt;Job&gt; with Jobs returns the
        /// jobs inventory.
        /// </summary>
        internal WelneLio.Inventories.IChangeable<T> GetChangeable<T>(SyncRepositoryProperties prop)
        {
            switch (prop)
            {
                case SyncRepositoryProperties.ServerTime:
                    // Reads the public read-only property and casts it back, which reaches the
                    // same holder object that the internal accessor exposes.
                    return ServerTime as WelneLio.Inventories.IChangeable<T>;
                case SyncRepositoryProperties.User:
                    return User as WelneLio.Inventories.IChangeable<T>;
                case SyncRepositoryProperties.World:
                    return World as WelneLio.Inventories.IChangeable<T>;
                case SyncRepositoryProperties.CityPosition:
                    return CityPosition as WelneLio.Inventories.IChangeable<T>;
                case SyncRepositoryProperties.Jobs:
                    return Jobs as WelneLio.Inventories.IChangeable<T>;
                case SyncRepositoryProperties.Resources:
                    return Resources as WelneLio.Inventories.IChangeable<T>;
                case SyncRepositoryProperties.BuildingOutlines:
                    return BuildingOutlines as WelneLio.Inventories.IChangeable<T>;
                case SyncRepositoryProperties.Researches:
                    return Researches as WelneLio.Inventories.IChangeable<T>;
                case SyncRepositoryProperties.Soldiers:
                    return Soldiers as WelneLio.Inventories.IChangeable<T>;
                case SyncRepositoryProperties.WoundedSoldiers:
                    return WoundedSoldiers as WelneLio.Inventories.IChangeable<T>;
                case SyncRepositoryProperties.LightModeWoundedSoldiers:
                    return LightModeWoundedSoldiers as WelneLio.Inventories.IChangeable<T>;
                case SyncRepositoryProperties.Valiants:
                    return Valiants as WelneLio.Inventories.IChangeable<T>;
                case SyncRepositoryProperties.EquipmentSuites:
                    return EquipmentSuites as WelneLio.Inventories.IChangeable<T>;
                case SyncRepositoryProperties.Consumables:
                    return Consumables as WelneLio.Inventories.IChangeable<T>;
                case SyncRepositoryProperties.UsedVipConsumables:
                    return UsedVipConsumables as WelneLio.Inventories.IChangeable<T>;
                case SyncRepositoryProperties.Materials:
                    return Materials as WelneLio.Inventories.IChangeable<T>;
                case SyncRepositoryProperties.Equipments:
                    return Equipments as WelneLio.Inventories.IChangeable<T>;
                case SyncRepositoryProperties.EquipmentCapacity:
                    return EquipmentCapacity as WelneLio.Inventories.IChangeable<T>;
                case SyncRepositoryProperties.Enhancers:
                    return Enhancers as WelneLio.Inventories.IChangeable<T>;
                case SyncRepositoryProperties.TreasureBoxes:
                    return TreasureBoxes as WelneLio.Inventories.IChangeable<T>;
                case SyncRepositoryProperties.Points:
                    return Points as WelneLio.Inventories.IChangeable<T>;
                case SyncRepositoryProperties.VipPoint:
                    return VipPoint as WelneLio.Inventories.IChangeable<T>;
                case SyncRepositoryProperties.MainQuest:
                    return MainQuest as WelneLio.Inventories.IChangeable<T>;
                case SyncRepositoryProperties.FirstSituationInfo:
                    return FirstSituationInfo as WelneLio.Inventories.IChangeable<T>;
                case SyncRepositoryProperties.RankingEventOutlines:
                    return RankingEventOutlines as WelneLio.Inventories.IChangeable<T>;
                case SyncRepositoryProperties.RecommendedSkuItems:
                    return RecommendedSkuItems as WelneLio.Inventories.IChangeable<T>;
                case SyncRepositoryProperties.Reinforcements:
                    return Reinforcements as WelneLio.Inventories.IChangeable<T>;
                case SyncRepositoryProperties.RallyAttacks:
                    return RallyAttacks as WelneLio.Inventories.IChangeable<T>;
                case SyncRepositoryProperties.Notifications:
                    return Notifications as WelneLio.Inventories.IChangeable<T>;
                case SyncRepositoryProperties.Badges:
                    return Badges as WelneLio.Inventories.IChangeable<T>;
                case SyncRepositoryProperties.ChatGroups:
                    return ChatGroups as WelneLio.Inventories.IChangeable<T>;
                case SyncRepositoryProperties.ChatContents:
                    return ChatContents as WelneLio.Inventories.IChangeable<T>;
                case SyncRepositoryProperties.AnnouncementInfo:
                    return AnnouncementInfo as WelneLio.Inventories.IChangeable<T>;
                case SyncRepositoryProperties.BlacklistUsers:
                    return BlacklistUsers as WelneLio.Inventories.IChangeable<T>;
                case SyncRepositoryProperties.WarEvents:
                    return WarEvents as WelneLio.Inventories.IChangeable<T>;
                case SyncRepositoryProperties.WorldAbility:
                    return WorldAbility as WelneLio.Inventories.IChangeable<T>;
                case SyncRepositoryProperties.CityWalkerReadInfos:
                    return CityWalkerReadInfos as WelneLio.Inventories.IChangeable<T>;
                case SyncRepositoryProperties.IsPortableAccountRegistered:
                    return IsPortableAccountRegistered as WelneLio.Inventories.IChangeable<T>;
                case SyncRepositoryProperties.PaymentInfo:
                    return PaymentInfo as WelneLio.Inventories.IChangeable<T>;
                case SyncRepositoryProperties.CityBonusSneakers:
                    return CityBonusSneakers as WelneLio.Inventories.IChangeable<T>;
                case SyncRepositoryProperties.Bookmarks:
                    return Bookmarks as WelneLio.Inventories.IChangeable<T>;
                case SyncRepositoryProperties.BookmarkCapacity:
                    return BookmarkCapacity as WelneLio.Inventories.IChangeable<T>;
                case SyncRepositoryProperties.ReadValiantLevel:
                    return ReadValiantLevel as WelneLio.Inventories.IChangeable<T>;
                case SyncRepositoryProperties.AcquiredLoginBonuses:
                    return AcquiredLoginBonuses as WelneLio.Inventories.IChangeable<T>;
                case SyncRepositoryProperties.UpdateScheduleInfo:
                    return UpdateScheduleInfo as WelneLio.Inventories.IChangeable<T>;
                case SyncRepositoryProperties.FirstValiantTemplateId:
                    return FirstValiantTemplateId as WelneLio.Inventories.IChangeable<T>;
                case SyncRepositoryProperties.DailyBarrierInfo:
                    return DailyBarrierInfo as WelneLio.Inventories.IChangeable<T>;
                case SyncRepositoryProperties.AllianceMissionResults:
                    return AllianceMissionResults as WelneLio.Inventories.IChangeable<T>;
                case SyncRepositoryProperties.ColosseumInfo:
                    return ColosseumInfo as WelneLio.Inventories.IChangeable<T>;
                default:
                    // Reached by any SyncRepositoryProperties value without a case above, and
                    // throws a plain System.Exception with no message.
                    throw new System.Exception();
            }
        }

        /// <summary>
        /// Refreshes derived state after a full reset. The clock is resynced from the new
        /// ServerTime, and CityAbility is told to invalidate.
        /// </summary>
        void OnAfterReset(SyncResult sync)
        {
            InvalidateTime();
            CityAbility.Invalidate();
        }

        /// <summary>
        /// Routes one difference to the holder whose name equals diff.PropertyName and returns that
        /// holder's disposables without disposing them. For example, "Jobs" goes to
        /// _Jobs.Change(diff.Difference), and an unmatched name throws ArgumentException with the
        /// name in its message.
        /// </summary>
        GeneratedCommon.Common.ActionDisposable[] Change(SyncDifferenceItem diff)
        {
            // Switching on a string uses ordinal, case-sensitive equality, so "jobs" would not
            // match the "Jobs" case and would end in the default branch.
            switch (diff.PropertyName)
            {
                case "ServerTime":
                    return _ServerTime.Change(diff.Difference);
                case "User":
                    return _User.Change(diff.Difference);
                case "World":
                    return _World.Change(diff.Difference);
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
                case "Soldiers":
                    return _Soldiers.Change(diff.Difference);
                case "WoundedSoldiers":
                    return _WoundedSoldiers.Change(diff.Difference);
                case "LightModeWoundedSoldiers":
                    return _LightModeWoundedSoldiers.Change(diff.Difference);
                case "Valiants":
                    return _Valiants.Change(diff.Difference);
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
                case "FirstValiantTemplateId":
                    return _FirstValiantTemplateId.Change(diff.Difference);
                case "DailyBarrierInfo":
                    return _DailyBarrierInfo.Change(diff.Difference);
                case "AllianceMissionResults":
                    return _AllianceMissionResults.Change(diff.Difference);
                case "ColosseumInfo":
                    return _ColosseumInfo.Change(diff.Difference);
                default:
                    throw new System.ArgumentException(string.Format("{0} property is not found.", diff.PropertyName));
            }
        }

        /// <summary>
        /// Lazy iterator, so nothing is applied until the caller enumerates. Each step applies
        /// differences until one produces a notification, so stopping early leaves later
        /// differences unapplied, and enumerating the result twice runs Change twice over the
        /// input. Each SyncNotification carries the property name and the still-undisposed
        /// disposables.
        /// </summary>
        internal System.Collections.Generic.IEnumerable<SyncNotification> Change(System.Collections.Generic.IEnumerable<SyncDifferenceItem> diffs)
        {
            foreach (var diff in diffs)
            {
                // An unknown PropertyName throws here in the middle of enumeration, after earlier
                // differences in the sequence have already been applied.
                var disposable = Change(diff);
                // An empty array is taken as nothing to report for this property, so no
                // notification is produced for it.
                if (disposable.Length == 0)
                    continue;
                yield return new SyncNotification(diff.PropertyName, disposable);
            }
        }

        /// <summary>
        /// Uses the same name-based routing as Change(SyncDifferenceItem), but hands reset.Item to
        /// the matching holder's Change. It returns that holder's disposables undisposed, and an
        /// unmatched name throws ArgumentException with the name in its message.
        /// </summary>
        internal GeneratedCommon.Common.ActionDisposable[] Reset(SyncDataItem reset)
        {
            switch (reset.PropertyName)
            {
                case "ServerTime":
                    return _ServerTime.Change(reset.Item);
                case "User":
                    return _User.Change(reset.Item);
                case "World":
                    return _World.Change(reset.Item);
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
                case "Soldiers":
                    return _Soldiers.Change(reset.Item);
                case "WoundedSoldiers":
                    return _WoundedSoldiers.Change(reset.Item);
                case "LightModeWoundedSoldiers":
                    return _LightModeWoundedSoldiers.Change(reset.Item);
                case "Valiants":
                    return _Valiants.Change(reset.Item);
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
                case "FirstValiantTemplateId":
                    return _FirstValiantTemplateId.Change(reset.Item);
                case "DailyBarrierInfo":
                    return _DailyBarrierInfo.Change(reset.Item);
                case "AllianceMissionResults":
                    return _AllianceMissionResults.Change(reset.Item);
                case "ColosseumInfo":
                    return _ColosseumInfo.Change(reset.Item);
                default:
                    throw new System.ArgumentException(string.Format("{0} property is not found.", reset.PropertyName));
            }
        }

        /// <summary>
        /// Lazy counterpart of Change over a sequence, for SyncDataItem entries, with the same
        /// rules. Items apply only while the caller enumerates, empty results produce no
        /// notification, and an unknown name throws after earlier items were applied.
        /// </summary>
        internal System.Collections.Generic.IEnumerable<SyncNotification> Reset(System.Collections.Generic.IEnumerable<SyncDataItem> resets)
        {
            foreach (var reset in resets)
            {
                var disposable = Reset(reset);
                if (disposable.Length == 0)
                    continue;
                yield return new SyncNotification(reset.PropertyName, disposable);
            }
        }

        /// <summary>
        /// Finishes a snapshot built by the public ToSyncResult by adjusting ServerTime and
        /// IsCpAvailable.
        /// </summary>
        void ToSyncResult(SyncResult syncResult)
        {
            // Overwrites the ServerTime copied from the holder, so the snapshot carries the value
            // computed by Time rather than the timestamp last received.
            syncResult.ServerTime = this.Time.CurrentServerTime;
            // Set to true on every snapshot, whatever state the holders are in.
            syncResult.IsCpAvailable = true;
        }

        /// <summary>
        /// Builds a new SyncResult from the current holder contents, reversing Reset(SyncResult).
        /// Single values are copied from their Item, inventories are copied into new arrays, and
        /// then the private overload adjusts ServerTime and IsCpAvailable. Notifications and
        /// ChatContents come out as empty arrays, because they are typed INotifyItemChanged and
        /// bind to the second ToArray overload.
        /// </summary>
        public SyncResult ToSyncResult()
        {
            SyncResult result = new SyncResult
            {
                ServerTime = ServerTime.Item,
                User = User.Item,
                World = World.Item,
                CityPosition = CityPosition.Item,
                Jobs = ToArray(Jobs),
                Resources = Resources.Item,
                BuildingOutlines = ToArray(BuildingOutlines),
                Researches = ToArray(Researches),
                Soldiers = ToArray(Soldiers),
                WoundedSoldiers = ToArray(WoundedSoldiers),
                LightModeWoundedSoldiers = ToArray(LightModeWoundedSoldiers),
                Valiants = ToArray(Valiants),
                EquipmentSuites = ToArray(EquipmentSuites),
                Consumables = ToArray(Consumables),
                UsedVipConsumables = ToArray(UsedVipConsumables),
                Materials = ToArray(Materials),
                Equipments = ToArray(Equipments),
                EquipmentCapacity = EquipmentCapacity.Item,
                Enhancers = ToArray(Enhancers),
                TreasureBoxes = ToArray(TreasureBoxes),
                Points = ToArray(Points),
                VipPoint = VipPoint.Item,
                MainQuest = MainQuest.Item,
                FirstSituationInfo = FirstSituationInfo.Item,
                RankingEventOutlines = ToArray(RankingEventOutlines),
                RecommendedSkuItems = ToArray(RecommendedSkuItems),
                Reinforcements = ToArray(Reinforcements),
                RallyAttacks = ToArray(RallyAttacks),
                Notifications = ToArray(Notifications),
                Badges = ToArray(Badges),
                ChatGroups = ToArray(ChatGroups),
                ChatContents = ToArray(ChatContents),
                AnnouncementInfo = AnnouncementInfo.Item,
                BlacklistUsers = ToArray(BlacklistUsers),
                WarEvents = ToArray(WarEvents),
                WorldAbility = WorldAbility.Item,
                CityWalkerReadInfos = ToArray(CityWalkerReadInfos),
                IsPortableAccountRegistered = IsPortableAccountRegistered.Item,
                PaymentInfo = PaymentInfo.Item,
                CityBonusSneakers = ToArray(CityBonusSneakers),
                Bookmarks = ToArray(Bookmarks),
                BookmarkCapacity = BookmarkCapacity.Item,
                ReadValiantLevel = ReadValiantLevel.Item,
                AcquiredLoginBonuses = ToArray(AcquiredLoginBonuses),
                UpdateScheduleInfo = UpdateScheduleInfo.Item,
                FirstValiantTemplateId = FirstValiantTemplateId.Item,
                DailyBarrierInfo = DailyBarrierInfo.Item,
                AllianceMissionResults = ToArray(AllianceMissionResults),
                ColosseumInfo = ColosseumInfo.Item,
            };
            // Must run after the initializer above, otherwise the holder's ServerTime assigned
            // there would remain in the result.
            ToSyncResult(result);
            return result;
        }

        /// <summary>
        /// Copies an inventory's current Items into a new array, and a null inventory gives null.
        /// Only the array is new: for reference-type items the array shares the objects still held
        /// by the inventory.
        /// </summary>
        static T[] ToArray<T>(WelneLio.Inventories.INotifyItemChangedInventory<T> diffs) where T : WelneLio.Inventories.IIdentifiable
        {
            if (diffs == null)
                return null;
            return System.Linq.Enumerable.ToArray(diffs.Items);
        }

        /// <summary>
        /// Picked by overload resolution for inventories exposed only as INotifyItemChanged. It
        /// ignores its argument and returns a new empty array each time, so their contents never
        /// reach the snapshot.
        /// </summary>
        static T[] ToArray<T>(WelneLio.Inventories.INotifyItemChanged<T> diffs) where T : WelneLio.Inventories.IIdentifiable
        {
            return new T[0];
        }
    }
}
