/*
 * Holds one batch of sync differences, with one optional property per synced kind; a null property
 * means that kind is absent from the batch. Instances are filled in one of three ways: by the
 * constructors, which deep-clone every non-null argument; by the index-based Get and Set that the
 * static constructor's registration describes; or one difference at a time by AddSyncDifference,
 * which replaces single-valued kinds and passes list kinds to ArrayConcat. The Items iterator then
 * walks the non-null properties in declaration order. The two SetRepository methods store a
 * repository and forward it to a fixed subset of the properties, so they only reach values already
 * assigned when they run.
 */
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Repository;
using GeneratedCommon.Reflection;
using GeneratedCommon.Dependency;

namespace Belsavio.DataModels
{
    /// <summary>
    /// Every synced kind appears in several parallel places that must agree: the property list, the
    /// constructor parameters, the registered field list with its indexes, and the Get, Set, Items
    /// and AddSyncDifference switches. Adding or reordering a kind means changing each of them. The
    /// registered index 0 to 44 is the same number the Get and Set switches dispatch on.
    /// </summary>
    public class SyncDifferences : IRecordAccessor, ISyncDifferenceResponse, IDependent<MasterRepository>, IDependent<SyncRepository>
    {
        /// <summary>
        /// Holds the last repository passed to the explicit
        /// IDependent&lt;MasterRepository&gt;.SetRepository. It stays null until that call and is
        /// protected, so derived classes can read it.
        /// </summary>
        protected MasterRepository _masters;
        /// <summary>
        /// Holds the last SyncRepository passed to IDependent&lt;SyncRepository&gt;.SetRepository.
        /// It stays null until that call and is protected like the master field.
        /// </summary>
        protected SyncRepository _inventories;

        /// <summary>
        /// AddSyncDifference replaces a single-valued kind such as this one wholesale, so only the
        /// most recent difference for it survives. Null means the kind is absent, and Items skips
        /// it.
        /// </summary>
        public SyncDifference<User> User { get; set; }
        public SyncDifference<World> World { get; set; }
        public SyncDifference<Position> CityPosition { get; set; }
        /// <summary>
        /// AddSyncDifference builds up list kinds like Jobs by calling ArrayConcat on the current
        /// array, which is null on a fresh instance. The main constructor instead snapshots a whole
        /// sequence into a new array.
        /// </summary>
        public SyncDifference<Job>[] Jobs { get; set; }
        public SyncDifference<RecoverableValueSet> Resources { get; set; }
        public SyncDifference<BuildingOutline>[] BuildingOutlines { get; set; }
        public SyncDifference<AbilityLearning>[] Researches { get; set; }
        public SyncDifference<Soldier>[] Soldiers { get; set; }
        /// <summary>
        /// Soldiers, WoundedSoldiers and LightModeWoundedSoldiers share the element type
        /// SyncDifference&lt;Soldier&gt;, so the type alone cannot tell them apart. The index in
        /// Set, or the SyncRepositoryProperties value in AddSyncDifference, picks which list
        /// receives a value.
        /// </summary>
        public SyncDifference<Soldier>[] WoundedSoldiers { get; set; }
        public SyncDifference<Soldier>[] LightModeWoundedSoldiers { get; set; }
        public SyncDifference<Valiant>[] Valiants { get; set; }
        public SyncDifference<EquipmentSuite>[] EquipmentSuites { get; set; }
        public SyncDifference<Consumable>[] Consumables { get; set; }
        /// <summary>
        /// UsedVipConsumables has the same element type as Consumables, so putting a value in the
        /// wrong one compiles and casts without error. Only the chosen index or property keeps the
        /// two separate.
        /// </summary>
        public SyncDifference<Consumable>[] UsedVipConsumables { get; set; }
        public SyncDifference<Material>[] Materials { get; set; }
        public SyncDifference<Equipment>[] Equipments { get; set; }
        /// <summary>
        /// EquipmentCapacity and BookmarkCapacity both wrap InventoryCapacity, at index 16 and 40
        /// respectively. Like the soldier lists, they are told apart only by slot.
        /// </summary>
        public SyncDifference<InventoryCapacity> EquipmentCapacity { get; set; }
        public SyncDifference<Enhancer>[] Enhancers { get; set; }
        public SyncDifference<TreasureBox>[] TreasureBoxes { get; set; }
        public SyncDifference<ParameterIndexedValue>[] Points { get; set; }
        /// <summary>
        /// VipPoint, IsPortableAccountRegistered and ReadValiantLevel wrap value types. The wrapper
        /// itself is a reference type, as the as casts in AddSyncDifference require, so these
        /// properties can still be null and are skipped like the others.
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
        public SyncDifference<AnnouncementInfo> AnnouncementInfo { get; set; }
        public SyncDifference<UserOutline>[] BlacklistUsers { get; set; }
        public SyncDifference<WarEvent>[] WarEvents { get; set; }
        public SyncDifference<WorldAbility> WorldAbility { get; set; }
        public SyncDifference<CityWalkerReadInfo>[] CityWalkerReadInfos { get; set; }
        public SyncDifference<bool> IsPortableAccountRegistered { get; set; }
        public SyncDifference<PaymentInfo> PaymentInfo { get; set; }
        public SyncDifference<CityBonusSneaker>[] CityBonusSneakers { get; set; }
        public SyncDifference<Bookmark>[] Bookmarks { get; set; }
        public SyncDifference<InventoryCapacity> BookmarkCapacity { get; set; }
        public SyncDifference<int> ReadValiantLevel { get; set; }
        public SyncDifference<AcquiredLoginBonus>[] AcquiredLoginBonuses { get; set; }
        public SyncDifference<AllianceMissionResult>[] AllianceMissionResults { get; set; }
        public SyncDifference<ColosseumInfo> ColosseumInfo { get; set; }

