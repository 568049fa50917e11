/*
 * Pairs a building's content view model with an optional popup state and turns that state into the
 * city menu to open. The constructor is internal, so only code in this assembly creates results.
 * Callers read GetMenuType to choose the menu.
 */
using Belsavio.DataModels;

namespace Belsavio.Pages.City
{
	public class CityBuildingContentResult
	{
        internal CityBuildingContentResult(CityBuildingContentModel viewModel, BuildingPopupState? state)
        {
            ViewModel = viewModel;
            PopupState = state;
        }

        public CityBuildingContentModel ViewModel { get; private set; }

        public BuildingPopupState? PopupState { get; private set; }

        /// <summary>
        /// A null PopupState returns None. So does any state the switch does not list, such as None
        /// itself. Example: CanRepairingLightMode gives DefenseSoldierRepairingLight, and a null
        /// state gives None.
        /// </summary>
        public CityMenuResultType GetMenuType()
        {
            if (PopupState != null)
            {
                switch (PopupState)
                {
                    case BuildingPopupState.AlertEnemyMarch:
                        return CityMenuResultType.Watchtower;
                    case BuildingPopupState.CanHealing:
                        return CityMenuResultType.OffenseSoldierHealing;
                    case BuildingPopupState.NotResearching:
                        return CityMenuResultType.Research;
                    case BuildingPopupState.CanAcquireCraftedEquipment:
                        return CityMenuResultType.Smithy;
                    case BuildingPopupState.CanRepairing:
                        return CityMenuResultType.DefenseSoldierRepairing;
                    case BuildingPopupState.CanHealingLightMode:
                        return CityMenuResultType.OffenseSoldierHealingLight;
                    case BuildingPopupState.CanRepairingLightMode:
                        return CityMenuResultType.DefenseSoldierRepairingLight;
                    // The stronghold's completed gallery quest alert opens the gallery quest menu.
                    case BuildingPopupState.StrongholdEvolution:
                        return CityMenuResultType.GalleryQuest;
                    case BuildingPopupState.Expedition:
                        return CityMenuResultType.Expedition;
                }
            }
            return CityMenuResultType.None;
        }
    }
}
