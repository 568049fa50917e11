/*
 * Creates the group models for each page area, passing the GameModel given at construction into
 * nearly every model's constructor. A few methods differ. Some forward a GameModel supplied by the
 * caller instead, the help model receives only Game.Help, and some receive no game at all.
 * Overloads that share a name are chosen by argument type and forward their arguments unchanged,
 * so any checking of those values is left to the created models.
 */
using Belsavio.DataModels;
using Belsavio.Models;
using Belsavio.Pages.Alliance;
using Belsavio.Pages.AllianceOperation;
using Belsavio.Pages.AllianceResearch;
using Belsavio.Pages.Announcement;
using Belsavio.Pages.ChargeCoinShop;
using Belsavio.Pages.City;
using Belsavio.Pages.CitySummary;
using Belsavio.Pages.ColosseumTeleport;
using Belsavio.Pages.Consumable;
using Belsavio.Pages.CrystalCastle;
using Belsavio.Pages.Enhancer;
using Belsavio.Pages.Equipment;
using Belsavio.Pages.Event;
using Belsavio.Pages.Expedition;
using Belsavio.Pages.Field;
using Belsavio.Pages.Gallery;
using Belsavio.Pages.Help;
using Belsavio.Pages.Hospital;
using Belsavio.Pages.Inventory;
using Belsavio.Pages.Materials;
using Belsavio.Pages.MemorialTitle;
using Belsavio.Pages.Mission;
using Belsavio.Pages.Operation;
using Belsavio.Pages.Others;
using Belsavio.Pages.PointShop;
using Belsavio.Pages.Prison;
using Belsavio.Pages.Profile;
using Belsavio.Pages.Rankings;
using Belsavio.Pages.Reports;
using Belsavio.Pages.Research;
using Belsavio.Pages.Shop;
using Belsavio.Pages.Smithy;
using Belsavio.Pages.SmithyCombineEnhancer;
using Belsavio.Pages.SmithyCombineMaterial;
using Belsavio.Pages.Soldier;
using Belsavio.Pages.Startup;
using Belsavio.Pages.TestResources;
using Belsavio.Pages.Trade;
using Belsavio.Pages.TreasureBox;
using Belsavio.Pages.TroopsSkinSelection;
using Belsavio.Pages.TroopsSuiteConfig;
using Belsavio.Pages.Valiant;
using Belsavio.Pages.Vip;

namespace Belsavio.Pages
{
	public class GroupModelFactory
	{
		/// <summary>
		/// The game is stored as given, without a null check, and is reused for every model built
		/// afterwards.
		/// </summary>
		public GroupModelFactory(GameModel game)
		{
			Game = game;
		}

		/// <summary>
		/// The setter is private and assigned only in the constructor, so all models built by one
		/// factory share the same game.
		/// </summary>
		public GameModel Game { get; private set; }

		/// <summary>
		/// Read from Game on every access, so it reflects Game.Help at the time of the call rather
		/// than at construction.
		/// </summary>
		public HelpModel HelpModel => Game.Help;

		public Alliance.AllianceGroupModel CreateAlliance(AllianceGroupSetting setting)
		{
			return new Alliance.AllianceGroupModel(Game, setting);
		}

		/// <summary>
		/// Builds from an existing alliance group model; Game is not passed here, and the
		/// constructor receives only oldGroupModel.
		/// </summary>
		public Alliance.AllianceGroupModel CreateAlliance(Alliance.AllianceGroupModel oldGroupModel)
		{
			return new Alliance.AllianceGroupModel(oldGroupModel);
		}

		/// <summary>
		/// The three AllianceOperation overloads differ in what they start from: an operation type,
		/// a user or a rally attack.
		/// </summary>
		public AllianceOperation.AllianceOperationGroupModel CreateAllianceOperation(AllianceOperation.OperationType type)
		{
			return new AllianceOperation.AllianceOperationGroupModel(Game, type);
		}

		public AllianceOperation.AllianceOperationGroupModel CreateAllianceOperation(IUser user)
		{
			return new AllianceOperation.AllianceOperationGroupModel(Game, user);
		}