        /// <summary>
        /// Leaves every property and both repository fields null. This is the instance the
        /// registered New factory returns, to be populated afterwards.
        /// </summary>
        public SyncDifferences() {}
        /// <summary>
        /// Builds an instance from explicit parts, with one parameter per kind in the same order as
        /// the registered indexes. List parameters are typed IEnumerable, so either arrays or
        /// deferred queries can be passed.
        /// </summary>
        public SyncDifferences(
            SyncDifference<User> user,
            SyncDifference<World> world,
            SyncDifference<Position> cityPosition,
            IEnumerable<SyncDifference<Job>> jobs,
            SyncDifference<RecoverableValueSet> resources,
            IEnumerable<SyncDifference<BuildingOutline>> buildingOutlines,
            IEnumerable<SyncDifference<AbilityLearning>> researches,
            IEnumerable<SyncDifference<Soldier>> soldiers,
            IEnumerable<SyncDifference<Soldier>> woundedSoldiers,
            IEnumerable<SyncDifference<Soldier>> lightModeWoundedSoldiers,
            IEnumerable<SyncDifference<Valiant>> valiants,
            IEnumerable<SyncDifference<EquipmentSuite>> equipmentSuites,
            IEnumerable<SyncDifference<Consumable>> consumables,
            IEnumerable<SyncDifference<Consumable>> usedVipConsumables,
            IEnumerable<SyncDifference<Material>> materials,
            IEnumerable<SyncDifference<Equipment>> equipments,
            SyncDifference<InventoryCapacity> equipmentCapacity,
            IEnumerable<SyncDifference<Enhancer>> enhancers,
            IEnumerable<SyncDifference<TreasureBox>> treasureBoxes,
            IEnumerable<SyncDifference<ParameterIndexedValue>> points,
            SyncDifference<long> vipPoint,
            SyncDifference<MainQuest> mainQuest,
            SyncDifference<FirstSituationInfo> firstSituationInfo,
            IEnumerable<SyncDifference<RankingEventOutline>> rankingEventOutlines,
            IEnumerable<SyncDifference<RecommendedSkuItem>> recommendedSkuItems,
            IEnumerable<SyncDifference<Reinforcement>> reinforcements,
            IEnumerable<SyncDifference<RallyAttackInfo>> rallyAttacks,
            IEnumerable<SyncDifference<Notification>> notifications,
            IEnumerable<SyncDifference<Badge>> badges,
            IEnumerable<SyncDifference<ChatGroup>> chatGroups,
            IEnumerable<SyncDifference<ChatContent>> chatContents,
            SyncDifference<AnnouncementInfo> announcementInfo,
            IEnumerable<SyncDifference<UserOutline>> blacklistUsers,
            IEnumerable<SyncDifference<WarEvent>> warEvents,
            SyncDifference<WorldAbility> worldAbility,
            IEnumerable<SyncDifference<CityWalkerReadInfo>> cityWalkerReadInfos,
            SyncDifference<bool> isPortableAccountRegistered,
            SyncDifference<PaymentInfo> paymentInfo,
            IEnumerable<SyncDifference<CityBonusSneaker>> cityBonusSneakers,
            IEnumerable<SyncDifference<Bookmark>> bookmarks,
            SyncDifference<InventoryCapacity> bookmarkCapacity,
            SyncDifference<int> readValiantLevel,
            IEnumerable<SyncDifference<AcquiredLoginBonus>> acquiredLoginBonuses,
            IEnumerable<SyncDifference<AllianceMissionResult>> allianceMissionResults,
            SyncDifference<ColosseumInfo> colosseumInfo)
        {
            // Each non-null argument is deep-cloned, so later changes to the caller's objects do
            // not show through this instance. A null argument leaves the property null rather than
            // creating an empty value.
            if (user != null) User = user.DeepClone();
            if (world != null) World = world.DeepClone();
            if (cityPosition != null) CityPosition = cityPosition.DeepClone();
            // The sequence is enumerated once here, each element is passed through DeepClone, and
            // ToArray fixes the result. An empty sequence yields an empty array, which Items still
            // reports; a null sequence yields null, which Items skips.
            if (jobs != null) Jobs = jobs.Select(a => a.DeepClone()).ToArray();
            if (resources != null) Resources = resources.DeepClone();
            if (buildingOutlines != null) BuildingOutlines = buildingOutlines.Select(a => a.DeepClone()).ToArray();
            if (researches != null) Researches = researches.Select(a => a.DeepClone()).ToArray();
            if (soldiers != null) Soldiers = soldiers.Select(a => a.DeepClone()).ToArray();
            if (woundedSoldiers != null) WoundedSoldiers = woundedSoldiers.Select(a => a.DeepClone()).ToArray();
            if (lightModeWoundedSoldiers != null) LightModeWoundedSoldiers = lightModeWoundedSoldiers.Select(a => a.DeepClone()).ToArray();
            if (valiants != null) Valiants = valiants.Select(a => a.DeepClone()).ToArray();
            if (equipmentSuites != null) EquipmentSuites = equipmentSuites.Select(a => a.DeepClone()).ToArray();
            if (consumables != null) Consumables = consumables.Select(a => a.DeepClone()).ToArray();
            if (usedVipConsumables != null) UsedVipConsumables = usedVipConsumables.Select(a => a.DeepClone()).ToArray();
            if (materials != null) Materials = materials.Select(a => a.DeepClone()).ToArray();
            if (equipments != null) Equipments = equipments.Select(a => a.DeepClone()).ToArray();
            if (equipmentCapacity != null) EquipmentCapacity = equipmentCapacity.DeepClone();
            if (enhancers != null) Enhancers = enhancers.Select(a => a.DeepClone()).ToArray();
            if (treasureBoxes != null) TreasureBoxes = treasureBoxes.Select(a => a.DeepClone()).ToArray();
            if (points != null) Points = points.Select(a => a.DeepClone()).ToArray();
            if (vipPoint != null) VipPoint = vipPoint.DeepClone();
            if (mainQuest != null) MainQuest = mainQuest.DeepClone();
            if (firstSituationInfo != null) FirstSituationInfo = firstSituationInfo.DeepClone();
            if (rankingEventOutlines != null) RankingEventOutlines = rankingEventOutlines.Select(a => a.DeepClone()).ToArray();
            if (recommendedSkuItems != null) RecommendedSkuItems = recommendedSkuItems.Select(a => a.DeepClone()).ToArray();
            if (reinforcements != null) Reinforcements = reinforcements.Select(a => a.DeepClone()).ToArray();
            if (rallyAttacks != null) RallyAttacks = rallyAttacks.Select(a => a.DeepClone()).ToArray();
            if (notifications != null) Notifications = notifications.Select(a => a.DeepClone()).ToArray();
            if (badges != null) Badges = badges.Select(a => a.DeepClone()).ToArray();
            if (chatGroups != null) ChatGroups = chatGroups.Select(a => a.DeepClone()).ToArray();
            if (chatContents != null) ChatContents = chatContents.Select(a => a.DeepClone()).ToArray();
            if (announcementInfo != null) AnnouncementInfo = announcementInfo.DeepClone();
            if (blacklistUsers != null) BlacklistUsers = blacklistUsers.Select(a => a.DeepClone()).ToArray();
            if (warEvents != null) WarEvents = warEvents.Select(a => a.DeepClone()).ToArray();
            if (worldAbility != null) WorldAbility = worldAbility.DeepClone();
            if (cityWalkerReadInfos != null) CityWalkerReadInfos = cityWalkerReadInfos.Select(a => a.DeepClone()).ToArray();
            if (isPortableAccountRegistered != null) IsPortableAccountRegistered = isPortableAccountRegistered.DeepClone();
            if (paymentInfo != null) PaymentInfo = paymentInfo.DeepClone();
            if (cityBonusSneakers != null) CityBonusSneakers = cityBonusSneakers.Select(a => a.DeepClone()).ToArray();
            if (bookmarks != null) Bookmarks = bookmarks.Select(a => a.DeepClone()).ToArray();
            if (bookmarkCapacity != null) BookmarkCapacity = bookmarkCapacity.DeepClone();
            if (readValiantLevel != null) ReadValiantLevel = readValiantLevel.DeepClone();
            if (acquiredLoginBonuses != null) AcquiredLoginBonuses = acquiredLoginBonuses.Select(a => a.DeepClone()).ToArray();
            if (allianceMissionResults != null) AllianceMissionResults = allianceMissionResults.Select(a => a.DeepClone()).ToArray();
            // ColosseumInfo is the last slot, at index 44. A new kind must take the same position
            // in this parameter list, in this body and in the copy constructor's argument list.
            if (colosseumInfo != null) ColosseumInfo = colosseumInfo.DeepClone();
        }

