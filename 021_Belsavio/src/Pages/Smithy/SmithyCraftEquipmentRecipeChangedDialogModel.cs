using Belsavio.DataModels;
using TaskNavigation.Navigatables.Dialogs;

namespace Belsavio.Pages.Smithy
{
    /// <summary>
    /// Tells that the craft of the recipe's equipment went over to the named mode; shown by the
    /// common message dialog.
    /// </summary>
    public class SmithyCraftEquipmentRecipeChangedDialogModel : CommonDialogModel
    {
        public SmithyCraftEquipmentRecipeChangedDialogModel(EquipmentRecipeMaster recipe, string mode)
            : base(recipe.EquipmentMaster.Info.Name, mode, CommonDialogMode.Ok, null)
        {
        }
    }
}
