/*
 * Builds the model objects that dialogs are opened with, one Create method per dialog, so callers
 * do not have to gather each dialog's game-wide dependencies themselves. The factory holds a
 * single GameModel, given at construction, and its read-only properties reach into it for the
 * alliance, field, option, shop, smithy, gallery, event, valiant, help, expedition and quest
 * models and for the master and sync repositories. Every Create method constructs a fresh instance
 * on each call. Each one fills some constructor arguments from its own parameters and others from
 * those properties, and it does no validation, copying or caching of its own. Game is the only
 * stored value, so the members share no other state and can be called in any order.
 */
namespace Belsavio.Pages
{
    using Belsavio.Common;
    using Belsavio.Common.Achievement;
    using Belsavio.Common.Boost;
    using Belsavio.Common.Bookmark;
    using Belsavio.Common.Chat;
    using Belsavio.Common.Drama;
    using Belsavio.Common.Event;
    using Belsavio.Common.Help;
    using Belsavio.Common.Operation;
    using Belsavio.Common.Profile;
    using Belsavio.DataModels;
    using Belsavio.Development;
    using Belsavio.Field.DataModels;
    using Belsavio.Models;
    using Belsavio.Models.Children;
    using Belsavio.Pages.Alliance;
    using Belsavio.Pages.ChargeCoinShop;
    using Belsavio.Pages.City;
    using Belsavio.Pages.Consumable;
    using Belsavio.Pages.Enhancer;
    using Belsavio.Pages.Equipment;
    using Belsavio.Pages.Expedition;
    using Belsavio.Pages.Field;
    using Belsavio.Pages.Gallery;
    using Belsavio.Pages.Mission;
    using Belsavio.Pages.Others;
    using Belsavio.Pages.PointShop;
    using Belsavio.Pages.Profile;
    using Belsavio.Pages.Reports;
    using Belsavio.Pages.Research;
    using Belsavio.Pages.Shop;
    using Belsavio.Pages.Smithy;
    using Belsavio.Pages.Soldier;
    using Belsavio.Pages.Startup;
    using Belsavio.Pages.TreasureBox;
    using Belsavio.Pages.Valiant;
    using Belsavio.Pages.Vip;
    using Belsavio.Pages.Watchtower;
    using Belsavio.Views;
    using Belsavio.Views.Notifications;
    using Belsavio.Views.Ranking;
    using WelneLio.Inventories;
    using WelneLio.Storage;
    using System;
    using System.Collections.Generic;
    using TaskNavigation.Navigatables.Dialogs;
    using UnityEngine;
    using UnityEngine.UI;

    /// <summary>
    /// Apart from Game, the class keeps nothing between calls, so calling the same Create method
    /// twice yields two distinct models. A caller that needs a dialog's earlier state must keep the
    /// instance it already received, for example by wrapping it with ToRefHolder.
    /// </summary>
    public class DialogModelFactory
    {
        /// <summary>
        /// The argument is stored without a null check. With a null game, Create methods that take
        /// nothing from Game still work. Every convenience property below would throw
        /// NullReferenceException on access. Methods that pass this.Game itself, such as
        /// CreateBookmark, forward null into the dialog model's constructor instead of failing
        /// here.
        /// </summary>
        public DialogModelFactory(GameModel game)
        {
            this.Game = game;
        }

        /// <summary>
        /// The setter is private and only the constructor assigns it, so one factory stays bound to
        /// one GameModel for its whole life. Every convenience property below reads through this
        /// reference.
        /// </summary>
        public Belsavio.Models.GameModel Game { get; private set; }

        /// <summary>
        /// This getter, like each one that follows, reads Game.Alliance on every access instead of
        /// caching it. A dialog model built later therefore receives whatever alliance model Game
        /// holds at that moment. It is used by CreateAllianceLanguageSelection and
        /// CreateAllianceMissionCompletion.
        /// </summary>
        public Belsavio.Models.AllianceModel AllianceModel
        {
            get
            {
                return this.Game.Alliance;
            }
        }

        /// <summary>
        /// Pass-through to Game.Field, read per access. Only CreateFieldBossMenu and
        /// CreateFieldDriftingFieldBossTrace use it; CreateChatMessageMenu takes its FieldModel
        /// from the caller instead.
        /// </summary>
        public Belsavio.Models.FieldModel FieldModel
        {
            get
            {
                return this.Game.Field;
            }
        }

        /// <summary>
        /// Pass-through to Game.Option. It is the most widely injected property here: field boss
        /// menu, movie player, boost, all three notification-emphasis overloads and both
        /// notification-telop overloads. Changing what it returns affects all of them.
        /// </summary>
        public Belsavio.Models.OptionModel OptionModel
        {
            get
            {
                return this.Game.Option;
            }
        }

        /// <summary>
        /// Pass-through to Game.Shop, used only by CreateShopItemBuyMultiple, where it is placed
        /// ahead of the caller's arguments.
        /// </summary>
        public Belsavio.Models.ShopModel ShopModel
        {
            get
            {
                return this.Game.Shop;
            }
        }

        /// <summary>
        /// Pass-through to Game.Smithy, used by the additional-redraw ability, instance-ability
        /// candidate list and material detail dialogs. The two smithy report dialogs take a
        /// SmithyModel from the caller instead.
        /// </summary>
        public Belsavio.Models.SmithyModel SmithyModel
        {
            get
            {
                return this.Game.Smithy;
            }
        }

        /// <summary>
        /// Pass-through to Game.Gallery, used only by CreateGallerySummary alongside
        /// ExpeditionModel.
        /// </summary>
        public Belsavio.Models.GalleryModel GalleryModel
        {
            get
            {
                return this.Game.Gallery;
            }
        }

        /// <summary>
        /// Pass-through to Game.Event, used only by CreateWarEventTimeAttack, where it comes first.
        /// </summary>
        public Belsavio.Models.EventModel EventModel
        {
            get
            {
                return this.Game.Event;
            }
        }

        /// <summary>
        /// Pass-through to Game.Valiant, injected into the charge-coin-shop valiant detail and
        /// smithy additional-redraw confirmation dialogs.
        /// </summary>
        public Belsavio.Models.ValiantModel ValiantModel
        {
            get
            {
                return this.Game.Valiant;
            }
        }

        /// <summary>
        /// Pass-through to Game.Help, used only by CreateChargeCoinShopValiantDetail. The help and
        /// transmigrate dialogs receive a HelpMaster from the caller, not this model.
        /// </summary>
        public Belsavio.Models.HelpModel HelpModel
        {
            get
            {
                return this.Game.Help;
            }
        }

