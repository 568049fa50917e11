using Belsavio.DataModels;

namespace Belsavio.Pages.City
{
	/// <summary>
	/// Pairs a building view model with the alert it showed, so a tap can be routed to a city menu.
	/// </summary>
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
        /// A null state, or any state not listed below, falls through to None, so adding a popup
        /// state needs a case here or it opens no menu.
        /// </summary>
        public CityMenuResultType GetMenuType()
        {
            if (PopupState != null)
            {
                switch (PopupState)
                {
                    case BuildingPopupState.Watchtower:
                        return CityMenuResultType.Watchtower;
                    case BuildingPopupState.OffenseSoldierHealing:
                        return CityMenuResultType.OffenseSoldierHealing;
                    case BuildingPopupState.Research:
                        return CityMenuResultType.Research;
                    case BuildingPopupState.Smithy:
                        return CityMenuResultType.Smithy;
                    case BuildingPopupState.DefenseSoldierRepairing:
                        return CityMenuResultType.DefenseSoldierRepairing;
                    case BuildingPopupState.OffenseSoldierHealingLight:
                        return CityMenuResultType.OffenseSoldierHealingLight;
                    case BuildingPopupState.DefenseSoldierRepairingLight:
                        return CityMenuResultType.DefenseSoldierRepairingLight;
                    // The quest notification alert opens the gallery quest menu rather than a menu
                    // of the same name.
                    case BuildingPopupState.QuestNotification:
                        return CityMenuResultType.GalleryQuest;
                    case BuildingPopupState.Expedition:
                        return CityMenuResultType.Expedition;
                }
            }
            return CityMenuResultType.None;
        }
    }
}
