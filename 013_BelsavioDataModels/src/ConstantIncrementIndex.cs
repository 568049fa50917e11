/*
 * Index slots with implicit values: Energy 0, Life 1, DeathRate 2, MaxLife 3.
 */
namespace Belsavio.DataModels {
	public enum ConstantIncrementIndex {
		Energy,
		Life,
		DeathRate,
		MaxLife,
	}
}