		public AllianceOperation.AllianceOperationGroupModel CreateAllianceOperation(RallyAttackInfo info)
		{
			return new AllianceOperation.AllianceOperationGroupModel(Game, info);
		}

		/// <summary>
		/// Takes no arguments and passes none to the model, not even Game.
		/// </summary>
		public AllianceResearch.AllianceResearchGroupModel CreateAllianceResearch()
		{
			return new AllianceResearch.AllianceResearchGroupModel();
		}

		/// <summary>
		/// A null id is forwarded as it is, together with the navigation type.
		/// </summary>
		public Announcement.AnnouncementGroupModel CreateAnnouncement(int? id, AnnouncementNavigationType navigationType)
		{
			return new Announcement.AnnouncementGroupModel(Game, id, navigationType);
		}

		/// <summary>
		/// isStartup and mode are forwarded unchanged; this factory does not interpret them.
		/// </summary>
		public ChargeCoinShop.ChargeCoinShopGroupModel CreateChargeCoinShop(bool isStartup, ChargeCoinShopGroupModel.Mode mode)
		{
			return new ChargeCoinShop.ChargeCoinShopGroupModel(Game, isStartup, mode);
		}

		public City.CityGroupModel CreateCity()
		{
			return new City.CityGroupModel(Game);
		}

		public CitySummary.CitySummaryGroupModel CreateCitySummary()
		{
			return new CitySummary.CitySummaryGroupModel(Game);
		}

		public ColosseumTeleport.ColosseumTeleportGroupModel CreateColosseumTeleport()
		{
			return new ColosseumTeleport.ColosseumTeleportGroupModel(Game);
		}

		public Consumable.ConsumableGroupModel CreateConsumable()
		{
			return new Consumable.ConsumableGroupModel(Game);
		}

		/// <summary>
		/// Forwards the field detail and the World alongside Game.
		/// </summary>
		public CrystalCastle.CrystalCastleGroupModel CreateCrystalCastle(
			FieldDetailCrystalCastle fieldDetailCrystalCastle, World world)
		{
			return new CrystalCastle.CrystalCastleGroupModel(Game, fieldDetailCrystalCastle, world);
		}

		/// <summary>
		/// The four Enhancer overloads are chosen at compile time by argument type: a selection
		/// result, an enhancer id, a filter condition, or nothing.
		/// </summary>
		public Enhancer.EnhancerGroupModel CreateEnhancer(EnhancerSelectionResult enhancer)
		{
			return new Enhancer.EnhancerGroupModel(Game, enhancer);
		}

		public Enhancer.EnhancerGroupModel CreateEnhancer(int enhancerId)
		{
			return new Enhancer.EnhancerGroupModel(Game, enhancerId);
		}

		public Enhancer.EnhancerGroupModel CreateEnhancer(AbilityFilterCondition selectedEnhancerCondition)
		{
			return new Enhancer.EnhancerGroupModel(Game, selectedEnhancerCondition);
		}

		public Enhancer.EnhancerGroupModel CreateEnhancer()
		{
			return new Enhancer.EnhancerGroupModel(Game);
		}

		public Equipment.EquipmentGroupModel CreateEquipment(EquipmentSlot slot, bool requiredChanging)
		{
			return new Equipment.EquipmentGroupModel(Game, slot, requiredChanging);
		}

		/// <summary>
		/// The parameter type is fully qualified because, inside this namespace, Equipment names
		/// the Belsavio.Pages.Equipment namespace.
		/// </summary>
		public Equipment.EquipmentGroupModel CreateEquipment(Belsavio.DataModels.Equipment equipment)
		{
			return new Equipment.EquipmentGroupModel(Game, equipment);
		}

		public Equipment.EquipmentGroupModel CreateEquipment()
		{
			return new Equipment.EquipmentGroupModel(Game);
		}

		public Event.EventGroupModel CreateEvent()
		{
			return new Event.EventGroupModel(Game);
		}

		/// <summary>
		/// slotId, eventId and leagueId are forwarded in that order with no checks, so swapping two
		/// of the ints still compiles but builds a different event.
		/// </summary>
		public Event.EventGroupModel CreateEvent(int slotId, int eventId, int leagueId)
		{
			return new Event.EventGroupModel(Game, slotId, eventId, leagueId);
		}

