/*
 * Index slots numbered from 0: EnergyMax, LifeMax, then RallyPreparationDurationSpeed.
 */
namespace Belsavio.DataModels {
	public enum ConstantValueIndex {
		EnergyMax,
		LifeMax,
		RallyPreparationDurationSpeed
	}
}
