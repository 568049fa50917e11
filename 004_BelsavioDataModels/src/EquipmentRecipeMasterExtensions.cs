/*
 * Extension helpers that wrap a recipe and a SyncRepository in a CraftEquipmentInfo; the upgrade
 * form also passes the id of the required equipment, and neither checks the recipe's RecipeType.
 */
using WelneLio.DataModels;

namespace Belsavio.DataModels
{
    public static class EquipmentRecipeMasterExtensions
    {
        public static CraftEquipmentInfo ToCreationCraftInfo(
            this EquipmentRecipeMaster creationRecipeMaster,
            SyncRepository repository) => new CraftEquipmentInfo(repository, creationRecipeMaster);

        public static CraftEquipmentInfo ToUpgradeCraftInfo(
            this EquipmentRecipeMaster upgradeRecipeMaster,
            SyncRepository repository,
            int requiredEquipmentId) => new CraftEquipmentInfo(repository, upgradeRecipeMaster, requiredEquipmentId);
    }
}