        /// <summary>
        /// Copies another instance by feeding its properties into the main constructor, so every
        /// present value is deep-cloned again and every array is rebuilt from IEnumerable. A null x
        /// throws NullReferenceException when its first property is read, before anything here is
        /// set. The repositories held by x are not carried over, so the copy needs its own
        /// SetRepository calls.
        /// </summary>
        public SyncDifferences(SyncDifferences x)
            : this(
                x.User,
                x.World,
                x.CityPosition,
                x.Jobs,
                x.Resources,
                x.BuildingOutlines,
                x.Researches,
                x.Soldiers,
                x.WoundedSoldiers,
                x.LightModeWoundedSoldiers,
                x.Valiants,
                x.EquipmentSuites,
                x.Consumables,
                x.UsedVipConsumables,
                x.Materials,
                x.Equipments,
                x.EquipmentCapacity,
                x.Enhancers,
                x.TreasureBoxes,
                x.Points,
                x.VipPoint,
                x.MainQuest,
                x.FirstSituationInfo,
                x.RankingEventOutlines,
                x.RecommendedSkuItems,
                x.Reinforcements,
                x.RallyAttacks,
                x.Notifications,
                x.Badges,
                x.ChatGroups,
                x.ChatContents,
                x.AnnouncementInfo,
                x.BlacklistUsers,
                x.WarEvents,
                x.WorldAbility,
                x.CityWalkerReadInfos,
                x.IsPortableAccountRegistered,
                x.PaymentInfo,
                x.CityBonusSneakers,
                x.Bookmarks,
                x.BookmarkCapacity,
                x.ReadValiantLevel,
                x.AcquiredLoginBonuses,
                x.AllianceMissionResults,
                x.ColosseumInfo)
        {}