        /// <summary>
        /// Pass-through to Game.Expedition, injected into all four expedition dialogs and into the
        /// gallery summary.
        /// </summary>
        public Belsavio.Models.ExpeditionModel ExpeditionModel
        {
            get
            {
                return this.Game.Expedition;
            }
        }

        /// <summary>
        /// Pass-through to Game.Quest, used by CreateDrama and CreateValiantMovieSelection.
        /// </summary>
        public Belsavio.Models.QuestModel QuestModel
        {
            get
            {
                return this.Game.Quest;
            }
        }

        /// <summary>
        /// Pass-through to Game.Masters, handed to BoostDialogModel and
        /// ProfileEffectiveTitleAssignmentDialogModel. In both cases it precedes the
        /// caller-supplied values.
        /// </summary>
        public Belsavio.DataModels.MasterRepository Masters
        {
            get
            {
                return this.Game.Masters;
            }
        }

        /// <summary>
        /// Pass-through to Game.Repository, handed to BoostDialogModel and
        /// SmithyAdditionalRedrawConfirmationDialogModel.
        /// </summary>
        public Belsavio.DataModels.SyncRepository Repository
        {
            get
            {
                return this.Game.Repository;
            }
        }

        /// <summary>
        /// Game goes first, followed by the caller's storage and login option. The factory neither
        /// reads nor keeps the storage; it is only forwarded.
        /// </summary>
        public Belsavio.Development.DebugInfoDialogModel CreateDebugInfo(IKeyValueStorage storage, Belsavio.Development.TorvatraLoginOption torvatraLoginOption)
        {
            return new DebugInfoDialogModel(this.Game, storage, torvatraLoginOption);
        }

        /// <summary>
        /// Takes nothing from the factory, so this is one of the Create methods that still works
        /// when Game is null.
        /// </summary>
        public Belsavio.Development.DevelopmentMenuDialogModel CreateDevelopmentMenu()
        {
            return new DevelopmentMenuDialogModel();
        }

        /// <summary>
        /// Both URL-entry models receive the whole GameModel rather than one of the sub-models
        /// exposed by the properties above.
        /// </summary>
        public Belsavio.Development.EntryBaseUrlDialogModel CreateEntryBaseUrl()
        {
            return new Belsavio.Development.EntryBaseUrlDialogModel(this.Game);
        }

        public Belsavio.Development.EntryTorvatraUrlDialogModel CreateEntryTorvatraUrl()
        {
            return new Belsavio.Development.EntryTorvatraUrlDialogModel(this.Game);
        }

        /// <summary>
        /// The LoginModel comes from the caller. The factory has no property for it and does not
        /// look it up through Game.
        /// </summary>
        public Belsavio.Development.ForceLoginDialogModel CreateForceLogin(Belsavio.Models.LoginModel model)
        {
            return new Belsavio.Development.ForceLoginDialogModel(model);
        }

        /// <summary>
        /// This and the other AllianceGroupModel-based alliance dialogs below take the group model
        /// from the caller. The factory adds nothing of its own, so it only saves the caller a
        /// direct constructor call.
        /// </summary>
        public AllianceApplicantDialogModel CreateAllianceApplicant(UserForAlliance[] applicants, AllianceGroupModel groupModel)
        {
            return new AllianceApplicantDialogModel(applicants, groupModel);
        }

        public AllianceAssignmentDialogModel CreateAllianceAssignment(AllianceGroupModel model, IUser selectedUser)
        {
            return new AllianceAssignmentDialogModel(model, selectedUser);
        }

        public AllianceBoardItemDetailDialogModel CreateAllianceBoardItemDetail(AllianceBoardItem item)
        {
            return new AllianceBoardItemDetailDialogModel(item);
        }

        /// <summary>
        /// The two flags are forwarded positionally. Swapping canOperate and isImportant would
        /// still compile, because both are bool.
        /// </summary>
        public AllianceBoardMenuDialogModel CreateAllianceBoardMenu(bool canOperate, bool isImportant)
        {
            return new AllianceBoardMenuDialogModel(canOperate, isImportant);
        }

        public AllianceGiftAllOpenResultDialogModel CreateAllianceGiftAllOpenResult(OpenAllAllianceGiftsResponse result)
        {
            return new AllianceGiftAllOpenResultDialogModel(result);
        }

        /// <summary>
        /// The AllianceModel here is the caller's parameter, not the factory property of the same
        /// name. It can therefore differ from Game.Alliance if the caller passes another instance.
        /// </summary>
        public AllianceJobSupportDialogModel CreateAllianceJobSupport(AllianceModel model)
        {
            return new AllianceJobSupportDialogModel(model);
        }

        public AllianceLanguageSelectionDialogModel CreateAllianceLanguageSelection(string currentLanguageCode)
        {
            // The unqualified AllianceModel argument resolves to the factory property, so
            // Game.Alliance is read at call time and placed before the caller's language code.
            return new AllianceLanguageSelectionDialogModel(AllianceModel, currentLanguageCode);
        }

        public AllianceManagementMenuDialogModel CreateAllianceManagementMenu(AllianceGroupModel model)
        {
            return new AllianceManagementMenuDialogModel(model);
        }

        public AllianceMemberDialogModel CreateAllianceMember(AllianceGroupModel model, bool myAlliance, AllianceMemberContentModel.MenuDisplayMode mode)
        {
            return new AllianceMemberDialogModel(model, myAlliance, mode);
        }

        public AllianceMemberMenuDialogModel CreateAllianceMemberMenu(AllianceGroupModel model, IUser selectedUser)
        {
            return new AllianceMemberMenuDialogModel(model, selectedUser);
        }

        public AllianceMissionCompletionDialogModel CreateAllianceMissionCompletion(AllianceMissionResult[] allianceMissionResults)
        {
            // Unlike the group-based alliance dialogs, this one gets Game.Alliance appended after
            // the caller's results. Keep this argument order in step with the constructor.
            return new AllianceMissionCompletionDialogModel(allianceMissionResults, this.AllianceModel);
        }

        public AllianceMissionDialogModel CreateAllianceMission(AllianceMission allianceMission, SyncTime syncTime)
        {
            // The SyncTime is forwarded as given; the factory takes no time reading of its own.
            return new AllianceMissionDialogModel(allianceMission, syncTime);
        }

