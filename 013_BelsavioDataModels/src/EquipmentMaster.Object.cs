/*
 * Resolves the records referenced by the ability group id and the two redraw recipe ids through
 * the MasterRepository set in SetRepository.
 */
using GeneratedCommon.Serialization;
using WelneLio.Inventories;
using Belsavio;

namespace Belsavio.DataModels {
	// C#0000 Class
	public partial class EquipmentMaster {
		public Belsavio.DataModels.AbilityGroupDisplayMaster AbilityGroupDisplayMaster {
			get {
				return this.MasterRepository.GetAbilityGroupDisplay(this.AbilityGroupId);
			}
		}
		public Belsavio.DataModels.InstanceAbilityRedrawRecipeMaster InstanceAbilityRedrawRecipeMaster {
			get {
				// The nullable id is passed to the lookup unchanged.
				return this.MasterRepository.GetInstanceAbilityRedrawRecipe(this.InstanceAbilityRedrawRecipeMasterId);
			}
		}
		public Belsavio.DataModels.InstanceAbilityAdditionalRedrawRecipeMaster InstanceAbilityAdditionalRedrawRecipeMaster {
			get {
				return this.MasterRepository.GetInstanceAbilityAdditionalRedrawRecipe(this.InstanceAbilityAdditionalRedrawRecipeMasterId);
			}
		}
	}
}
