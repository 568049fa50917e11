/*
 * Adds the two equipment lookups to the recipe; both go through the repository given by
 * SetRepository, so they throw until it is set.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    public partial class EquipmentRecipeMaster
    {
        #region EquipmentRecipeMaster

        public EquipmentMaster RequiredEquipmentMaster
            => this._masters.GetEquipment(RequiredEquipmentMasterId);

        public EquipmentMaster EquipmentMaster => this._masters.GetEquipment(EquipmentMasterId);

        #endregion
    }
}