        public AllianceRankPromotionDialogModel CreateAllianceRankPromotion(AllianceGroupModel model, IUser selectedUser)
        {
            return new AllianceRankPromotionDialogModel(model, selectedUser);
        }

        public ChargeCoinShopBirthDateRagistrationDialogModel CreateChargeCoinShopBirthDateRagistration(DateTimeOffset birthDate)
        {
            return new ChargeCoinShopBirthDateRagistrationDialogModel(birthDate);
        }

        public ChargeCoinShopExchangeConfirmationDialogModel CreateChargeCoinShopExchangeConfirmation(SkuLineupItem lineup)
        {
            return new ChargeCoinShopExchangeConfirmationDialogModel(lineup);
        }

        public ChargeCoinShopHeroAbilityFilterDialogModel CreateChargeCoinShopHeroAbilityFilter(Dictionary<HeroAbilityType, IEnumerable<Belsavio.DataModels.AbilityDisplayMaster>> abilities, IEnumerable<AbilityCode> selectedAbilities, HeroAbilityType selectedAbilityType)
        {
            // The dictionary, the selected abilities and the chosen type are handed over as
            // received. This method does not copy the collections, so the caller's later changes
            // to them stay visible unless the constructor copies them.
            return new ChargeCoinShopHeroAbilityFilterDialogModel(abilities, selectedAbilities, selectedAbilityType);
        }

        public ChargeCoinShopPurchaseDetailDialogModel CreateChargeCoinShopPurchaseDetail(int paid, int free, int? remaining, int? limit)
        {
            // Both counts and both nullable values are forwarded unchanged. A null remaining or
            // limit reaches the dialog model as null, with no defaulting here.
            return new ChargeCoinShopPurchaseDetailDialogModel(paid, free, remaining, limit);
        }

        public ChargeCoinShopRewardDialogModel CreateChargeCoinShopReward(SkuItemMaster[] items, ChargeCoinShopRewardDialogModel.DisplayMode mode)
        {
            return new ChargeCoinShopRewardDialogModel(items, mode);
        }

        public ChargeCoinShopValiantDetailDialogModel CreateChargeCoinShopValiantDetail(IInventory<ValiantTemplateUnlockInfo> valiantTemplateUnlockInfos, ValiantSkuGroupItem item)
        {
            // Sources are interleaved: ValiantModel and HelpModel from Game take the first and
            // third positions, and the caller's unlock inventory and SKU item fill the second and
            // fourth.
            return new ChargeCoinShopValiantDetailDialogModel(this.ValiantModel, valiantTemplateUnlockInfos, this.HelpModel, item);
        }

        public CityBuildingCreationDialogModel CreateCityBuildingCreation(IEnumerable<BuildingOutline> outlines, CityModel model, bool isInside)
        {
            return new CityBuildingCreationDialogModel(outlines, model, isInside);
        }

        /// <summary>
        /// The grade list takes a plain BuildingOutline, while the upgrade dialog below takes an
        /// INotifyItemChangedItem wrapper of it. Both share the job and required-repository
        /// arguments.
        /// </summary>
        public CityBuildingGradeListDialogModel CreateCityBuildingGradeList(BuildingOutline outline, INotifyItemChangedItem<JobContentModel> relatedJob, RequiredRepository requiredRepository)
        {
            return new CityBuildingGradeListDialogModel(outline, relatedJob, requiredRepository);
        }

        public CityBuildingMenuDialogModel CreateCityBuildingMenu(CityPlace place, Vector2 position, CityModel model)
        {
            return new CityBuildingMenuDialogModel(place, position, model);
        }

        public CityBuildingUpgradeDialogModel CreateCityBuildingUpgrade(INotifyItemChangedItem<BuildingOutline> outline, INotifyItemChangedItem<JobContentModel> relatedJob, RequiredRepository requiredRepository)
        {
            return new CityBuildingUpgradeDialogModel(outline, relatedJob, requiredRepository);
        }

        /// <summary>
        /// Two overloads build the same dialog type, one from a WorldAbility and one from a
        /// WorldAbilityMaster plus a canDecide flag. The compiler picks one by the argument types.
        /// </summary>
        public CrystalCastleWishDetailDialogModel CreateCrystalCastleWishDetail(WorldAbility ability)
        {
            return new CrystalCastleWishDetailDialogModel(ability);
        }

        public CrystalCastleWishDetailDialogModel CreateCrystalCastleWishDetail(WorldAbilityMaster master, bool canDecide)
        {
            return new CrystalCastleWishDetailDialogModel(master, canDecide);
        }

        public EffectiveTitleConfirmDialogModel CreateEffectiveTitleConfirm(EffectiveTitleMaster master, UserOutlineForWorldSearch user)
        {
            return new EffectiveTitleConfirmDialogModel(master, user);
        }

        public EffectiveTitleDetailDialogModel CreateEffectiveTitleDetail(EffectiveTitleMaster master, UserOutlineForWorldSearch titleHolder, bool canChange)
        {
            return new EffectiveTitleDetailDialogModel(master, titleHolder, canChange);
        }

        public EnhancerDetailZoomDialogModel CreateEnhancerDetailZoom(Belsavio.DataModels.Enhancer enhancer)
        {
            return new EnhancerDetailZoomDialogModel(enhancer);
        }

        public EquipmentDetailZoomDialogModel CreateEquipmentDetailZoom(Belsavio.DataModels.Equipment equipment)
        {
            return new EquipmentDetailZoomDialogModel(equipment);
        }

        public EquipmentSellingConfirmationDialogModel CreateEquipmentSellingConfirmation(InventoryModel inventoryModel, Belsavio.DataModels.Equipment equipment)
        {
            // The inventory model is the caller's; the factory has no inventory property to supply
            // it.
            return new EquipmentSellingConfirmationDialogModel(inventoryModel, equipment);
        }

        public EquipmentSuiteSellingConfirmationDialogModel CreateEquipmentSuiteSellingConfirmation(string name, IEnumerable<EquipmentSuite> suites)
        {
            return new EquipmentSuiteSellingConfirmationDialogModel(name, suites);
        }

        public ExpeditionAreaGroupSelectionDialogModel CreateExpeditionAreaGroupSelection()
        {
            // Each expedition dialog gets Game.Expedition from the factory. Area-group selection
            // needs nothing else from the caller.
            return new ExpeditionAreaGroupSelectionDialogModel(this.ExpeditionModel);
        }

