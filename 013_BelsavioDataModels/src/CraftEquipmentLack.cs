/*
 * Bit flags for missing craft needs; CannotCraft is 19, the bits of Coin, Material and Equipment
 * combined.
 */
using Belsavio;
using System;

namespace Belsavio.DataModels {
	[Flags]
	public enum CraftEquipmentLack {
		None = 0,
		Coin = 1,
		Material = 2,
		Capacity = 1 << 2,
		EnhancerSlot = 1 << 3,
		Equipment = 1 << 4,
		CannotCraft = Coin | Material | Equipment
	}
}
