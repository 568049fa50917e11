/*
 * Lists the recipes that the owned equipment chosen on the group model needs for its upgrades,
 * each with craft info built against that equipment's id. The list is built once in the
 * constructor and never refreshed.
 */
using System.Linq;
using Belsavio.DataModels;
using WelneLio.Inventories;
using WelneLio.ComponentModel;

namespace Belsavio.Pages.Smithy
{
	/// <summary>
	/// The upgrade recipes that take the chosen owned equipment.
	/// </summary>
	public class SmithyUpgradeEquipmentRecipeSelectionPageModel : DisposeOnDetachingBindableBase
	{
		public SmithyUpgradeEquipmentRecipeSelectionPageModel(SmithyGroupModel groupModel)
		{
			var model = groupModel.Model;
			var equipment = model.Equipments.Equipments.GetItem(groupModel.SelectedEquipmentId.ToIdentity());
			ContentModels = equipment.GetRequiredRecipes()
				.Select(x => model.CreateCraftEquipmentInfo(x, equipment.Id))
				.ToEquipmentSelectionContentModels().ToArray();
		}

		public SmithyCraftEquipmentSelectionContentModel[] ContentModels { get; private set; }
	}
}