        public ExpeditionCollectionStatusDialogModel CreateExpeditionCollectionStatus()
        {
            // Collection status receives both the whole GameModel and its expedition model, in
            // that order.
            return new ExpeditionCollectionStatusDialogModel(this.Game, this.ExpeditionModel);
        }

        public ExpeditionDestinationDialogModel CreateExpeditionDestination(ExpeditionDestinationMaster master)
        {
            // ExpeditionModel comes first, then the caller's destination master.
            return new ExpeditionDestinationDialogModel(this.ExpeditionModel, master);
        }

        public ExpeditionReportDialogModel CreateExpeditionReport(ExpeditionResult result)
        {
            return new ExpeditionReportDialogModel(this.ExpeditionModel, result);
        }

        public FieldBossAutoRepeatAttackConfirmDialogModel CreateFieldBossAutoRepeatAttackConfirm(string description, IEnumerable<string> buttonLabels)
        {
            return new FieldBossAutoRepeatAttackConfirmDialogModel(description, buttonLabels);
        }

        public FieldBossDetailZoomDialogModel CreateFieldBossDetailZoom(int imageId)
        {
            return new FieldBossDetailZoomDialogModel(imageId);
        }

        public FieldBossDialogModel CreateFieldBoss(int worldId, bool isWatching, FieldDetailFieldBoss bossDetail, IFieldBossUpdater updater)
        {
            // Game goes first, ahead of the world id, watch flag, boss detail and updater. The
            // updater is forwarded without being called here.
            return new FieldBossDialogModel(this.Game, worldId, isWatching, bossDetail, updater);
        }

        public FieldBossMenuDialogModel CreateFieldBossMenu(FieldBoss boss)
        {
            // OptionModel and FieldModel from Game sit on either side of the caller's boss
            // argument.
            return new FieldBossMenuDialogModel(this.OptionModel, boss, this.FieldModel);
        }

        public FieldBossResourceRewardDialogModel CreateFieldBossResourceReward(FieldResourceMaster master)
        {
            return new FieldBossResourceRewardDialogModel(master);
        }

        public FieldBossRewardDialogModel CreateFieldBossReward(FieldBossMaster master)
        {
            return new FieldBossRewardDialogModel(master);
        }

        public FieldBossSummonerInfoDialogModel CreateFieldBossSummonerInfo(SummonerInfo summonerInfo, FieldBossSummonInfo summonInfo)
        {
            // Both field-boss info dialogs, this one and the time-attack one below, receive the
            // whole GameModel ahead of the caller's two info objects.
            return new FieldBossSummonerInfoDialogModel(this.Game, summonerInfo, summonInfo);
        }

        public FieldBossTimeAttackInfoDialogModel CreateFieldBossTimeAttackInfo(FieldDetailFieldBoss fieldDetailBoss, FieldBossTimeAttackInfo timeAttackInfo)
        {
            return new FieldBossTimeAttackInfoDialogModel(this.Game, fieldDetailBoss, timeAttackInfo);
        }

        public FieldDriftingFieldBossTraceDialogModel CreateFieldDriftingFieldBossTrace(FieldDetailDriftingFieldBossTrace detail)
        {
            return new FieldDriftingFieldBossTraceDialogModel(this.FieldModel, detail);
        }

        public FieldMarchDialogModel CreateFieldMarch(FieldDetail destinationDetail, UserRelationship relationship, OperationCreationOption option, MarchCreationInfo marchCreationInfo, long? soldierCapacity, System.IObservable<FieldPositionManager.PositionChangedArgs> modelPositionChanged)
        {
            // The six caller arguments follow Game in the same order. The position-change
            // observable is passed on without being subscribed to here, so subscribing and
            // disposing happen elsewhere. The nullable soldier capacity is forwarded unchanged.
            return new FieldMarchDialogModel(this.Game, destinationDetail, relationship, option, marchCreationInfo, soldierCapacity, modelPositionChanged);
        }

        public FieldPositionNavigatableDialogModel CreateFieldPositionNavigatable(string name, GlobalPosition globalPosition)
        {
            return new FieldPositionNavigatableDialogModel(name, globalPosition);
        }

        public FieldPositionSendDialogModel CreateFieldPositionSend(string name, GlobalPosition globalPosition)
        {
            return new FieldPositionSendDialogModel(name, globalPosition);
        }

        public FieldRallyAttackPromotionDialogModel CreateFieldRallyAttackPromotion(FieldDetail destination, Field.RallyAttackPromoterInfo promoterInfo, ICurrentRepository current, int? durationMasterId)
        {
            // The nullable duration id is forwarded as is; this method supplies no default when it
            // is null.
            return new FieldRallyAttackPromotionDialogModel(destination, promoterInfo, current, durationMasterId);
        }

        public FieldSearchDialogModel CreateFieldSearch(PositionIndex positionIndex, World world, SmallMasterConstantPotisions potions)
        {
            return new FieldSearchDialogModel(positionIndex, world, potions);
        }

        public FieldWarTraceDialogModel CreateFieldWarTrace(FieldDetailWarTrace warTrace, UserOutline loser, int victorWarResultPercentage, int loserWarResultPercentage, bool isColosseum)
        {
            // The two percentages are passed separately and in victor-then-loser order. Both are
            // int, so swapping them would compile unnoticed.
            return new FieldWarTraceDialogModel(warTrace, loser, victorWarResultPercentage, loserWarResultPercentage, isColosseum);
        }

        public GallerySummaryDialogModel CreateGallerySummary()
        {
            // Combines two Game-backed models, gallery then expedition, and takes nothing from the
            // caller.
            return new GallerySummaryDialogModel(this.GalleryModel, this.ExpeditionModel);
        }

        public InventorySortDialogModel CreateInventorySort(IEnumerable<ItemSortType> showSortTypes, ItemSort currentSort)
        {
            return new InventorySortDialogModel(showSortTypes, currentSort);
        }

        public Belsavio.Common.Header.HeaderInformationDialogModel CreateHeaderInformation(Belsavio.DataModels.ICurrentRepository currentRepository)
        {
            // Fully qualified because this dialog model lives in the Belsavio.Common.Header
            // namespace, which is not among the using directives.
            return new Belsavio.Common.Header.HeaderInformationDialogModel(currentRepository);
        }

        public PlayerMissionCompletionDialogModel CreatePlayerMissionCompletion(PlayerMissionProgress[] missionResults)
        {
            return new PlayerMissionCompletionDialogModel(missionResults);
        }