        /// <summary>
        /// Runs once, before the type is first used, and registers how the type is read and written
        /// by index. Each RecordFieldInfo pairs a property type, a snake_case field name and an
        /// index, and that index must equal the property's case number in Get and Set. For example,
        /// soldiers at index 7 maps to case 7, Soldiers; swapping two indexes here would route
        /// values into the wrong property or fail the cast in Set.
        /// </summary>
        static SyncDifferences()
        {
            // The names here are snake_case, while Items reports PascalCase property names, so
            // city_position here is CityPosition in Items. The list has 45 entries, numbered 0 to
            // 44 with no gaps, and New is supplied as the factory for empty instances.
            TypeRepository.Register(typeof(SyncDifferences), new ComplexTypeInfo(typeof(SyncDifferences),
                new[] {
                    new RecordFieldInfo(typeof(SyncDifference<User>), "user", 0),
                    new RecordFieldInfo(typeof(SyncDifference<World>), "world", 1),
                    new RecordFieldInfo(typeof(SyncDifference<Position>), "city_position", 2),
                    new RecordFieldInfo(typeof(SyncDifference<Job>[]), "jobs", 3),
                    new RecordFieldInfo(typeof(SyncDifference<RecoverableValueSet>), "resources", 4),
                    new RecordFieldInfo(typeof(SyncDifference<BuildingOutline>[]), "building_outlines", 5),
                    new RecordFieldInfo(typeof(SyncDifference<AbilityLearning>[]), "researches", 6),
                    new RecordFieldInfo(typeof(SyncDifference<Soldier>[]), "soldiers", 7),
                    new RecordFieldInfo(typeof(SyncDifference<Soldier>[]), "wounded_soldiers", 8),
                    new RecordFieldInfo(typeof(SyncDifference<Soldier>[]), "light_mode_wounded_soldiers", 9),
                    new RecordFieldInfo(typeof(SyncDifference<Valiant>[]), "valiants", 10),
                    new RecordFieldInfo(typeof(SyncDifference<EquipmentSuite>[]), "equipment_suites", 11),
                    new RecordFieldInfo(typeof(SyncDifference<Consumable>[]), "consumables", 12),
                    new RecordFieldInfo(typeof(SyncDifference<Consumable>[]), "used_vip_consumables", 13),
                    new RecordFieldInfo(typeof(SyncDifference<Material>[]), "materials", 14),
                    new RecordFieldInfo(typeof(SyncDifference<Equipment>[]), "equipments", 15),
                    new RecordFieldInfo(typeof(SyncDifference<InventoryCapacity>), "equipment_capacity", 16),
                    new RecordFieldInfo(typeof(SyncDifference<Enhancer>[]), "enhancers", 17),
                    new RecordFieldInfo(typeof(SyncDifference<TreasureBox>[]), "treasure_boxes", 18),
                    new RecordFieldInfo(typeof(SyncDifference<ParameterIndexedValue>[]), "points", 19),
                    new RecordFieldInfo(typeof(SyncDifference<long>), "vip_point", 20),
                    new RecordFieldInfo(typeof(SyncDifference<MainQuest>), "main_quest", 21),
                    new RecordFieldInfo(typeof(SyncDifference<FirstSituationInfo>), "first_situation_info", 22),
                    new RecordFieldInfo(typeof(SyncDifference<RankingEventOutline>[]), "ranking_event_outlines", 23),
                    new RecordFieldInfo(typeof(SyncDifference<RecommendedSkuItem>[]), "recommended_sku_items", 24),
                    new RecordFieldInfo(typeof(SyncDifference<Reinforcement>[]), "reinforcements", 25),
                    new RecordFieldInfo(typeof(SyncDifference<RallyAttackInfo>[]), "rally_attacks", 26),
                    new RecordFieldInfo(typeof(SyncDifference<Notification>[]), "notifications", 27),
                    new RecordFieldInfo(typeof(SyncDifference<Badge>[]), "badges", 28),
                    new RecordFieldInfo(typeof(SyncDifference<ChatGroup>[]), "chat_groups", 29),
                    new RecordFieldInfo(typeof(SyncDifference<ChatContent>[]), "chat_contents", 30),
                    new RecordFieldInfo(typeof(SyncDifference<AnnouncementInfo>), "announcement_info", 31),
                    new RecordFieldInfo(typeof(SyncDifference<UserOutline>[]), "blacklist_users", 32),
                    new RecordFieldInfo(typeof(SyncDifference<WarEvent>[]), "war_events", 33),
                    new RecordFieldInfo(typeof(SyncDifference<WorldAbility>), "world_ability", 34),
                    new RecordFieldInfo(typeof(SyncDifference<CityWalkerReadInfo>[]), "city_walker_read_infos", 35),
                    new RecordFieldInfo(typeof(SyncDifference<bool>), "is_portable_account_registered", 36),
                    new RecordFieldInfo(typeof(SyncDifference<PaymentInfo>), "payment_info", 37),
                    new RecordFieldInfo(typeof(SyncDifference<CityBonusSneaker>[]), "city_bonus_sneakers", 38),
                    new RecordFieldInfo(typeof(SyncDifference<Bookmark>[]), "bookmarks", 39),
                    new RecordFieldInfo(typeof(SyncDifference<InventoryCapacity>), "bookmark_capacity", 40),
                    new RecordFieldInfo(typeof(SyncDifference<int>), "read_valiant_level", 41),
                    new RecordFieldInfo(typeof(SyncDifference<AcquiredLoginBonus>[]), "acquired_login_bonuses", 42),
                    new RecordFieldInfo(typeof(SyncDifference<AllianceMissionResult>[]), "alliance_mission_results", 43),
                    new RecordFieldInfo(typeof(SyncDifference<ColosseumInfo>), "colosseum_info", 44),
                },
                514022749,
                New,
                null
            ));
        }
        
