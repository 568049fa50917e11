/*
 * Pairs an owned equipment with what the selected upgrade or evolution recipe makes of it.
 * Everything is resolved once in the constructor from the group model: the base equipment from the
 * inventory, craft info for that recipe and id, its display model, and two comparison models for
 * the current hero. Nothing refreshes afterwards. Confirmation dialogs and the upgrade request
 * itself are handed back to the group model.
 */
using System.Linq;
using Belsavio.DataModels;
using Belsavio.Pages.Equipment;
using WelneLio.ComponentModel;
using WelneLio.Inventories;

namespace Belsavio.Pages.Smithy
{
	/// <summary>
	/// The owned equipment beside what the chosen upgrade or evolution recipe makes of it.
	/// </summary>
	public class SmithyUpgradeEquipmentComparisonPageModel : DisposeOnDetachingBindableBase
	{
		private readonly SmithyGroupModel _groupModel;

		public SmithyUpgradeEquipmentComparisonPageModel(SmithyGroupModel groupModel)
		{
			_groupModel = groupModel;
			var recipe = _groupModel.SelectedEquipmentRecipeMaster;
			// An evolution compares the equipment chosen as its base; an upgrade the one chosen in
			// the inventory.
			var isEvolution = recipe.RecipeType == EquipmentRecipeType.Evolution;
			// For an evolution, SelectedToEvoluteEquipmentId must be set, since .Value on an empty
			// nullable throws.
			var equipmentId = isEvolution ? _groupModel.SelectedToEvoluteEquipmentId.Value : _groupModel.SelectedEquipmentId;
			BaseEquipment = _groupModel.Model.Equipments.Equipments.GetItem(equipmentId.ToIdentity());

			CraftInfo = _groupModel.Model.CreateCraftEquipmentInfo(recipe, equipmentId);
			SmithyEquipmentModel = new SmithyEquipmentModel(CraftInfo, QuantityDisplayMode.AvailableQuantity, BaseEquipment, false);
			ComparisonContentModels = EquipmentComparisonContentModel.CreateTwoComparisonModels(
					BaseEquipment, CraftInfo.CraftedEquipment, _groupModel.CurrentValiantId,
					isEvolution ? ComparisonType.Evolution : ComparisonType.Upgrade)
				.ToArray();
		}

		public Belsavio.DataModels.Equipment BaseEquipment { get; private set; }

		public CraftEquipmentInfo CraftInfo { get; private set; }

		public SmithyEquipmentModel SmithyEquipmentModel { get; private set; }

		public EquipmentComparisonContentModel[] ComparisonContentModels { get; private set; }

		public SmithyCraftConfirmationDialogModel CreateConfirmationDialogModel(SmithyEquipmentModel model, CraftEquipmentActionType type)
		{
			return _groupModel.CreateSmithyCraftConfirmationDialogModel(model, type);
		}

		public System.Threading.Tasks.Task UpgradeEquipmentAsync(CraftEquipmentActionType type)
		{
			// Sends the ids fixed at construction. Only CraftEquipmentActionType.Instantly yields
			// true for the last argument; every other type gives false.
			return _groupModel.UpgradeEquipmentAsync(BaseEquipment.Id, CraftInfo.Recipe.Id, type == CraftEquipmentActionType.Instantly);
		}
	}
}