        public QuestDetailDialogModel CreateQuestDetail(Quest quest)
        {
            return new QuestDetailDialogModel(quest);
        }

        public FacebookRegisterConfirmDialogModel CreateFacebookRegisterConfirm(string userName, string portableAccountId)
        {
            return new FacebookRegisterConfirmDialogModel(userName, portableAccountId);
        }

        public OthersPushNotificationSettingSleepModeDialogModel CreateOthersPushNotificationSettingSleepMode(SleepModeOption sleepModeOption)
        {
            return new OthersPushNotificationSettingSleepModeDialogModel(sleepModeOption);
        }

        public PointShopConfirmationDialogModel CreatePointShopConfirmation(ICurrentRepository repository, EquipmentRepository equipmentRepository, PointShopItem content)
        {
            return new PointShopConfirmationDialogModel(repository, equipmentRepository, content);
        }

        public ReportMailAddressSelectionAllianceMemberDialogModel CreateReportMailAddressSelectionAllianceMember(IEnumerable<UserForAlliance> users, IEnumerable<IUser> selectedUsers, int leaderUserId)
        {
            // The leader id is forwarded alongside the full and selected user lists; the lists are
            // passed without enumeration or copying.
            return new ReportMailAddressSelectionAllianceMemberDialogModel(users, selectedUsers, leaderUserId);
        }

        public ReportMailAddressSelectionAllianceRankDialogModel CreateReportMailAddressSelectionAllianceRank(int[] selectedRanks)
        {
            return new ReportMailAddressSelectionAllianceRankDialogModel(selectedRanks);
        }

        public ReportMailDetailReceiveUserListDialogModel CreateReportMailDetailReceiveUserList(ReportMailAddressSelectionContentModel[] receiveUsers)
        {
            return new ReportMailDetailReceiveUserListDialogModel(receiveUsers);
        }

        public ReportShareMenuDialogModel CreateReportShareMenu(ReportShareMenuContentModel[] contents)
        {
            return new ReportShareMenuDialogModel(contents);
        }

        public ResearchSummaryDialogModel CreateResearchSummary(ResearchModel model)
        {
            return new ResearchSummaryDialogModel(model);
        }

        public ShopItemBuyMultipleDialogModel CreateShopItemBuyMultiple(ShopItem content, ParameterCode code, int? max, int? quantity)
        {
            // ShopModel from Game is placed first. The nullable max and quantity are forwarded
            // unchanged, with no check that quantity is within max.
            return new ShopItemBuyMultipleDialogModel(this.ShopModel, content, code, max, quantity);
        }

        public SmithyAdditionalRedrawConfirmationDialogModel CreateSmithyAdditionalRedrawConfirmation(Belsavio.DataModels.Equipment equipment, int cost, AbilityContentModel[] additionalRedrawAbilityCandidates)
        {
            // Repository and ValiantModel from Game are inserted between the caller's cost and
            // ability candidates. Keep this mixed parameter order matching the constructor.
            return new SmithyAdditionalRedrawConfirmationDialogModel(equipment, cost, this.Repository, this.ValiantModel, additionalRedrawAbilityCandidates);
        }

        public SmithyAdditionalRedrawInstanceAbilityDialogModel CreateSmithyAdditionalRedrawInstanceAbility(Belsavio.DataModels.Equipment equipment, SmithyRedrawInstanceAbilityCandidateContentModel[] abilityCandidateContentModels)
        {
            return new SmithyAdditionalRedrawInstanceAbilityDialogModel(this.SmithyModel, equipment, abilityCandidateContentModels);
        }

        public SmithyCraftConfirmationDialogModel CreateSmithyCraftConfirmation(SmithyEquipmentModel equipment, long currentCoin, int currentValiantLevel, int currentValiantId, CraftEquipmentActionType type)
        {
            // Coin, valiant level and valiant id are value types, so the dialog model receives
            // copies taken at this call. It does not see later changes, unlike values read through
            // the Game-backed properties.
            return new SmithyCraftConfirmationDialogModel(equipment, currentCoin, currentValiantLevel, currentValiantId, type);
        }

        public SmithyCraftEquipmentRecipeDialogModel CreateSmithyCraftEquipmentRecipe(int equipmentMasterId, int grade)
        {
            // The whole GameModel goes first, followed by the equipment master id and grade.
            return new SmithyCraftEquipmentRecipeDialogModel(this.Game, equipmentMasterId, grade);
        }

        public SmithyCraftEquipmentReportDialogModel CreateSmithyCraftEquipmentReport(SmithyModel model, SmithyInfoCraft info)
        {
            // This report takes its SmithyModel from the caller, as does the redraw report below.
            // The other smithy dialogs read it from Game.Smithy.
            return new SmithyCraftEquipmentReportDialogModel(model, info);
        }

        public SmithyInstanceAbilityCandidateListDialogModel CreateSmithyInstanceAbilityCandidateList(int equipmentMasterId)
        {
            return new SmithyInstanceAbilityCandidateListDialogModel(this.SmithyModel, equipmentMasterId);
        }

        public SmithyRedrawConfirmationDialogModel CreateSmithyRedrawConfirmation(Belsavio.DataModels.Equipment equipment, int cost, long currentCoin, int currentValiantLevel, int currentValiantId)
        {
            // As in the craft confirmation, cost, coin, level and id are copied as values at this
            // call.
            return new SmithyRedrawConfirmationDialogModel(equipment, cost, currentCoin, currentValiantLevel, currentValiantId);
        }

        public SmithyRedrawInstanceAbilityReportDialogModel CreateSmithyRedrawInstanceAbilityReport(SmithyModel model, SmithyInfoInstanceAbilityRedraw info)
        {
            return new SmithyRedrawInstanceAbilityReportDialogModel(model, info);
        }

        public SoldierCreationDialogModel CreateSoldierCreation(SoldierCreation creation, SoldierModel model, SoldierRepositoryBase repository, InventoryItemHolder<JobContentModel> relatedJob)
        {
            return new SoldierCreationDialogModel(creation, model, repository, relatedJob);
        }

        public SoldierDetailDialogModel CreateSoldierDetail(SoldierCreation creation, SoldierModel model)
        {
            return new SoldierDetailDialogModel(creation, model);
        }

        public PortableAccountDialogModel CreatePortableAccount(PortableAccountDialogModel.PortableAccountDialogType type)
        {
            // Receives the whole GameModel and the caller's dialog type.
            return new PortableAccountDialogModel(this.Game, type);
        }