        /// <summary>
        /// Serves as the factory handed to the type registration and returns an instance with every
        /// property null, exactly as the parameterless constructor does.
        /// </summary>
        private static SyncDifferences New()
        {
            return new SyncDifferences();
        }

        /// <summary>
        /// Reads a property by its registered index and returns the stored reference itself, not a
        /// clone, so a returned array is shared with this instance. An index outside 0 to 44
        /// returns null, which cannot be told apart from a valid index whose property is absent.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            // Case numbers follow the RecordFieldInfo indexes in the static constructor. For
            // example, Get(20) returns VipPoint because vip_point is registered with index 20.
            switch (index) {
                case 0: return User;
                case 1: return World;
                case 2: return CityPosition;
                case 3: return Jobs;
                case 4: return Resources;
                case 5: return BuildingOutlines;
                case 6: return Researches;
                case 7: return Soldiers;
                case 8: return WoundedSoldiers;
                case 9: return LightModeWoundedSoldiers;
                case 10: return Valiants;
                case 11: return EquipmentSuites;
                case 12: return Consumables;
                case 13: return UsedVipConsumables;
                case 14: return Materials;
                case 15: return Equipments;
                case 16: return EquipmentCapacity;
                case 17: return Enhancers;
                case 18: return TreasureBoxes;
                case 19: return Points;
                case 20: return VipPoint;
                case 21: return MainQuest;
                case 22: return FirstSituationInfo;
                case 23: return RankingEventOutlines;
                case 24: return RecommendedSkuItems;
                case 25: return Reinforcements;
                case 26: return RallyAttacks;
                case 27: return Notifications;
                case 28: return Badges;
                case 29: return ChatGroups;
                case 30: return ChatContents;
                case 31: return AnnouncementInfo;
                case 32: return BlacklistUsers;
                case 33: return WarEvents;
                case 34: return WorldAbility;
                case 35: return CityWalkerReadInfos;
                case 36: return IsPortableAccountRegistered;
                case 37: return PaymentInfo;
                case 38: return CityBonusSneakers;
                case 39: return Bookmarks;
                case 40: return BookmarkCapacity;
                case 41: return ReadValiantLevel;
                case 42: return AcquiredLoginBonuses;
                case 43: return AllianceMissionResults;
                case 44: return ColosseumInfo;
                // Unknown indexes, including negative ones, fall through to null instead of
                // throwing.
                default: return null;
            }
        }

