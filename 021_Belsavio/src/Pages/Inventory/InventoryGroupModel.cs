/*
 * Builds the page's child models from the shared GameModel: a profile model set up for user icon
 * selection and an empty inventory view model.
 */
using Belsavio.Models;
using Belsavio.Pages.Profile;

namespace Belsavio.Pages.Inventory {

	public class InventoryGroupModel {

		readonly GameModel _game;

		public InventoryGroupModel(GameModel game) {
			_game = game;
		}

		public ProfileGroupModel CreateProfileGroupModel() { return new ProfileGroupModel(_game, ProfileGroupSetting.ToUserIconSelection()); }

		public InventoryViewModel CreateInventoryViewModel() { return new InventoryViewModel(); }
	}
}
