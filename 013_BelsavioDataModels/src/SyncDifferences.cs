/*
 * Holds one batch of synchronization changes, with one slot for each kind of synced data, and
 * exposes it to a record-serialization layer, to two repositories and to a response reader.
 * Changes are filed into their slots by AddSyncDifference, or written by position through
 * IRecordAccessor.Set using indices 0 to 48. The static constructor registers those indices with
 * TypeRepository, together with wire names and a factory. Once the slots are filled, the two
 * SetRepository implementations store a SyncRepository and a MasterRepository and pass each one on
 * to a fixed subset of the slots that are non-null at that moment, so slots filled later do not
 * receive them. Consumers read the batch through Items, which yields a named entry for every
 * non-null slot in index order.
 */
using System.Collections.Generic;
using System.Linq;

using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    /// <summary>
    /// Each slot is either a single SyncDifference&lt;T&gt;, which a new change replaces, or an
    /// array of them, which new changes extend. The property type fixes which shape a slot has, and
    /// AddSyncDifference, the full constructor, the registration and both accessors follow the same
    /// choice. A null slot means nothing arrived for that kind, and both SetRepository overloads
    /// and Items skip it.
    /// </summary>
    public class SyncDifferences : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>, ISyncDifferenceResponse
    {
        /// <summary>
        /// Set only by IDependent&lt;SyncRepository&gt;.SetRepository and null before that call; it
        /// is protected, so derived types can reach it.
        /// </summary>
        protected SyncRepository _inventories;
        /// <summary>
        /// The MasterRepository last passed to IDependent&lt;MasterRepository&gt;.SetRepository,
        /// which the private MasterRepository property returns; null until that call.
        /// </summary>
        protected MasterRepository _masters;
        /// <summary>
        /// Files one change into the slot chosen by prop. Scalar slots are overwritten, and array
        /// slots are replaced by the result of ArrayConcat on the current array and the new item.
        /// The as casts yield null whenever T does not match the slot's element type, so a
        /// mismatched call clears a scalar slot rather than throwing. For example,
        /// AddSyncDifference&lt;Job&gt;(SyncRepositoryProperties.User, d) sets User to null. A prop
        /// value with no case leaves every slot unchanged. Repositories already handed out are not
        /// passed to the newly stored item.
        /// </summary>
        internal void AddSyncDifference<T>(SyncRepositoryProperties prop, SyncDifference<T> difference)
        {
            // The switch has one case for each of the 49 slots. Any SyncRepositoryProperties value
            // without a case here is dropped without error, so a new slot needs its case added.
            switch (prop) {
                // Single-valued slot: the latest change replaces any earlier one, so after two
                // calls for User only the second difference is kept.
                case SyncRepositoryProperties.User:
                    User = difference as SyncDifference<User>;
                    break;
                case SyncRepositoryProperties.World:
                    World = difference as SyncDifference<World>;
                    break;
                // CityPosition is single-valued like User and World, but unlike them it is absent
                // from both SetRepository lists, so it never receives a repository.
                case SyncRepositoryProperties.CityPosition:
                    CityPosition = difference as SyncDifference<Position>;
                    break;
                // Array-valued slot. ArrayConcat is called as an extension method, since arrays
                // have no member of that name, so the call is made even while Jobs is still null,
                // and the slot takes whatever array it returns. If the cast fails, the item passed
                // in is null.
                case SyncRepositoryProperties.Jobs:
                    Jobs = Jobs.ArrayConcat(difference as SyncDifference<Job>);
                    break;
                // Resources is one of the six single-valued slots the SyncRepository overload
                // forwards to, along with User, World, MainQuest, WorldAbility and ColosseumInfo;
                // the MasterRepository overload skips it.
                case SyncRepositoryProperties.Resources:
                    Resources = difference as SyncDifference<RecoverableValueSet>;
                    break;
                case SyncRepositoryProperties.BuildingOutlines:
                    BuildingOutlines = BuildingOutlines.ArrayConcat(difference as SyncDifference<BuildingOutline>);
                    break;
                // Researches is extended like the other arrays, but both SetRepository overloads
                // skip it, so it is reached only by the accessors and Items.
                case SyncRepositoryProperties.Researches:
                    Researches = Researches.ArrayConcat(difference as SyncDifference<AbilityLearning>);
                    break;
                case SyncRepositoryProperties.ExpeditionCollectionStatuses:
                    ExpeditionCollectionStatuses = ExpeditionCollectionStatuses.ArrayConcat(difference as SyncDifference<ExpeditionCollectionStatus>);
                    break;
                // Soldiers, WoundedSoldiers and LightModeWoundedSoldiers all take
                // SyncDifference<Soldier>, so prop alone, not T, decides which of the three
                // receives the change.
                case SyncRepositoryProperties.Soldiers:
                    Soldiers = Soldiers.ArrayConcat(difference as SyncDifference<Soldier>);
                    break;
                case SyncRepositoryProperties.WoundedSoldiers:
                    WoundedSoldiers = WoundedSoldiers.ArrayConcat(difference as SyncDifference<Soldier>);
                    break;
                case SyncRepositoryProperties.LightModeWoundedSoldiers:
                    LightModeWoundedSoldiers = LightModeWoundedSoldiers.ArrayConcat(difference as SyncDifference<Soldier>);
                    break;
                case SyncRepositoryProperties.Valiants:
                    Valiants = Valiants.ArrayConcat(difference as SyncDifference<Valiant>);
                    break;
                case SyncRepositoryProperties.ValiantTemplateUnlockInformations:
                    ValiantTemplateUnlockInformations = ValiantTemplateUnlockInformations.ArrayConcat(difference as SyncDifference<ValiantTemplateUnlockInfo>);
                    break;
                // UnlockedValiantCoreAbilityMasterIds, like Researches, is in neither repository
                // list.
                case SyncRepositoryProperties.UnlockedValiantCoreAbilityMasterIds:
                    UnlockedValiantCoreAbilityMasterIds = UnlockedValiantCoreAbilityMasterIds.ArrayConcat(difference as SyncDifference<ValiantCoreAbilityMasterId>);
                    break;
                case SyncRepositoryProperties.EquipmentSuites:
                    EquipmentSuites = EquipmentSuites.ArrayConcat(difference as SyncDifference<EquipmentSuite>);
                    break;
                case SyncRepositoryProperties.Consumables:
                    Consumables = Consumables.ArrayConcat(difference as SyncDifference<Consumable>);
                    break;
                // UsedVipConsumables shares the Consumable element type with Consumables, so a
                // wrong prop would put the change into the other list without any error.
                case SyncRepositoryProperties.UsedVipConsumables:
                    UsedVipConsumables = UsedVipConsumables.ArrayConcat(difference as SyncDifference<Consumable>);
                    break;
                case SyncRepositoryProperties.Materials:
                    Materials = Materials.ArrayConcat(difference as SyncDifference<Material>);
                    break;
                case SyncRepositoryProperties.Equipments:
                    Equipments = Equipments.ArrayConcat(difference as SyncDifference<Equipment>);
                    break;
                // EquipmentCapacity and BookmarkCapacity share the InventoryCapacity element type
                // but are separate slots, at indices 19 and 44, chosen only by prop.
                case SyncRepositoryProperties.EquipmentCapacity:
                    EquipmentCapacity = difference as SyncDifference<InventoryCapacity>;
                    break;
                case SyncRepositoryProperties.Enhancers:
                    Enhancers = Enhancers.ArrayConcat(difference as SyncDifference<Enhancer>);
                    break;
                case SyncRepositoryProperties.TreasureBoxes:
                    TreasureBoxes = TreasureBoxes.ArrayConcat(difference as SyncDifference<TreasureBox>);
                    break;
                // Points collects ParameterIndexedValue differences, and neither repository
                // overload forwards to it.
                case SyncRepositoryProperties.Points:
                    Points = Points.ArrayConcat(difference as SyncDifference<ParameterIndexedValue>);
                    break;
                // VipPoint, IsPortableAccountRegistered and ReadValiantLevel wrap value types. The
                // as cast still compiles because as requires a reference or nullable target, so
                // SyncDifference<T> is a reference type and a failed cast gives null.
                case SyncRepositoryProperties.VipPoint:
                    VipPoint = difference as SyncDifference<long>;
                    break;
                case SyncRepositoryProperties.MainQuest:
                    MainQuest = difference as SyncDifference<MainQuest>;
                    break;
                case SyncRepositoryProperties.FirstSituationInfo:
                    FirstSituationInfo = difference as SyncDifference<FirstSituationInfo>;
                    break;
                case SyncRepositoryProperties.RankingEventOutlines:
                    RankingEventOutlines = RankingEventOutlines.ArrayConcat(difference as SyncDifference<RankingEventOutline>);
                    break;
                case SyncRepositoryProperties.RecommendedSkuItems:
                    RecommendedSkuItems = RecommendedSkuItems.ArrayConcat(difference as SyncDifference<RecommendedSkuItem>);
                    break;
                case SyncRepositoryProperties.Reinforcements:
                    Reinforcements = Reinforcements.ArrayConcat(difference as SyncDifference<Reinforcement>);
                    break;
                case SyncRepositoryProperties.RallyAttacks:
                    RallyAttacks = RallyAttacks.ArrayConcat(difference as SyncDifference<RallyAttackInfo>);
                    break;
                // Notifications receives the MasterRepository but not the SyncRepository.
                case SyncRepositoryProperties.Notifications:
                    Notifications = Notifications.ArrayConcat(difference as SyncDifference<Notification>);
                    break;
                // Badges and ChatGroups are in neither repository list, while ChatContents, just
                // below, receives both repositories.
                case SyncRepositoryProperties.Badges:
                    Badges = Badges.ArrayConcat(difference as SyncDifference<Badge>);
                    break;
                case SyncRepositoryProperties.ChatGroups:
                    ChatGroups = ChatGroups.ArrayConcat(difference as SyncDifference<ChatGroup>);
                    break;
                case SyncRepositoryProperties.ChatContents:
                    ChatContents = ChatContents.ArrayConcat(difference as SyncDifference<ChatContent>);
                    break;
                case SyncRepositoryProperties.ChatSynchronizationMode:
                    ChatSynchronizationMode = difference as SyncDifference<ChatSynchronizationMode>;
                    break;
                case SyncRepositoryProperties.AnnouncementInfo:
                    AnnouncementInfo = difference as SyncDifference<AnnouncementInfo>;
                    break;
                case SyncRepositoryProperties.BlacklistUsers:
                    BlacklistUsers = BlacklistUsers.ArrayConcat(difference as SyncDifference<UserOutline>);
                    break;
                case SyncRepositoryProperties.WarEvents:
                    WarEvents = WarEvents.ArrayConcat(difference as SyncDifference<WarEvent>);
                    break;
                case SyncRepositoryProperties.WorldAbility:
                    WorldAbility = difference as SyncDifference<WorldAbility>;
                    break;
                case SyncRepositoryProperties.CityWalkerReadInfos:
                    CityWalkerReadInfos = CityWalkerReadInfos.ArrayConcat(difference as SyncDifference<CityWalkerReadInfo>);
                    break;
                // IsPortableAccountRegistered and PaymentInfo, below, are single-valued slots that
                // neither SetRepository overload touches.
                case SyncRepositoryProperties.IsPortableAccountRegistered:
                    IsPortableAccountRegistered = difference as SyncDifference<bool>;
                    break;
                case SyncRepositoryProperties.PaymentInfo:
                    PaymentInfo = difference as SyncDifference<PaymentInfo>;
                    break;
                case SyncRepositoryProperties.CityBonusSneakers:
                    CityBonusSneakers = CityBonusSneakers.ArrayConcat(difference as SyncDifference<CityBonusSneaker>);
                    break;
                case SyncRepositoryProperties.Bookmarks:
                    Bookmarks = Bookmarks.ArrayConcat(difference as SyncDifference<Bookmark>);
                    break;
                case SyncRepositoryProperties.BookmarkCapacity:
                    BookmarkCapacity = difference as SyncDifference<InventoryCapacity>;
                    break;
                case SyncRepositoryProperties.ReadValiantLevel:
                    ReadValiantLevel = difference as SyncDifference<int>;
                    break;
                case SyncRepositoryProperties.AcquiredLoginBonuses:
                    AcquiredLoginBonuses = AcquiredLoginBonuses.ArrayConcat(difference as SyncDifference<AcquiredLoginBonus>);
                    break;
                case SyncRepositoryProperties.AllianceMissionResults:
                    AllianceMissionResults = AllianceMissionResults.ArrayConcat(difference as SyncDifference<AllianceMissionResult>);
                    break;
                // ColosseumInfo is the last case and slot 48, and it receives only the
                // SyncRepository.
                case SyncRepositoryProperties.ColosseumInfo:
                    ColosseumInfo = difference as SyncDifference<ColosseumInfo>;
                    break;
            }
        }
        /// <summary>
        /// Scalar slot 0. The property order below follows the registration indices 0 to 48 and the
        /// cases in Get, Set and Items.
        /// </summary>
        public SyncDifference<User> User { get; set; }
        public SyncDifference<World> World { get; set; }
        public SyncDifference<Position> CityPosition { get; set; }
        /// <summary>
        /// Array slot 3. It stays null until a change of this kind is added or assigned, and
        /// repeated AddSyncDifference calls can leave several differences in it.
        /// </summary>
        public SyncDifference<Job>[] Jobs { get; set; }
        public SyncDifference<RecoverableValueSet> Resources { get; set; }
        public SyncDifference<BuildingOutline>[] BuildingOutlines { get; set; }
        public SyncDifference<AbilityLearning>[] Researches { get; set; }
        public SyncDifference<ExpeditionCollectionStatus>[] ExpeditionCollectionStatuses { get; set; }
        /// <summary>
        /// Slots 8 to 10 all hold SyncDifference&lt;Soldier&gt;[], and the registration and Set
        /// tell them apart only by index.
        /// </summary>
        public SyncDifference<Soldier>[] Soldiers { get; set; }
        public SyncDifference<Soldier>[] WoundedSoldiers { get; set; }
        public SyncDifference<Soldier>[] LightModeWoundedSoldiers { get; set; }
        public SyncDifference<Valiant>[] Valiants { get; set; }
        public SyncDifference<ValiantTemplateUnlockInfo>[] ValiantTemplateUnlockInformations { get; set; }
        public SyncDifference<ValiantCoreAbilityMasterId>[] UnlockedValiantCoreAbilityMasterIds { get; set; }
        public SyncDifference<EquipmentSuite>[] EquipmentSuites { get; set; }
        public SyncDifference<Consumable>[] Consumables { get; set; }
        public SyncDifference<Consumable>[] UsedVipConsumables { get; set; }
        public SyncDifference<Material>[] Materials { get; set; }
        public SyncDifference<Equipment>[] Equipments { get; set; }
        public SyncDifference<InventoryCapacity> EquipmentCapacity { get; set; }
        public SyncDifference<Enhancer>[] Enhancers { get; set; }
        public SyncDifference<TreasureBox>[] TreasureBoxes { get; set; }
        public SyncDifference<ParameterIndexedValue>[] Points { get; set; }
        /// <summary>
        /// Slot 23 wraps a long. Because the slot holds a SyncDifference&lt;long&gt; and not a bare
        /// long, null can still mark it as absent.
        /// </summary>
        public SyncDifference<long> VipPoint { get; set; }
        public SyncDifference<MainQuest> MainQuest { get; set; }
        public SyncDifference<FirstSituationInfo> FirstSituationInfo { get; set; }
        public SyncDifference<RankingEventOutline>[] RankingEventOutlines { get; set; }
        public SyncDifference<RecommendedSkuItem>[] RecommendedSkuItems { get; set; }
        public SyncDifference<Reinforcement>[] Reinforcements { get; set; }
        public SyncDifference<RallyAttackInfo>[] RallyAttacks { get; set; }
        public SyncDifference<Notification>[] Notifications { get; set; }
        public SyncDifference<Badge>[] Badges { get; set; }
        public SyncDifference<ChatGroup>[] ChatGroups { get; set; }
        public SyncDifference<ChatContent>[] ChatContents { get; set; }
        public SyncDifference<ChatSynchronizationMode> ChatSynchronizationMode { get; set; }
        public SyncDifference<AnnouncementInfo> AnnouncementInfo { get; set; }
        public SyncDifference<UserOutline>[] BlacklistUsers { get; set; }
        public SyncDifference<WarEvent>[] WarEvents { get; set; }
        public SyncDifference<WorldAbility> WorldAbility { get; set; }
        public SyncDifference<CityWalkerReadInfo>[] CityWalkerReadInfos { get; set; }
        /// <summary>
        /// Slot 40. A null slot means no change arrived, which is different from a difference that
        /// wraps false.
        /// </summary>
        public SyncDifference<bool> IsPortableAccountRegistered { get; set; }
        public SyncDifference<PaymentInfo> PaymentInfo { get; set; }
        public SyncDifference<CityBonusSneaker>[] CityBonusSneakers { get; set; }
        public SyncDifference<Bookmark>[] Bookmarks { get; set; }
        public SyncDifference<InventoryCapacity> BookmarkCapacity { get; set; }
        /// <summary>
        /// Slot 45, wrapping an int. As with VipPoint, absence is a null wrapper, not zero.
        /// </summary>
        public SyncDifference<int> ReadValiantLevel { get; set; }
        public SyncDifference<AcquiredLoginBonus>[] AcquiredLoginBonuses { get; set; }
        public SyncDifference<AllianceMissionResult>[] AllianceMissionResults { get; set; }
        public SyncDifference<ColosseumInfo> ColosseumInfo { get; set; }
        /// <summary>
        /// Leaves every slot and both repository fields null. The factory lambda registered in the
        /// static constructor calls this constructor.
        /// </summary>
        public SyncDifferences() { }
        /// <summary>
        /// Assigns every slot directly from its argument, with no null checks and no concatenation.
        /// No repository is set, so either SetRepository overload must be called afterwards for the
        /// items to receive one.
        /// </summary>
        public SyncDifferences(SyncDifference<User> user, SyncDifference<World> world, SyncDifference<Position> cityPosition, SyncDifference<Job>[] jobs, SyncDifference<RecoverableValueSet> resources, SyncDifference<BuildingOutline>[] buildingOutlines, SyncDifference<AbilityLearning>[] researches, SyncDifference<ExpeditionCollectionStatus>[] expeditionCollectionStatuses, SyncDifference<Soldier>[] soldiers, SyncDifference<Soldier>[] woundedSoldiers, SyncDifference<Soldier>[] lightModeWoundedSoldiers, SyncDifference<Valiant>[] valiants, SyncDifference<ValiantTemplateUnlockInfo>[] valiantTemplateUnlockInformations, SyncDifference<ValiantCoreAbilityMasterId>[] unlockedValiantCoreAbilityMasterIds, SyncDifference<EquipmentSuite>[] equipmentSuites, SyncDifference<Consumable>[] consumables, SyncDifference<Consumable>[] usedVipConsumables, SyncDifference<Material>[] materials, SyncDifference<Equipment>[] equipments, SyncDifference<InventoryCapacity> equipmentCapacity, SyncDifference<Enhancer>[] enhancers, SyncDifference<TreasureBox>[] treasureBoxes, SyncDifference<ParameterIndexedValue>[] points, SyncDifference<long> vipPoint, SyncDifference<MainQuest> mainQuest, SyncDifference<FirstSituationInfo> firstSituationInfo, SyncDifference<RankingEventOutline>[] rankingEventOutlines, SyncDifference<RecommendedSkuItem>[] recommendedSkuItems, SyncDifference<Reinforcement>[] reinforcements, SyncDifference<RallyAttackInfo>[] rallyAttacks, SyncDifference<Notification>[] notifications, SyncDifference<Badge>[] badges, SyncDifference<ChatGroup>[] chatGroups, SyncDifference<ChatContent>[] chatContents, SyncDifference<ChatSynchronizationMode> chatSynchronizationMode, SyncDifference<AnnouncementInfo> announcementInfo, SyncDifference<UserOutline>[] blacklistUsers, SyncDifference<WarEvent>[] warEvents, SyncDifference<WorldAbility> worldAbility, SyncDifference<CityWalkerReadInfo>[] cityWalkerReadInfos, SyncDifference<bool> isPortableAccountRegistered, SyncDifference<PaymentInfo> paymentInfo, SyncDifference<CityBonusSneaker>[] cityBonusSneakers, SyncDifference<Bookmark>[] bookmarks, SyncDifference<InventoryCapacity> bookmarkCapacity, SyncDifference<int> readValiantLevel, SyncDifference<AcquiredLoginBonus>[] acquiredLoginBonuses, SyncDifference<AllianceMissionResult>[] allianceMissionResults, SyncDifference<ColosseumInfo> colosseumInfo)
        {
            // The parameters map one-to-one onto slots 0 to 48, in the same order as the
            // registration.
            this.User = user;
            this.World = world;
            this.CityPosition = cityPosition;
            // The caller's array reference is stored as is, so later changes the caller makes to
            // that array's elements are visible through this slot.
            this.Jobs = jobs;
            this.Resources = resources;
            this.BuildingOutlines = buildingOutlines;
            this.Researches = researches;
            this.ExpeditionCollectionStatuses = expeditionCollectionStatuses;
            this.Soldiers = soldiers;
            this.WoundedSoldiers = woundedSoldiers;
            this.LightModeWoundedSoldiers = lightModeWoundedSoldiers;
            this.Valiants = valiants;
            this.ValiantTemplateUnlockInformations = valiantTemplateUnlockInformations;
            this.UnlockedValiantCoreAbilityMasterIds = unlockedValiantCoreAbilityMasterIds;
            this.EquipmentSuites = equipmentSuites;
            this.Consumables = consumables;
            this.UsedVipConsumables = usedVipConsumables;
            this.Materials = materials;
            this.Equipments = equipments;
            this.EquipmentCapacity = equipmentCapacity;
            this.Enhancers = enhancers;
            this.TreasureBoxes = treasureBoxes;
            this.Points = points;
            this.VipPoint = vipPoint;
            this.MainQuest = mainQuest;
            this.FirstSituationInfo = firstSituationInfo;
            this.RankingEventOutlines = rankingEventOutlines;
            this.RecommendedSkuItems = recommendedSkuItems;
            this.Reinforcements = reinforcements;
            this.RallyAttacks = rallyAttacks;
            this.Notifications = notifications;
            this.Badges = badges;
            this.ChatGroups = chatGroups;
            this.ChatContents = chatContents;
            this.ChatSynchronizationMode = chatSynchronizationMode;
            this.AnnouncementInfo = announcementInfo;
            this.BlacklistUsers = blacklistUsers;
            this.WarEvents = warEvents;
            this.WorldAbility = worldAbility;
            this.CityWalkerReadInfos = cityWalkerReadInfos;
            this.IsPortableAccountRegistered = isPortableAccountRegistered;
            this.PaymentInfo = paymentInfo;
            this.CityBonusSneakers = cityBonusSneakers;
            this.Bookmarks = bookmarks;
            this.BookmarkCapacity = bookmarkCapacity;
            this.ReadValiantLevel = readValiantLevel;
            this.AcquiredLoginBonuses = acquiredLoginBonuses;
            this.AllianceMissionResults = allianceMissionResults;
            this.ColosseumInfo = colosseumInfo;
        }
        /// <summary>
        /// Runs once, before the type is first used, and registers the type's serialization layout
        /// with TypeRepository.
        /// </summary>
        static SyncDifferences()
        {
            // Each RecordFieldInfo gives the declared type, a snake_case wire name and the index
            // that Get and Set switch on, so all three must stay in step. For example, field 3 is
            // registered as SyncDifference<Job>[] named jobs, Get(3) returns Jobs, and Set(3, v)
            // casts v to SyncDifference<Job>[]. Renumbering an entry without updating both
            // accessors would read or write the wrong slot, or throw InvalidCastException in Set.
            // The lambda builds new instances through the parameterless constructor.
            TypeRepository.Register(typeof(SyncDifferences), new ComplexTypeInfo(typeof(SyncDifferences), new RecordFieldInfo[] { new RecordFieldInfo(typeof(SyncDifference<User>), "user", 0, false), new RecordFieldInfo(typeof(SyncDifference<World>), "world", 1, false), new RecordFieldInfo(typeof(SyncDifference<Position>), "city_position", 2, false), new RecordFieldInfo(typeof(SyncDifference<Job>[]), "jobs", 3, false), new RecordFieldInfo(typeof(SyncDifference<RecoverableValueSet>), "resources", 4, false), new RecordFieldInfo(typeof(SyncDifference<BuildingOutline>[]), "building_outlines", 5, false), new RecordFieldInfo(typeof(SyncDifference<AbilityLearning>[]), "researches", 6, false), new RecordFieldInfo(typeof(SyncDifference<ExpeditionCollectionStatus>[]), "expedition_collection_statuses", 7, false), new RecordFieldInfo(typeof(SyncDifference<Soldier>[]), "soldiers", 8, false), new RecordFieldInfo(typeof(SyncDifference<Soldier>[]), "wounded_soldiers", 9, false), new RecordFieldInfo(typeof(SyncDifference<Soldier>[]), "light_mode_wounded_soldiers", 10, false), new RecordFieldInfo(typeof(SyncDifference<Valiant>[]), "valiants", 11, false), new RecordFieldInfo(typeof(SyncDifference<ValiantTemplateUnlockInfo>[]), "valiant_template_unlock_informations", 12, false), new RecordFieldInfo(typeof(SyncDifference<ValiantCoreAbilityMasterId>[]), "unlocked_valiant_core_ability_master_ids", 13, false), new RecordFieldInfo(typeof(SyncDifference<EquipmentSuite>[]), "equipment_suites", 14, false), new RecordFieldInfo(typeof(SyncDifference<Consumable>[]), "consumables", 15, false), new RecordFieldInfo(typeof(SyncDifference<Consumable>[]), "used_vip_consumables", 16, false), new RecordFieldInfo(typeof(SyncDifference<Material>[]), "materials", 17, false), new RecordFieldInfo(typeof(SyncDifference<Equipment>[]), "equipments", 18, false), new RecordFieldInfo(typeof(SyncDifference<InventoryCapacity>), "equipment_capacity", 19, false), new RecordFieldInfo(typeof(SyncDifference<Enhancer>[]), "enhancers", 20, false), new RecordFieldInfo(typeof(SyncDifference<TreasureBox>[]), "treasure_boxes", 21, false), new RecordFieldInfo(typeof(SyncDifference<ParameterIndexedValue>[]), "points", 22, false), new RecordFieldInfo(typeof(SyncDifference<long>), "vip_point", 23, false), new RecordFieldInfo(typeof(SyncDifference<MainQuest>), "main_quest", 24, false), new RecordFieldInfo(typeof(SyncDifference<FirstSituationInfo>), "first_situation_info", 25, false), new RecordFieldInfo(typeof(SyncDifference<RankingEventOutline>[]), "ranking_event_outlines", 26, false), new RecordFieldInfo(typeof(SyncDifference<RecommendedSkuItem>[]), "recommended_sku_items", 27, false), new RecordFieldInfo(typeof(SyncDifference<Reinforcement>[]), "reinforcements", 28, false), new RecordFieldInfo(typeof(SyncDifference<RallyAttackInfo>[]), "rally_attacks", 29, false), new RecordFieldInfo(typeof(SyncDifference<Notification>[]), "notifications", 30, false), new RecordFieldInfo(typeof(SyncDifference<Badge>[]), "badges", 31, false), new RecordFieldInfo(typeof(SyncDifference<ChatGroup>[]), "chat_groups", 32, false), new RecordFieldInfo(typeof(SyncDifference<ChatContent>[]), "chat_contents", 33, false), new RecordFieldInfo(typeof(SyncDifference<ChatSynchronizationMode>), "chat_synchronization_mode", 34, false), new RecordFieldInfo(typeof(SyncDifference<AnnouncementInfo>), "announcement_info", 35, false), new RecordFieldInfo(typeof(SyncDifference<UserOutline>[]), "blacklist_users", 36, false), new RecordFieldInfo(typeof(SyncDifference<WarEvent>[]), "war_events", 37, false), new RecordFieldInfo(typeof(SyncDifference<WorldAbility>), "world_ability", 38, false), new RecordFieldInfo(typeof(SyncDifference<CityWalkerReadInfo>[]), "city_walker_read_infos", 39, false), new RecordFieldInfo(typeof(SyncDifference<bool>), "is_portable_account_registered", 40, false), new RecordFieldInfo(typeof(SyncDifference<PaymentInfo>), "payment_info", 41, false), new RecordFieldInfo(typeof(SyncDifference<CityBonusSneaker>[]), "city_bonus_sneakers", 42, false), new RecordFieldInfo(typeof(SyncDifference<Bookmark>[]), "bookmarks", 43, false), new RecordFieldInfo(typeof(SyncDifference<InventoryCapacity>), "bookmark_capacity", 44, false), new RecordFieldInfo(typeof(SyncDifference<int>), "read_valiant_level", 45, false), new RecordFieldInfo(typeof(SyncDifference<AcquiredLoginBonus>[]), "acquired_login_bonuses", 46, false), new RecordFieldInfo(typeof(SyncDifference<AllianceMissionResult>[]), "alliance_mission_results", 47, false), new RecordFieldInfo(typeof(SyncDifference<ColosseumInfo>), "colosseum_info", 48, false) }, -638797681, () => new SyncDifferences(), null));
        }
        /// <summary>
        /// Returns the slot at the registered index as an object. Index 3, for example, returns the
        /// Jobs array reference itself.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index) {
                case 0: return User;
                case 1: return World;
                case 2: return CityPosition;
                case 3: return Jobs;
                case 4: return Resources;
                case 5: return BuildingOutlines;
                case 6: return Researches;
                case 7: return ExpeditionCollectionStatuses;
                case 8: return Soldiers;
                case 9: return WoundedSoldiers;
                case 10: return LightModeWoundedSoldiers;
                case 11: return Valiants;
                case 12: return ValiantTemplateUnlockInformations;
                case 13: return UnlockedValiantCoreAbilityMasterIds;
                case 14: return EquipmentSuites;
                case 15: return Consumables;
                case 16: return UsedVipConsumables;
                case 17: return Materials;
                case 18: return Equipments;
                case 19: return EquipmentCapacity;
                case 20: return Enhancers;
                case 21: return TreasureBoxes;
                case 22: return Points;
                // Index 23 yields the SyncDifference<long> wrapper as an object, never a boxed
                // long, and GetNumber has no case for it either.
                case 23: return VipPoint;
                case 24: return MainQuest;
                case 25: return FirstSituationInfo;
                case 26: return RankingEventOutlines;
                case 27: return RecommendedSkuItems;
                case 28: return Reinforcements;
                case 29: return RallyAttacks;
                case 30: return Notifications;
                case 31: return Badges;
                case 32: return ChatGroups;
                case 33: return ChatContents;
                case 34: return ChatSynchronizationMode;
                case 35: return AnnouncementInfo;
                case 36: return BlacklistUsers;
                case 37: return WarEvents;
                case 38: return WorldAbility;
                case 39: return CityWalkerReadInfos;
                case 40: return IsPortableAccountRegistered;
                case 41: return PaymentInfo;
                case 42: return CityBonusSneakers;
                case 43: return Bookmarks;
                case 44: return BookmarkCapacity;
                case 45: return ReadValiantLevel;
                case 46: return AcquiredLoginBonuses;
                case 47: return AllianceMissionResults;
                case 48: return ColosseumInfo;
                // Any index outside 0 to 48 returns null, which the caller cannot tell apart from
                // an empty slot inside the range.
                default: return null;
            }
        }
        /// <summary>
        /// No slot is numeric, so every index, including the 49 valid ones, yields default(Number).
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index) {
                default: return default(Number);
            }
        }
        /// <summary>
        /// Writes the slot at the registered index. The explicit casts let null through but throw
        /// InvalidCastException when value is not of the slot's type, for example a
        /// SyncDifference&lt;User&gt; passed for index 3. Indices outside 0 to 48 match no case and
        /// are ignored. Unlike AddSyncDifference, array slots are replaced outright, not extended,
        /// and no repository is forwarded to the new value.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index) {
                case 0:
                    User = (SyncDifference<User>)value;
                    break;
                case 1:
                    World = (SyncDifference<World>)value;
                    break;
                case 2:
                    CityPosition = (SyncDifference<Position>)value;
                    break;
                case 3:
                    // Replaces the whole Jobs array, so earlier differences held in this slot are
                    // dropped.
                    Jobs = (SyncDifference<Job>[])value;
                    break;
                case 4:
                    Resources = (SyncDifference<RecoverableValueSet>)value;
                    break;
                case 5:
                    BuildingOutlines = (SyncDifference<BuildingOutline>[])value;
                    break;
                case 6:
                    Researches = (SyncDifference<AbilityLearning>[])value;
                    break;
                case 7:
                    ExpeditionCollectionStatuses = (SyncDifference<ExpeditionCollectionStatus>[])value;
                    break;
                case 8:
                    // Indices 8, 9 and 10 accept the same array type, so a value written to the
                    // wrong one of them is stored without error.
                    Soldiers = (SyncDifference<Soldier>[])value;
                    break;
                case 9:
                    WoundedSoldiers = (SyncDifference<Soldier>[])value;
                    break;
                case 10:
                    LightModeWoundedSoldiers = (SyncDifference<Soldier>[])value;
                    break;
                case 11:
                    Valiants = (SyncDifference<Valiant>[])value;
                    break;
                case 12:
                    ValiantTemplateUnlockInformations = (SyncDifference<ValiantTemplateUnlockInfo>[])value;
                    break;
                case 13:
                    UnlockedValiantCoreAbilityMasterIds = (SyncDifference<ValiantCoreAbilityMasterId>[])value;
                    break;
                case 14:
                    EquipmentSuites = (SyncDifference<EquipmentSuite>[])value;
                    break;
                case 15:
                    Consumables = (SyncDifference<Consumable>[])value;
                    break;
                case 16:
                    UsedVipConsumables = (SyncDifference<Consumable>[])value;
                    break;
                case 17:
                    Materials = (SyncDifference<Material>[])value;
                    break;
                case 18:
                    Equipments = (SyncDifference<Equipment>[])value;
                    break;
                case 19:
                    // Indices 19 and 44 both expect SyncDifference<InventoryCapacity>, so a value
                    // written to the wrong one of the two is stored without error.
                    EquipmentCapacity = (SyncDifference<InventoryCapacity>)value;
                    break;
                case 20:
                    Enhancers = (SyncDifference<Enhancer>[])value;
                    break;
                case 21:
                    TreasureBoxes = (SyncDifference<TreasureBox>[])value;
                    break;
                case 22:
                    Points = (SyncDifference<ParameterIndexedValue>[])value;
                    break;
                case 23:
                    VipPoint = (SyncDifference<long>)value;
                    break;
                case 24:
                    MainQuest = (SyncDifference<MainQuest>)value;
                    break;
                case 25:
                    FirstSituationInfo = (SyncDifference<FirstSituationInfo>)value;
                    break;
                case 26:
                    RankingEventOutlines = (SyncDifference<RankingEventOutline>[])value;
                    break;
                case 27:
                    RecommendedSkuItems = (SyncDifference<RecommendedSkuItem>[])value;
                    break;
                case 28:
                    Reinforcements = (SyncDifference<Reinforcement>[])value;
                    break;
                case 29:
                    RallyAttacks = (SyncDifference<RallyAttackInfo>[])value;
                    break;
                case 30:
                    Notifications = (SyncDifference<Notification>[])value;
                    break;
                case 31:
                    Badges = (SyncDifference<Badge>[])value;
                    break;
                case 32:
                    ChatGroups = (SyncDifference<ChatGroup>[])value;
                    break;
                case 33:
                    ChatContents = (SyncDifference<ChatContent>[])value;
                    break;
                case 34:
                    ChatSynchronizationMode = (SyncDifference<ChatSynchronizationMode>)value;
                    break;
                case 35:
                    AnnouncementInfo = (SyncDifference<AnnouncementInfo>)value;
                    break;
                case 36:
                    BlacklistUsers = (SyncDifference<UserOutline>[])value;
                    break;
                case 37:
                    WarEvents = (SyncDifference<WarEvent>[])value;
                    break;
                case 38:
                    WorldAbility = (SyncDifference<WorldAbility>)value;
                    break;
                case 39:
                    CityWalkerReadInfos = (SyncDifference<CityWalkerReadInfo>[])value;
                    break;
                case 40:
                    IsPortableAccountRegistered = (SyncDifference<bool>)value;
                    break;
                case 41:
                    PaymentInfo = (SyncDifference<PaymentInfo>)value;
                    break;
                case 42:
                    CityBonusSneakers = (SyncDifference<CityBonusSneaker>[])value;
                    break;
                case 43:
                    Bookmarks = (SyncDifference<Bookmark>[])value;
                    break;
                case 44:
                    BookmarkCapacity = (SyncDifference<InventoryCapacity>)value;
                    break;
                case 45:
                    ReadValiantLevel = (SyncDifference<int>)value;
                    break;
                case 46:
                    AcquiredLoginBonuses = (SyncDifference<AcquiredLoginBonus>[])value;
                    break;
                case 47:
                    AllianceMissionResults = (SyncDifference<AllianceMissionResult>[])value;
                    break;
                case 48:
                    ColosseumInfo = (SyncDifference<ColosseumInfo>)value;
                    break;
            }
        }
        /// <summary>
        /// There are no numeric slots, so the switch is empty and any call leaves the instance
        /// unchanged.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index) {
            }
        }
        /// <summary>
        /// Stores the SyncRepository and forwards it to 23 slots, each only if it is non-null now.
        /// The other slots, such as CityPosition, Researches, Consumables or Points, never receive
        /// it from here. Because the null checks run at call time, this call must come after the
        /// slots are filled. A difference added later through AddSyncDifference or Set gets no
        /// repository unless this is called again.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            // The repository is stored before forwarding, so the field holds it even when every
            // slot is null.
            _inventories = repository;
            // Each slot is checked for null first, so kinds that did not arrive are skipped.
            if (User != null) User.SetRepository(repository);
            if (World != null) World.SetRepository(repository);
            // Array slots are passed whole to a SetRepository call on the array. This must be an
            // extension method, since arrays have no such member of their own.
            if (Jobs != null) Jobs.SetRepository(repository);
            // Resources, WarEvents and ColosseumInfo receive the SyncRepository here but are not
            // in the MasterRepository list below.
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
            // MainQuest is a single-valued slot that receives both repositories.
            if (MainQuest != null) MainQuest.SetRepository(repository);
            if (RankingEventOutlines != null) RankingEventOutlines.SetRepository(repository);
            if (RecommendedSkuItems != null) RecommendedSkuItems.SetRepository(repository);
            if (Reinforcements != null) Reinforcements.SetRepository(repository);
            if (RallyAttacks != null) RallyAttacks.SetRepository(repository);
            if (ChatContents != null) ChatContents.SetRepository(repository);
            if (BlacklistUsers != null) BlacklistUsers.SetRepository(repository);
            if (WarEvents != null) WarEvents.SetRepository(repository);
            // User, World, MainQuest and WorldAbility are the only single-valued slots that
            // receive both repositories.
            if (WorldAbility != null) WorldAbility.SetRepository(repository);
            if (ColosseumInfo != null) ColosseumInfo.SetRepository(repository);
        }
        /// <summary>
        /// Returns the stored master repository, which stays null until
        /// IDependent&lt;MasterRepository&gt;.SetRepository has run.
        /// </summary>
        private MasterRepository MasterRepository
        {
            get {
                return _masters;
            }
        }
        /// <summary>
        /// Works like the SyncRepository overload but over a different set of 29 slots. It adds
        /// ValiantTemplateUnlockInformations, Consumables, UsedVipConsumables, Materials,
        /// TreasureBoxes, Notifications, CityBonusSneakers, AcquiredLoginBonuses and
        /// AllianceMissionResults, and leaves out Resources, WarEvents and ColosseumInfo. The two
        /// overloads are independent, so a caller needing both repositories must call each one
        /// after the slots are filled.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            // The repository is stored first, so the MasterRepository property returns it even if
            // no slot is present.
            _masters = repository;
            if (User != null) User.SetRepository(repository);
            if (World != null) World.SetRepository(repository);
            if (Jobs != null) Jobs.SetRepository(repository);
            if (BuildingOutlines != null) BuildingOutlines.SetRepository(repository);
            if (ExpeditionCollectionStatuses != null) ExpeditionCollectionStatuses.SetRepository(repository);
            if (Soldiers != null) Soldiers.SetRepository(repository);
            if (WoundedSoldiers != null) WoundedSoldiers.SetRepository(repository);
            if (LightModeWoundedSoldiers != null) LightModeWoundedSoldiers.SetRepository(repository);
            if (Valiants != null) Valiants.SetRepository(repository);
            // ValiantTemplateUnlockInformations receives only the master repository, never the
            // sync one.
            if (ValiantTemplateUnlockInformations != null) ValiantTemplateUnlockInformations.SetRepository(repository);
            if (EquipmentSuites != null) EquipmentSuites.SetRepository(repository);
            // Consumables, UsedVipConsumables and Materials, on the next lines, receive only the
            // master repository.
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
            // AllianceMissionResults ends the master list. It and AcquiredLoginBonuses and
            // CityBonusSneakers, just above, are forwarded only this repository.
            if (AllianceMissionResults != null) AllianceMissionResults.SetRepository(repository);
        }
        /// <summary>
        /// Lazily yields a SyncDifferenceItem for each non-null slot, pairing the PascalCase
        /// property name, not the snake_case wire name, with the slot's value. Because it is an
        /// iterator, slots are read while the caller enumerates. A slot changed before the
        /// enumeration reaches it shows its new value.
        /// </summary>
        IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
        {
            get {
                // Items come out in slot order, 0 to 48. An empty but non-null array is still
                // yielded, since only null is tested.
                if (User != null) yield return new SyncDifferenceItem("User", User);
                if (World != null) yield return new SyncDifferenceItem("World", World);
                if (CityPosition != null) yield return new SyncDifferenceItem("CityPosition", CityPosition);
                // An array slot is yielded as one item holding the whole array, not as one item
                // per element.
                if (Jobs != null) yield return new SyncDifferenceItem("Jobs", Jobs);
                if (Resources != null) yield return new SyncDifferenceItem("Resources", Resources);
                if (BuildingOutlines != null) yield return new SyncDifferenceItem("BuildingOutlines", BuildingOutlines);
                if (Researches != null) yield return new SyncDifferenceItem("Researches", Researches);
                if (ExpeditionCollectionStatuses != null) yield return new SyncDifferenceItem("ExpeditionCollectionStatuses", ExpeditionCollectionStatuses);
                if (Soldiers != null) yield return new SyncDifferenceItem("Soldiers", Soldiers);
                if (WoundedSoldiers != null) yield return new SyncDifferenceItem("WoundedSoldiers", WoundedSoldiers);
                if (LightModeWoundedSoldiers != null) yield return new SyncDifferenceItem("LightModeWoundedSoldiers", LightModeWoundedSoldiers);
                if (Valiants != null) yield return new SyncDifferenceItem("Valiants", Valiants);
                if (ValiantTemplateUnlockInformations != null) yield return new SyncDifferenceItem("ValiantTemplateUnlockInformations", ValiantTemplateUnlockInformations);
                if (UnlockedValiantCoreAbilityMasterIds != null) yield return new SyncDifferenceItem("UnlockedValiantCoreAbilityMasterIds", UnlockedValiantCoreAbilityMasterIds);
                if (EquipmentSuites != null) yield return new SyncDifferenceItem("EquipmentSuites", EquipmentSuites);
                if (Consumables != null) yield return new SyncDifferenceItem("Consumables", Consumables);
                if (UsedVipConsumables != null) yield return new SyncDifferenceItem("UsedVipConsumables", UsedVipConsumables);
                if (Materials != null) yield return new SyncDifferenceItem("Materials", Materials);
                if (Equipments != null) yield return new SyncDifferenceItem("Equipments", Equipments);
                if (EquipmentCapacity != null) yield return new SyncDifferenceItem("EquipmentCapacity", EquipmentCapacity);
                if (Enhancers != null) yield return new SyncDifferenceItem("Enhancers", Enhancers);
                if (TreasureBoxes != null) yield return new SyncDifferenceItem("TreasureBoxes", TreasureBoxes);
                if (Points != null) yield return new SyncDifferenceItem("Points", Points);
                // VipPoint is tested as a wrapper against null, so a difference that carries 0 is
                // still yielded.
                if (VipPoint != null) yield return new SyncDifferenceItem("VipPoint", VipPoint);
                if (MainQuest != null) yield return new SyncDifferenceItem("MainQuest", MainQuest);
                if (FirstSituationInfo != null) yield return new SyncDifferenceItem("FirstSituationInfo", FirstSituationInfo);
                if (RankingEventOutlines != null) yield return new SyncDifferenceItem("RankingEventOutlines", RankingEventOutlines);
                if (RecommendedSkuItems != null) yield return new SyncDifferenceItem("RecommendedSkuItems", RecommendedSkuItems);
                if (Reinforcements != null) yield return new SyncDifferenceItem("Reinforcements", Reinforcements);
                if (RallyAttacks != null) yield return new SyncDifferenceItem("RallyAttacks", RallyAttacks);
                if (Notifications != null) yield return new SyncDifferenceItem("Notifications", Notifications);
                if (Badges != null) yield return new SyncDifferenceItem("Badges", Badges);
                if (ChatGroups != null) yield return new SyncDifferenceItem("ChatGroups", ChatGroups);
                if (ChatContents != null) yield return new SyncDifferenceItem("ChatContents", ChatContents);
                if (ChatSynchronizationMode != null) yield return new SyncDifferenceItem("ChatSynchronizationMode", ChatSynchronizationMode);
                if (AnnouncementInfo != null) yield return new SyncDifferenceItem("AnnouncementInfo", AnnouncementInfo);
                if (BlacklistUsers != null) yield return new SyncDifferenceItem("BlacklistUsers", BlacklistUsers);
                if (WarEvents != null) yield return new SyncDifferenceItem("WarEvents", WarEvents);
                if (WorldAbility != null) yield return new SyncDifferenceItem("WorldAbility", WorldAbility);
                if (CityWalkerReadInfos != null) yield return new SyncDifferenceItem("CityWalkerReadInfos", CityWalkerReadInfos);
                if (IsPortableAccountRegistered != null) yield return new SyncDifferenceItem("IsPortableAccountRegistered", IsPortableAccountRegistered);
                if (PaymentInfo != null) yield return new SyncDifferenceItem("PaymentInfo", PaymentInfo);
                if (CityBonusSneakers != null) yield return new SyncDifferenceItem("CityBonusSneakers", CityBonusSneakers);
                if (Bookmarks != null) yield return new SyncDifferenceItem("Bookmarks", Bookmarks);
                if (BookmarkCapacity != null) yield return new SyncDifferenceItem("BookmarkCapacity", BookmarkCapacity);
                if (ReadValiantLevel != null) yield return new SyncDifferenceItem("ReadValiantLevel", ReadValiantLevel);
                if (AcquiredLoginBonuses != null) yield return new SyncDifferenceItem("AcquiredLoginBonuses", AcquiredLoginBonuses);
                if (AllianceMissionResults != null) yield return new SyncDifferenceItem("AllianceMissionResults", AllianceMissionResults);
                // Last slot, index 48. When every slot is null the sequence is empty.
                if (ColosseumInfo != null) yield return new SyncDifferenceItem("ColosseumInfo", ColosseumInfo);
            }
        }
    }
}