        public StartupLanguageSelectionDialogModel CreateStartupLanguageSelection()
        {
            // Takes no arguments and does not touch Game, so it works before a game model has any
            // content.
            return new StartupLanguageSelectionDialogModel();
        }

        public TreasureBoxInventoryResultDialogModel CreateTreasureBoxInventoryResult(INotifyItemChangedItem<Belsavio.DataModels.TreasureBox> iTreasure, InventoryModel model)
        {
            return new TreasureBoxInventoryResultDialogModel(iTreasure, model);
        }

        public ValiantEquipmentSuiteMenuDialogModel CreateValiantEquipmentSuiteMenu(int suiteId)
        {
            return new ValiantEquipmentSuiteMenuDialogModel(suiteId);
        }

        public ValiantFriendshipPointStoryAcquisitionAbilityDialogModel CreateValiantFriendshipPointStoryAcquisitionAbility(IEnumerable<AbilityDisplay> abilities)
        {
            return new ValiantFriendshipPointStoryAcquisitionAbilityDialogModel(abilities);
        }

        public ValiantSkillTreeDetailDialogModel CreateValiantSkillTreeDetail(AbilityTreeNodeContentModel nodeContentModel, AbilityLearningTree tree)
        {
            return new ValiantSkillTreeDetailDialogModel(nodeContentModel, tree);
        }

        public ValiantUnlockInfoDialogModel CreateValiantUnlockInfo(string description, BuyableItemId buyableItemId)
        {
            return new ValiantUnlockInfoDialogModel(description, buyableItemId);
        }

        public ValiantZoomDialogModel CreateValiantZoom(int imageId)
        {
            return new ValiantZoomDialogModel(imageId);
        }

        public VipRankRewardDialogModel CreateVipRankReward(int rank, VipRankRewardMaster master, VipRankRewardContentModel.ContentType type)
        {
            return new VipRankRewardDialogModel(rank, master, type);
        }

        public ConsumableUseDialogModel CreateConsumableUse(
            ConsumableUseModel useModel,
            Func<IEnumerable<ConsumableContentModelBase>> getItems,
            string title,
            ItemUseOption option,
            bool isOneTime,
            IConsumableUseHeaderContentModel headerInfoModel,
            bool closeIfError)
        {
            // All seven arguments are forwarded positionally. getItems is a delegate passed
            // without being invoked, so the item list is produced only when the dialog model calls
            // it, not when the factory runs.
            return new ConsumableUseDialogModel(useModel, getItems, title, option, isOneTime, headerInfoModel, closeIfError);
        }

        public ConsumableUseRenameItemDialogModel CreateConsumableUseRenameItem(ConsumableUseModel vm, IEnumerable<ConsumableContentModelBase> items, ItemUseOption option, string oldName)
        {
            // The items are an IEnumerable passed without enumeration; any deferred query behind
            // it runs only when the dialog model iterates it.
            return new ConsumableUseRenameItemDialogModel(vm, items, option, oldName);
        }

        public ConsumableUseSingleItemDialogModel CreateConsumableUseSingleItem(ConsumableUseModel vm, IEnumerable<ConsumableContentModelBase> items, ItemUseOption option)
        {
            return new ConsumableUseSingleItemDialogModel(vm, items, option);
        }

        public MoviePlayerDialogModel CreateMoviePlayer(string movieName, float volume, bool isHorizontal, bool isTransparent, bool showLoading)
        {
            // OptionModel from Game is prepended. The volume float and three display flags pass
            // through unchanged.
            return new MoviePlayerDialogModel(this.OptionModel, movieName, volume, isHorizontal, isTransparent, showLoading);
        }

        public AbilityListDialogModel CreateAbilityList(string title, string description, IEnumerable<AbilityDisplay> abilities, string itemDescription)
        {
            return new AbilityListDialogModel(title, description, abilities, itemDescription);
        }

        public AbilityNodeDetailDialogModel CreateAbilityNodeDetail(AbilityTreeNodeContentModel nodeContentModel)
        {
            return new AbilityNodeDetailDialogModel(nodeContentModel);
        }

        public AbilityUpgradeDialogModel CreateAbilityUpgrade(AbilityTreeNodeContentModel contentModel)
        {
            return new AbilityUpgradeDialogModel(contentModel);
        }

        public FilterAbilitiesDialogModel CreateFilterAbilities(Func<BodyPart, AbilityDisplayMaster[]> getAbilities, AbilityCode[] selectedAbilities, BodyPart selectedPart, bool isBodyPartSelectable, bool isShowBodyPartSelection, string titleText)
        {
            // The getAbilities delegate is handed over uninvoked, so abilities for a body part are
            // fetched only when the dialog model asks for them.
            return new FilterAbilitiesDialogModel(getAbilities, selectedAbilities, selectedPart, isBodyPartSelectable, isShowBodyPartSelection, titleText);
        }

        public AchievementDialogModel CreateAchievement(IEnumerable<Achievement> achievements)
        {
            // Two overloads share this dialog type: one takes Achievement items, the other
            // UserAchievement items plus two flags. The compiler chooses by the argument types.
            return new AchievementDialogModel(achievements);
        }

        public AchievementDialogModel CreateAchievement(IEnumerable<UserAchievement> achievements, bool isSocialSignIn, bool isSelf)
        {
            return new AchievementDialogModel(achievements, isSocialSignIn, isSelf);
        }

        public BookmarkCapacityLackDialogModel CreateBookmarkCapacityLack(InventoryCapacity capacity)
        {
            return new BookmarkCapacityLackDialogModel(capacity);
        }

        public BookmarkDialogModel CreateBookmark()
        {
            // Passes the whole GameModel. With a null Game this forwards null rather than throwing
            // at this point.
            return new BookmarkDialogModel(this.Game);
        }

        public BookmarkEditDialogModel CreateBookmarkEdit(BookmarkModel model, int? id, string name, GlobalPosition position, BookmarkType type)
        {
            // The nullable id and the other values go straight to the constructor.
            return new BookmarkEditDialogModel(model, id, name, position, type);
        }

        public BoostDailyBarrierSettingConfirmationDialogModel CreateBoostDailyBarrierSettingConfirmation(TimeOfDay startTime, TimeOfDay endTime, DailyBarrierInfo info)
        {
            return new BoostDailyBarrierSettingConfirmationDialogModel(startTime, endTime, info);
        }

