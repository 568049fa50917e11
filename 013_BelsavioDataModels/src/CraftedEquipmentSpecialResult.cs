/*
 * Bit flags for special craft outcomes that can combine; None is zero.
 */
namespace Belsavio.DataModels {
	using System;

	[Flags]
	public enum CraftedEquipmentSpecialResult {
		None = 0,
		GreatSuccess = 1,
		Enhancer = 1 << 1,
		InstanceAbility = 1 << 2
	}
}