		/// <summary>
		/// Uses the gameModel argument rather than Game, so a caller passing another GameModel gets
		/// a model tied to that one.
		/// </summary>
		public Expedition.ExpeditionGroupModel CreateExpedition(GameModel gameModel)
		{
			return new Expedition.ExpeditionGroupModel(gameModel);
		}

		public Field.FieldGroupModel CreateField(FieldGroupSetting setting)
		{
			return new Field.FieldGroupModel(Game, setting);
		}

		/// <summary>
		/// Like CreateExpedition, this binds to the caller's gameModel rather than Game.
		/// </summary>
		public Gallery.GalleryGroupModel CreateGallery(GameModel gameModel)
		{
			return new Gallery.GalleryGroupModel(gameModel);
		}

		/// <summary>
		/// Passes HelpModel, which is Game.Help read at this moment, instead of the whole game.
		/// </summary>
		public Help.HelpGroupModel CreateHelp()
		{
			return new Help.HelpGroupModel(HelpModel);
		}

		public Hospital.HospitalGroupModel CreateHospital()
		{
			return new Hospital.HospitalGroupModel(Game);
		}

		public Hospital.HospitalGroupModel CreateHospital(HospitalGroupSetting setting)
		{
			return new Hospital.HospitalGroupModel(Game, setting);
		}

		public Inventory.InventoryGroupModel CreateInventory()
		{
			return new Inventory.InventoryGroupModel(Game);
		}

		public Materials.MaterialGroupModel CreateMaterial()
		{
			return new Materials.MaterialGroupModel(Game);
		}

		public Materials.MaterialGroupModel CreateMaterial(int detailId)
		{
			return new Materials.MaterialGroupModel(Game, detailId);
		}

		/// <summary>
		/// The three MemorialTitle overloads cover a given user, no target, or an alliance; for an
		/// alliance, fromAllianceTop is forwarded unchanged.
		/// </summary>
		public MemorialTitle.MemorialTitleGroupModel CreateMemorialTitle(User user)
		{
			return new MemorialTitle.MemorialTitleGroupModel(Game, user);
		}

		public MemorialTitle.MemorialTitleGroupModel CreateMemorialTitle()
		{
			return new MemorialTitle.MemorialTitleGroupModel(Game);
		}

		public MemorialTitle.MemorialTitleGroupModel
			CreateMemorialTitle(AllianceDetail alliance, bool fromAllianceTop)
		{
			return new MemorialTitle.MemorialTitleGroupModel(Game, alliance, fromAllianceTop);
		}

		public Mission.MissionGroupModel CreateMission(MissionType selectedType)
		{
			return new Mission.MissionGroupModel(Game, selectedType);
		}

		/// <summary>
		/// Like CreateAllianceResearch, this builds without passing any argument.
		/// </summary>
		public Operation.OperationGroupModel CreateOperation()
		{
			return new Operation.OperationGroupModel();
		}

		public Others.OthersGroupModel CreateOthers()
		{
			return new Others.OthersGroupModel(Game);
		}

		public Others.OthersGroupModel CreateOthers(Others.OthersGroupModelSetting initializingSetting)
		{
			return new Others.OthersGroupModel(Game, initializingSetting);
		}

		/// <summary>
		/// Binds to the caller's gameModel rather than Game.
		/// </summary>
		public PointShop.PointShopGroupModel CreatePointShop(GameModel gameModel)
		{
			return new PointShop.PointShopGroupModel(gameModel);
		}

		public Prison.PrisonGroupModel CreatePrison()
		{
			return new Prison.PrisonGroupModel(Game);
		}

		public Profile.ProfileGroupModel CreateProfile()
		{
			return new Profile.ProfileGroupModel(Game);
		}

		public Profile.ProfileGroupModel CreateProfile(ProfileGroupSetting setting)
		{
			return new Profile.ProfileGroupModel(Game, setting);
		}

		/// <summary>
		/// The ranking target and the period are forwarded together.
		/// </summary>
		public Rankings.RankingGroupModel CreateRanking(RankingTarget rankingType, PeriodType periodType)
		{
			return new Rankings.RankingGroupModel(Game, rankingType, periodType);
		}