        public BoostDailyBarrierSettingDialogModel CreateBoostDailyBarrierSetting(DailyBarrierInfo info, SyncTime syncTime)
        {
            return new BoostDailyBarrierSettingDialogModel(info, syncTime);
        }

        public BoostDialogModel CreateBoost(IEnumerable<BoostCategoryType> categoryTypes)
        {
            // Three Game-backed values, OptionModel, Masters and Repository, come first, and the
            // caller's category types come last.
            return new BoostDialogModel(this.OptionModel, this.Masters, this.Repository, categoryTypes);
        }

        public ChargeCoinShopRecommendItemDialogModel CreateChargeCoinShopRecommendItem(bool ignoreSalesPeriod)
        {
            // Game and the caller's flag are forwarded in that order.
            return new ChargeCoinShopRecommendItemDialogModel(this.Game, ignoreSalesPeriod);
        }

        public ChatMessageMenuDialogModel CreateChatMessageMenu(ChatModel chat, FieldModel field, ChatContent content, bool isTranslatorEnabled)
        {
            // The chat and field models come from the caller, even though the factory exposes a
            // FieldModel property of its own.
            return new ChatMessageMenuDialogModel(chat, field, content, isTranslatorEnabled);
        }

        public ColosseumRankingEventDetailDialogModel CreateColosseumRankingEventDetail(ColosseumRankingEventOutline outline)
        {
            return new ColosseumRankingEventDetailDialogModel(outline);
        }

        public ColosseumTeleportConfirmationDialogModel CreateColosseumTeleportConfirmation(World world)
        {
            return new ColosseumTeleportConfirmationDialogModel(world);
        }

        public ColosseumTeleportReturnConfirmationDialogModel CreateColosseumTeleportReturnConfirmation()
        {
            return new ColosseumTeleportReturnConfirmationDialogModel();
        }

        public CommonSuppressibleDialogModel CreateCommonSuppressible(OptionModel option, DialogSuppressionTarget tgt, string title, string description, CommonDialogMode mode, IEnumerable<string> buttonLabels, bool defaultCheckbox)
        {
            // The OptionModel is the caller's parameter here, not the factory property. The
            // remaining six values follow in the same order.
            return new CommonSuppressibleDialogModel(option, tgt, title, description, mode, buttonLabels, defaultCheckbox);
        }

        public BarrierOverrideConfirmationDialogModel CreateBarrierOverrideConfirmation(string title, string descriptionFormat, IBoost newBoost)
        {
            return new BarrierOverrideConfirmationDialogModel(title, descriptionFormat, newBoost);
        }

        public TransmigrateConfirmDialogModel CreateTransmigrateConfirm(string description, HelpMaster helpMaster, string confirmMessage, IEnumerable<string> buttonLabels)
        {
            return new TransmigrateConfirmDialogModel(description, helpMaster, confirmMessage, buttonLabels);
        }

        public DramaDialogModel CreateDrama(DramaLibretto[] librettos, bool canSkip, bool isVoiceEnabled)
        {
            // QuestModel from Game is prepended to the caller's librettos and two flags.
            return new DramaDialogModel(this.QuestModel, librettos, canSkip, isVoiceEnabled);
        }

        public DramaLogDialogModel CreateDramaLog(IEnumerable<DramaLogContentModel> dramaLogs)
        {
            return new DramaLogDialogModel(dramaLogs);
        }

        public DramaSlideShowDialogModel CreateDramaSlideShow(DramaActionSlideshow slideshow)
        {
            return new DramaSlideShowDialogModel(slideshow);
        }

        public EquipmentCapacityLackDialogModel CreateEquipmentCapacityLack(int totalEquipmentCount, InventoryCapacity capacity)
        {
            return new EquipmentCapacityLackDialogModel(totalEquipmentCount, capacity);
        }

        public EventRewardDialogModel CreateEventReward(RankingEventOutline eventOutline)
        {
            return new EventRewardDialogModel(eventOutline);
        }

        public WarEventTimeAttackDialogModel CreateWarEventTimeAttack(WarEventTimeAttack warEvent, TimeAttackEvent taEvent)
        {
            // EventModel from Game goes first, followed by the two caller event objects.
            return new WarEventTimeAttackDialogModel(this.EventModel, warEvent, taEvent);
        }

        public HelpDialogModel CreateHelp(HelpMaster master)
        {
            return new HelpDialogModel(master);
        }

        public Belsavio.Common.AuthenticatePortableAccountDialogModel CreateAuthenticatePortableAccount()
        {
            // Common resolves to Belsavio.Common from within the Belsavio.Pages namespace, so it
            // matches the return type.
            return new Common.AuthenticatePortableAccountDialogModel();
        }

        public CommonTextInputDialogModel CreateCommonTextInput(string title, string description, string defaultText, int limitCount, InputFieldManager.ValidationType validationType, bool usePlaceholder, int requiredCount, InputField.ContentType contentType, CommonTextInputDialogModel.InputDialogMode mode, string okButtonName, string caution)
        {
            // Eleven arguments are forwarded strictly by position. Several are strings or ints, so
            // reordering them would still compile while feeding the wrong values.
            return new CommonTextInputDialogModel(title, description, defaultText, limitCount, validationType, usePlaceholder, requiredCount, contentType, mode, okButtonName, caution);
        }

        public InputFieldCoverDialogModel CreateInputFieldCover(InputField inputField)
        {
            return new InputFieldCoverDialogModel(inputField);
        }

        public NumberPickerDialogModel CreateNumberPicker(long maxValue, long value, string title, string cancelButtonName, string okButtonName)
        {
            // The method does not compare value with maxValue; both longs and the three labels are
            // forwarded as received.
            return new NumberPickerDialogModel(maxValue, value, title, cancelButtonName, okButtonName);
        }

        public LoginBonusDailyDialogModel CreateLoginBonusDaily(LoginBonusModel model, AcquiredLoginBonus acquiredLoginBonus)
        {
            return new LoginBonusDailyDialogModel(model, acquiredLoginBonus);
        }

        public LoginBonusStampDialogModel CreateLoginBonusStamp(LoginBonusModel model, AcquiredLoginBonus acquiredLoginBonus)
        {
            return new LoginBonusStampDialogModel(model, acquiredLoginBonus);
        }

        public MaterialDetailDialogModel CreateMaterialDetail(Belsavio.DataModels.Material material)
        {
            // SmithyModel from Game is placed ahead of the caller's material.
            return new MaterialDetailDialogModel(this.SmithyModel, material);
        }

