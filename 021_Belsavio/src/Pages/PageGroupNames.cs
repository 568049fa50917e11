/*
 * String constants that name the application's page groups, so callers refer to a group through
 * one shared value instead of repeating the literal. Most values equal the member name without its
 * Key suffix.
 */
namespace Belsavio.Pages
{
	/// <summary>
	/// Because the members are const, their values are compiled into the code that uses them;
	/// changing a value means rebuilding every assembly that refers to it.
	/// </summary>
	public class PageGroupNames
	{
		public const string CityKey = "City";
		public const string CitySummaryKey = "CitySummary";
		public const string InventoryKey = "Inventory";
		public const string EquipmentKey = "Equipment";
		public const string EnhancerKey = "Enhancer";
		public const string MaterialKey = "Material";
		public const string TreasureBoxKey = "TreasureBox";
		public const string ConsumableKey = "Consumable";
		public const string FieldKey = "Field";
		public const string AnnouncementKey = "Announcement";
		public const string ChargeCoinShopKey = "ChargeCoinShop";
		public const string MissionKey = "Mission";
		public const string AllianceKey = "Alliance";
		public const string ValiantKey = "Valiant";
		public const string EventKey = "Event";
		public const string ReportKey = "Report";
		public const string ColosseumTeleportKey = "ColosseumTeleport";
		public const string TroopsSuiteConfigKey = "TroopsSuiteConfig";
		public const string VipKey = "Vip";
		/// <summary>
		/// Bootstrap, PointShop, Trade and TroopsSkinSelection lack the Key suffix, yet their
		/// values still follow the same naming pattern.
		/// </summary>
		public const string Bootstrap = "Bootstrap";
		/// <summary>
		/// The value keeps its leading underscore, "_Base", unlike every other group name here.
		/// </summary>
		public const string Base = "_Base";
		public const string StartupKey = "Startup";
		public const string SoldierKey = "Soldier";
		public const string HospitalKey = "Hospital";
		public const string CrystalCastleKey = "CrystalCastle";
		public const string SmithyCombineEnhancerKey = "SmithyCombineEnhancer";
		public const string SmithyCombineMaterialKey = "SmithyCombineMaterial";
		public const string MarchKey = "March";
		public const string SmithyKey = "Smithy";
		public const string ResearchKey = "Research";
		public const string OthersKey = "Others";
		public const string RankingKey = "Ranking";
		public const string ShopKey = "Shop";
		public const string ProfileKey = "Profile";
		public const string MemorialTitleKey = "MemorialTitle";
		public const string AllianceOperationKey = "AllianceOperation";
		public const string HelpKey = "Help";
		public const string PrisonKey = "Prison";
		public const string PointShop = "PointShop";
		public const string Trade = "Trade";
		public const string GalleryKey = "Gallery";
		public const string TroopsSkinSelection = "TroopsSkinSelection";
		public const string ExpeditionKey = "Expedition";
		public const string TestResourcesKey = "TestResources";
	}
}