		/// <summary>
		/// Report overloads start either from a user or from a Reports.Mode value.
		/// </summary>
		public Reports.ReportGroupModel CreateReport(IUser user)
		{
			return new Reports.ReportGroupModel(Game, user);
		}

		public Reports.ReportGroupModel CreateReport(Reports.Mode mode)
		{
			return new Reports.ReportGroupModel(Game, mode);
		}

		public Research.ResearchGroupModel CreateResearch()
		{
			return new Research.ResearchGroupModel(Game);
		}

		public Shop.ShopGroupModel CreateShop()
		{
			return new Shop.ShopGroupModel(Game);
		}

		public Smithy.SmithyGroupModel CreateSmithy(EquipmentRecipeMaster equipmentRecipeMaster)
		{
			return new Smithy.SmithyGroupModel(Game, equipmentRecipeMaster);
		}

		public SmithyCombineEnhancer.SmithyCombineEnhancerGroupModel CreateSmithyCombineEnhancer()
		{
			return new SmithyCombineEnhancer.SmithyCombineEnhancerGroupModel(Game);
		}

		/// <summary>
		/// equipmentId may be null; it is forwarded as it is, along with the equipped enhancer id.
		/// </summary>
		public SmithyCombineEnhancer.SmithyCombineEnhancerGroupModel CreateSmithyCombineEnhancer(
			int equippedEnhancerId, int? equipmentId)
		{
			return new SmithyCombineEnhancer.SmithyCombineEnhancerGroupModel(Game, equippedEnhancerId, equipmentId);
		}

		/// <summary>
		/// A null materialId is forwarded as it is.
		/// </summary>
		public SmithyCombineMaterial.SmithyCombineMaterialGroupModel CreateSmithyCombineMaterial(int? materialId)
		{
			return new SmithyCombineMaterial.SmithyCombineMaterialGroupModel(Game, materialId);
		}

		public Soldier.SoldierGroupModel CreateSoldier()
		{
			return new Soldier.SoldierGroupModel(Game);
		}

		public Soldier.SoldierGroupModel CreateSoldier(Soldier.SoldierGroupSetting setting)
		{
			return new Soldier.SoldierGroupModel(Game, setting);
		}

		public Startup.StartupGroupModel CreateStartup()
		{
			return new Startup.StartupGroupModel(Game);
		}

		public TestResources.TestResourcesGroupModel CreateTestResources()
		{
			return new TestResources.TestResourcesGroupModel(Game);
		}

		/// <summary>
		/// Like CreateExpedition, this binds to the caller's gameModel rather than Game.
		/// </summary>
		public Trade.TradeGroupModel CreateTrade(GameModel gameModel)
		{
			return new Trade.TradeGroupModel(gameModel);
		}

		public TreasureBox.TreasureBoxGroupModel CreateTreasureBox()
		{
			return new TreasureBox.TreasureBoxGroupModel(Game);
		}

		public TroopsSkinSelection.TroopsSkinSelectionGroupModel CreateTroopsSkinSelection()
		{
			return new TroopsSkinSelection.TroopsSkinSelectionGroupModel(Game);
		}

		/// <summary>
		/// initialSelectIndex is not range-checked here.
		/// </summary>
		public TroopsSuiteConfig.TroopsSuiteConfigGroupModel CreateTroopsSuiteConfig(int initialSelectIndex)
		{
			return new TroopsSuiteConfig.TroopsSuiteConfigGroupModel(Game, initialSelectIndex);
		}

		/// <summary>
		/// Valiant overloads start either from another user or from a ValiantGroupSetting.
		/// </summary>
		public Valiant.ValiantGroupModel CreateValiant(User othersUser)
		{
			return new Valiant.ValiantGroupModel(Game, othersUser);
		}

		public Valiant.ValiantGroupModel CreateValiant(ValiantGroupSetting setting)
		{
			return new Valiant.ValiantGroupModel(Game, setting);
		}

		public Vip.VipGroupModel CreateVip()
		{
			return new Vip.VipGroupModel(Game);
		}
	}
}