        /// <summary>
        /// Writes a property by registered index, casting the value to that property's exact type.
        /// A value of the wrong type throws InvalidCastException, while null is accepted and clears
        /// the property, and unknown indexes are ignored. Nothing is cloned or forwarded to a
        /// repository, so a value set after SetRepository has run does not receive it.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            // Case numbers must mirror those in Get. Set(2, v) and Get(2) both address
            // CityPosition, so a round trip returns the same reference v.
            switch (index) {
                case 0: User = (SyncDifference<User>)value; break;
                case 1: World = (SyncDifference<World>)value; break;
                case 2: CityPosition = (SyncDifference<Position>)value; break;
                // List slots take a whole array. A single SyncDifference<Job> passed for index 3
                // fails the cast; appending one difference at a time is done only by
                // AddSyncDifference.
                case 3: Jobs = (SyncDifference<Job>[])value; break;
                case 4: Resources = (SyncDifference<RecoverableValueSet>)value; break;
                case 5: BuildingOutlines = (SyncDifference<BuildingOutline>[])value; break;
                case 6: Researches = (SyncDifference<AbilityLearning>[])value; break;
                case 7: Soldiers = (SyncDifference<Soldier>[])value; break;
                case 8: WoundedSoldiers = (SyncDifference<Soldier>[])value; break;
                case 9: LightModeWoundedSoldiers = (SyncDifference<Soldier>[])value; break;
                case 10: Valiants = (SyncDifference<Valiant>[])value; break;
                case 11: EquipmentSuites = (SyncDifference<EquipmentSuite>[])value; break;
                case 12: Consumables = (SyncDifference<Consumable>[])value; break;
                case 13: UsedVipConsumables = (SyncDifference<Consumable>[])value; break;
                case 14: Materials = (SyncDifference<Material>[])value; break;
                case 15: Equipments = (SyncDifference<Equipment>[])value; break;
                case 16: EquipmentCapacity = (SyncDifference<InventoryCapacity>)value; break;
                case 17: Enhancers = (SyncDifference<Enhancer>[])value; break;
                case 18: TreasureBoxes = (SyncDifference<TreasureBox>[])value; break;
                case 19: Points = (SyncDifference<ParameterIndexedValue>[])value; break;
                case 20: VipPoint = (SyncDifference<long>)value; break;
                case 21: MainQuest = (SyncDifference<MainQuest>)value; break;
                case 22: FirstSituationInfo = (SyncDifference<FirstSituationInfo>)value; break;
                case 23: RankingEventOutlines = (SyncDifference<RankingEventOutline>[])value; break;
                case 24: RecommendedSkuItems = (SyncDifference<RecommendedSkuItem>[])value; break;
                case 25: Reinforcements = (SyncDifference<Reinforcement>[])value; break;
                case 26: RallyAttacks = (SyncDifference<RallyAttackInfo>[])value; break;
                case 27: Notifications = (SyncDifference<Notification>[])value; break;
                case 28: Badges = (SyncDifference<Badge>[])value; break;
                case 29: ChatGroups = (SyncDifference<ChatGroup>[])value; break;
                case 30: ChatContents = (SyncDifference<ChatContent>[])value; break;
                case 31: AnnouncementInfo = (SyncDifference<AnnouncementInfo>)value; break;
                case 32: BlacklistUsers = (SyncDifference<UserOutline>[])value; break;
                case 33: WarEvents = (SyncDifference<WarEvent>[])value; break;
                case 34: WorldAbility = (SyncDifference<WorldAbility>)value; break;
                case 35: CityWalkerReadInfos = (SyncDifference<CityWalkerReadInfo>[])value; break;
                case 36: IsPortableAccountRegistered = (SyncDifference<bool>)value; break;
                case 37: PaymentInfo = (SyncDifference<PaymentInfo>)value; break;
                case 38: CityBonusSneakers = (SyncDifference<CityBonusSneaker>[])value; break;
                case 39: Bookmarks = (SyncDifference<Bookmark>[])value; break;
                case 40: BookmarkCapacity = (SyncDifference<InventoryCapacity>)value; break;
                // Index 41 expects SyncDifference<int>. A SyncDifference<long> fails the cast,
                // because the wrapper types differ even though both hold integers.
                case 41: ReadValiantLevel = (SyncDifference<int>)value; break;
                case 42: AcquiredLoginBonuses = (SyncDifference<AcquiredLoginBonus>[])value; break;
                case 43: AllianceMissionResults = (SyncDifference<AllianceMissionResult>[])value; break;
                case 44: ColosseumInfo = (SyncDifference<ColosseumInfo>)value; break;
            }
        }

        /// <summary>
        /// Yields one SyncDifferenceItem per non-null property, in declaration order, each labelled
        /// with the property's name. Because this is an iterator, properties are read during
        /// enumeration rather than when Items is fetched. Changes made in between therefore show
        /// up, and every new enumeration reads the properties again.
        /// </summary>
        IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items {
            get {
                // Only null is filtered out. An empty array, such as a Jobs of length zero, is
                // still yielded, so consumers can tell an empty list from an absent kind.
                if (User != null)
                    yield return new SyncDifferenceItem("User", User);
                if (World != null)
                    yield return new SyncDifferenceItem("World", World);
                if (CityPosition != null)
                    yield return new SyncDifferenceItem("CityPosition", CityPosition);
                if (Jobs != null)
                    yield return new SyncDifferenceItem("Jobs", Jobs);
                if (Resources != null)
                    yield return new SyncDifferenceItem("Resources", Resources);
                if (BuildingOutlines != null)
                    yield return new SyncDifferenceItem("BuildingOutlines", BuildingOutlines);
                if (Researches != null)
                    yield return new SyncDifferenceItem("Researches", Researches);
                if (Soldiers != null)
                    yield return new SyncDifferenceItem("Soldiers", Soldiers);
                if (WoundedSoldiers != null)
                    yield return new SyncDifferenceItem("WoundedSoldiers", WoundedSoldiers);
                if (LightModeWoundedSoldiers != null)
                    yield return new SyncDifferenceItem("LightModeWoundedSoldiers", LightModeWoundedSoldiers);
                if (Valiants != null)
                    yield return new SyncDifferenceItem("Valiants", Valiants);
                if (EquipmentSuites != null)
                    yield return new SyncDifferenceItem("EquipmentSuites", EquipmentSuites);
                if (Consumables != null)
                    yield return new SyncDifferenceItem("Consumables", Consumables);
                if (UsedVipConsumables != null)
                    yield return new SyncDifferenceItem("UsedVipConsumables", UsedVipConsumables);
                if (Materials != null)
                    yield return new SyncDifferenceItem("Materials", Materials);
                if (Equipments != null)
                    yield return new SyncDifferenceItem("Equipments", Equipments);
                if (EquipmentCapacity != null)
                    yield return new SyncDifferenceItem("EquipmentCapacity", EquipmentCapacity);
                if (Enhancers != null)
                    yield return new SyncDifferenceItem("Enhancers", Enhancers);
                if (TreasureBoxes != null)
                    yield return new SyncDifferenceItem("TreasureBoxes", TreasureBoxes);
                if (Points != null)
                    yield return new SyncDifferenceItem("Points", Points);
                if (VipPoint != null)
                    yield return new SyncDifferenceItem("VipPoint", VipPoint);
                if (MainQuest != null)
                    yield return new SyncDifferenceItem("MainQuest", MainQuest);
                if (FirstSituationInfo != null)
                    yield return new SyncDifferenceItem("FirstSituationInfo", FirstSituationInfo);
                if (RankingEventOutlines != null)
                    yield return new SyncDifferenceItem("RankingEventOutlines", RankingEventOutlines);
                if (RecommendedSkuItems != null)
                    yield return new SyncDifferenceItem("RecommendedSkuItems", RecommendedSkuItems);
                if (Reinforcements != null)
                    yield return new SyncDifferenceItem("Reinforcements", Reinforcements);
                if (RallyAttacks != null)
                    yield return new SyncDifferenceItem("RallyAttacks", RallyAttacks);
                if (Notifications != null)
                    yield return new SyncDifferenceItem("Notifications", Notifications);
                if (Badges != null)
                    yield return new SyncDifferenceItem("Badges", Badges);
                if (ChatGroups != null)
                    yield return new SyncDifferenceItem("ChatGroups", ChatGroups);
                if (ChatContents != null)
                    yield return new SyncDifferenceItem("ChatContents", ChatContents);
                if (AnnouncementInfo != null)
                    yield return new SyncDifferenceItem("AnnouncementInfo", AnnouncementInfo);
                if (BlacklistUsers != null)
                    yield return new SyncDifferenceItem("BlacklistUsers", BlacklistUsers);
                if (WarEvents != null)
                    yield return new SyncDifferenceItem("WarEvents", WarEvents);
                if (WorldAbility != null)
                    yield return new SyncDifferenceItem("WorldAbility", WorldAbility);
                if (CityWalkerReadInfos != null)
                    yield return new SyncDifferenceItem("CityWalkerReadInfos", CityWalkerReadInfos);
                if (IsPortableAccountRegistered != null)
                    yield return new SyncDifferenceItem("IsPortableAccountRegistered", IsPortableAccountRegistered);
                if (PaymentInfo != null)
                    yield return new SyncDifferenceItem("PaymentInfo", PaymentInfo);
                if (CityBonusSneakers != null)
                    yield return new SyncDifferenceItem("CityBonusSneakers", CityBonusSneakers);
                if (Bookmarks != null)
                    yield return new SyncDifferenceItem("Bookmarks", Bookmarks);
                if (BookmarkCapacity != null)
                    yield return new SyncDifferenceItem("BookmarkCapacity", BookmarkCapacity);
                if (ReadValiantLevel != null)
                    yield return new SyncDifferenceItem("ReadValiantLevel", ReadValiantLevel);
                if (AcquiredLoginBonuses != null)
                    yield return new SyncDifferenceItem("AcquiredLoginBonuses", AcquiredLoginBonuses);
                if (AllianceMissionResults != null)
                    yield return new SyncDifferenceItem("AllianceMissionResults", AllianceMissionResults);
                // With every property null the sequence is empty. With only User and ColosseumInfo
                // set, it yields exactly two items, User first and ColosseumInfo last.
                if (ColosseumInfo != null)
                    yield return new SyncDifferenceItem("ColosseumInfo", ColosseumInfo);
            }
        }

        /// <summary>
        /// Stores the master repository and forwards it to 25 of the properties, each only if
        /// non-null; kinds not named in this body never receive it from here. Forwarding happens
        /// only during this call, so a property assigned later through Set or AddSyncDifference
        /// stays without the repository until the method runs again. Populate the instance first
        /// and call this afterwards.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            // A single value receives the repository itself, while a list such as Jobs is handed
            // over as a whole array rather than element by element here.
            if (User != null) User.SetRepository(repository);
            if (Jobs != null) Jobs.SetRepository(repository);
            if (BuildingOutlines != null) BuildingOutlines.SetRepository(repository);
            if (Soldiers != null) Soldiers.SetRepository(repository);
            if (WoundedSoldiers != null) WoundedSoldiers.SetRepository(repository);
            if (LightModeWoundedSoldiers != null) LightModeWoundedSoldiers.SetRepository(repository);
            if (Valiants != null) Valiants.SetRepository(repository);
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
            if (AllianceMissionResults != null) AllianceMissionResults.SetRepository(repository);
        }

        /// <summary>
        /// Stores the sync repository and forwards it to 22 present properties. That list overlaps
        /// the master list but differs from it: World, Resources, EquipmentSuites, WarEvents and
        /// ColosseumInfo receive only this repository, while Consumables, Materials and
        /// Notifications receive only the master one. As with the master method, properties
        /// assigned after this call are not reached.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            // Overwritten on every call, so the last repository passed is the one kept, and each
            // present property listed in this body is handed that same repository.
            _inventories = repository;
            if (User != null) User.SetRepository(repository);
            if (World != null) World.SetRepository(repository);
            if (Jobs != null) Jobs.SetRepository(repository);
            if (Resources != null) Resources.SetRepository(repository);
            if (BuildingOutlines != null) BuildingOutlines.SetRepository(repository);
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
            if (WarEvents != null) WarEvents.SetRepository(repository);
            if (WorldAbility != null) WorldAbility.SetRepository(repository);
            if (ColosseumInfo != null) ColosseumInfo.SetRepository(repository);
        }

        /// <summary>
        /// Adds one difference for the kind named by prop and stores it by reference, without
        /// cloning. The as cast yields null when T does not match the property's element type, so
        /// SyncRepositoryProperties.User with a SyncDifference&lt;World&gt; clears User instead of
        /// throwing. Single-valued kinds are replaced, so two User calls leave only the second.
        /// List kinds pass the current array and the difference to ArrayConcat and keep its result.
        /// </summary>
        internal void AddSyncDifference<T>(SyncRepositoryProperties prop, SyncDifference<T> difference)
        {
            // A prop value with no case leaves the instance untouched, so a new
            // SyncRepositoryProperties member needs a matching case here.
            switch (prop) {
                case SyncRepositoryProperties.User:
                    User = difference as SyncDifference<User>;
                    break;
                case SyncRepositoryProperties.World:
                    World = difference as SyncDifference<World>;
                    break;
                case SyncRepositoryProperties.CityPosition:
                    CityPosition = difference as SyncDifference<Position>;
                    break;
                case SyncRepositoryProperties.Jobs:
                    // Jobs is reassigned from ArrayConcat on every call, so each call builds on
                    // the array left by the previous one. On a fresh instance, the first call
                    // starts from a null array.
                    Jobs = Jobs.ArrayConcat(difference as SyncDifference<Job>);
                    break;
                case SyncRepositoryProperties.Resources:
                    Resources = difference as SyncDifference<RecoverableValueSet>;
                    break;
                case SyncRepositoryProperties.BuildingOutlines:
                    BuildingOutlines = BuildingOutlines.ArrayConcat(difference as SyncDifference<BuildingOutline>);
                    break;
                case SyncRepositoryProperties.Researches:
                    // Researches is accumulated here but is not passed to either SetRepository
                    // method, so it never receives a repository from this class.
                    Researches = Researches.ArrayConcat(difference as SyncDifference<AbilityLearning>);
                    break;
                case SyncRepositoryProperties.Soldiers:
                    Soldiers = Soldiers.ArrayConcat(difference as SyncDifference<Soldier>);
                    break;
                case SyncRepositoryProperties.WoundedSoldiers:
                    // WoundedSoldiers uses the same cast as Soldiers and LightModeWoundedSoldiers;
                    // only prop decides which of the three soldier lists grows.
                    WoundedSoldiers = WoundedSoldiers.ArrayConcat(difference as SyncDifference<Soldier>);
                    break;
                case SyncRepositoryProperties.LightModeWoundedSoldiers:
                    LightModeWoundedSoldiers = LightModeWoundedSoldiers.ArrayConcat(difference as SyncDifference<Soldier>);
                    break;
                case SyncRepositoryProperties.Valiants:
                    Valiants = Valiants.ArrayConcat(difference as SyncDifference<Valiant>);
                    break;
                case SyncRepositoryProperties.EquipmentSuites:
                    EquipmentSuites = EquipmentSuites.ArrayConcat(difference as SyncDifference<EquipmentSuite>);
                    break;
                case SyncRepositoryProperties.Consumables:
                    Consumables = Consumables.ArrayConcat(difference as SyncDifference<Consumable>);
                    break;
                case SyncRepositoryProperties.UsedVipConsumables:
                    UsedVipConsumables = UsedVipConsumables.ArrayConcat(difference as SyncDifference<Consumable>);
                    break;
                case SyncRepositoryProperties.Materials:
                    Materials = Materials.ArrayConcat(difference as SyncDifference<Material>);
                    break;
                case SyncRepositoryProperties.Equipments:
                    Equipments = Equipments.ArrayConcat(difference as SyncDifference<Equipment>);
                    break;
                case SyncRepositoryProperties.EquipmentCapacity:
                    EquipmentCapacity = difference as SyncDifference<InventoryCapacity>;
                    break;
                case SyncRepositoryProperties.Enhancers:
                    Enhancers = Enhancers.ArrayConcat(difference as SyncDifference<Enhancer>);
                    break;
                case SyncRepositoryProperties.TreasureBoxes:
                    TreasureBoxes = TreasureBoxes.ArrayConcat(difference as SyncDifference<TreasureBox>);
                    break;
                case SyncRepositoryProperties.Points:
                    Points = Points.ArrayConcat(difference as SyncDifference<ParameterIndexedValue>);
                    break;
                case SyncRepositoryProperties.VipPoint:
                    // VipPoint is single-valued, so a later VipPoint difference replaces the
                    // earlier one instead of being combined with it.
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
                case SyncRepositoryProperties.Notifications:
                    Notifications = Notifications.ArrayConcat(difference as SyncDifference<Notification>);
                    break;
                case SyncRepositoryProperties.Badges:
                    Badges = Badges.ArrayConcat(difference as SyncDifference<Badge>);
                    break;
                case SyncRepositoryProperties.ChatGroups:
                    // ChatGroups and Badges grow through ArrayConcat like the other lists but,
                    // like Researches, get no repository from either SetRepository method.
                    ChatGroups = ChatGroups.ArrayConcat(difference as SyncDifference<ChatGroup>);
                    break;
                case SyncRepositoryProperties.ChatContents:
                    ChatContents = ChatContents.ArrayConcat(difference as SyncDifference<ChatContent>);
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
                case SyncRepositoryProperties.IsPortableAccountRegistered:
                    // For IsPortableAccountRegistered, T must be exactly bool. Any other T makes
                    // the as cast produce null, which clears the property.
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
                case SyncRepositoryProperties.ColosseumInfo:
                    // ColosseumInfo is replaced like the other single-valued kinds. Only the
                    // SyncRepository method forwards a repository to it, and that call must come
                    // after this addition to reach the new value.
                    ColosseumInfo = difference as SyncDifference<ColosseumInfo>;
                    break;
            }
        }
    }
}