        public NotificationEmphasisDialogModel CreateNotificationEmphasis(NotificationImportantWorldNews notification)
        {
            // This and the next two overloads return the same dialog type. The compiler picks one
            // from the declared type of the notification argument, and each appends OptionModel
            // after it.
            return new NotificationEmphasisDialogModel(notification, this.OptionModel);
        }

        public NotificationEmphasisDialogModel CreateNotificationEmphasis(NotificationMemorialTitle notification)
        {
            return new NotificationEmphasisDialogModel(notification, this.OptionModel);
        }

        public NotificationEmphasisDialogModel CreateNotificationEmphasis(NotificationEmphasis notification)
        {
            return new NotificationEmphasisDialogModel(notification, this.OptionModel);
        }

        public NotificationTelopDialogModel CreateNotificationTelop(string description)
        {
            // The two telop overloads take either plain text or a world-news notification, and
            // each adds OptionModel last.
            return new NotificationTelopDialogModel(description, this.OptionModel);
        }

        public NotificationTelopDialogModel CreateNotificationTelop(NotificationWorldNews notification)
        {
            return new NotificationTelopDialogModel(notification, this.OptionModel);
        }

        public OperationDetailDialogModel CreateOperationDetail(ValiantInfo valiant, Belsavio.DataModels.Soldier[] soldiers, WatchtowerAbility? ability, IUser user)
        {
            // The nullable watchtower ability and the soldier array are forwarded without checks.
            return new OperationDetailDialogModel(valiant, soldiers, ability, user);
        }

        public OperationDialogModel CreateOperation(INotifyItemChangedInventory<Reinforcement> reinforcements, INotifyItemChangedInventory<Job> jobs, SoldierModel model)
        {
            return new OperationDialogModel(reinforcements, jobs, model);
        }

        public OperationScoutDialogModel CreateOperationScout(FieldDetailDialogModel vm)
        {
            // Built from an existing FieldDetailDialogModel, so the caller must already hold that
            // model when requesting this one.
            return new OperationScoutDialogModel(vm);
        }

        public CapturedValiantsDialogModel CreateCapturedValiants(IUser user, IEnumerable<CapturedValiant> valiants)
        {
            // The first overload takes an explicit list of captured valiants. The second passes
            // the whole GameModel in place of that list.
            return new CapturedValiantsDialogModel(user, valiants);
        }

        public CapturedValiantsDialogModel CreateCapturedValiants(IUser user)
        {
            return new CapturedValiantsDialogModel(user, this.Game);
        }

        public ProfileDialogModel CreateProfile(GetUserForProfileResponse profile, ProfileModel model, BlacklistModel blackListModel, bool isSocialSignIn, ProfileDialogModel.MenuMode mode)
        {
            return new ProfileDialogModel(profile, model, blackListModel, isSocialSignIn, mode);
        }

        public ProfileEffectiveTitleAssignmentDialogModel CreateProfileEffectiveTitleAssignment(ProfileModel profileModel)
        {
            // Masters from Game precedes the caller's profile model.
            return new ProfileEffectiveTitleAssignmentDialogModel(this.Masters, profileModel);
        }

        public ProfileEffectiveTitleDetailDialogModel CreateProfileEffectiveTitleDetail(EffectiveTitleMaster master)
        {
            return new ProfileEffectiveTitleDetailDialogModel(master);
        }

        public ProfileMenuDialogModel CreateProfileMenu(User user, long power, ProfileModel profileModel, BlacklistModel blacklistModel)
        {
            // The power value is a long copied at this call.
            return new ProfileMenuDialogModel(user, power, profileModel, blacklistModel);
        }

        public UserSearchDialogModel CreateUserSearch(ProfileModel model, string username)
        {
            return new UserSearchDialogModel(model, username);
        }

        public RankingDialogModel CreateRanking(IEnumerable<Belsavio.DataModels.IRanking> ranks, Belsavio.DataModels.IRanking myRank, string title)
        {
            return new RankingDialogModel(ranks, myRank, title);
        }

        public LotteryRewardDialogModel CreateLotteryReward(string name, LotteryRewardDisplayMaster master)
        {
            return new LotteryRewardDialogModel(name, master);
        }

        public RewardAcquisitionDialogModel CreateRewardAcquisition(IEnumerable<RewardPlan> rewards, string buttonLabel)
        {
            return new RewardAcquisitionDialogModel(rewards, buttonLabel);
        }

        public TroopsSkinDetailDialogModel CreateTroopsSkinDetail(TroopsSkinMaster master)
        {
            return new TroopsSkinDetailDialogModel(master);
        }

        public TermsOfServiceDialogModel CreateTermsOfService(string description, string termsOfServiceUrl)
        {
            return new TermsOfServiceDialogModel(description, termsOfServiceUrl);
        }

        public ValiantLevelupConfirmDialogModel CreateValiantLevelupConfirm(int prevLevel, AbilityLearningRepository abilityLearning)
        {
            // The confirm model made here is the input for CreateValiantLevelup below, so a caller
            // builds the confirmation first.
            return new ValiantLevelupConfirmDialogModel(prevLevel, abilityLearning);
        }

        public ValiantLevelupDialogModel CreateValiantLevelup(ValiantLevelupConfirmDialogModel confirmDialogModel)
        {
            return new ValiantLevelupDialogModel(confirmDialogModel);
        }

        public ValiantMovieSelectionDialogModel CreateValiantMovieSelection()
        {
            // Takes only QuestModel from Game.
            return new ValiantMovieSelectionDialogModel(this.QuestModel);
        }

        public WatchtowerViewModel CreateWatchtower(JobModel jobModel, BuildingRepository repo)
        {
            // Returns a WatchtowerViewModel built from the caller's job model and building
            // repository; nothing is taken from Game.
            return new WatchtowerViewModel(jobModel, repo);
        }

        /// <summary>A dialog model that needs nothing but itself.</summary>
        public T Create<T>() where T : new()
        {
            // new T() calls the public parameterless constructor required by the constraint, so
            // only such types compile here. No Game-backed value reaches a model made this way.
            return new T();
        }

        /// <summary>Holds a dialog model made by the caller, for its dialog's Open...DialogIterator.</summary>
        public DialogModelRefHolder<T> ToRefHolder<T>(T model)
        {
            // Each call wraps the model in a new holder. T is inferred from the argument's static
            // type, so passing a variable typed as a base type gives a holder of that base type.
            return new DialogModelRefHolder<T>(model);
        }
    }
}
#pragma warning restore 0618
