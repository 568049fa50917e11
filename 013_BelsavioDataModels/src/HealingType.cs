/*
 * Bit flags for healing modes and their combinations.
 */
namespace Belsavio.DataModels {
	using System;
	
	[Flags]
	public enum HealingType {
		Normal = 1,		// 通常の治療
		LightMode = 2,	// ライトモード
		Offense = 1 << 2,		// 攻撃時の治療
		Defense = 1 << 3,		// 防衛時の治療
		OffenseSoldier = Offense | Normal,
		DefenseSoldier = Defense | Normal,
		OffenseSoldierLightMode = Offense | LightMode,
		DefenseSoldierLightMode = Defense | LightMode,
		/// <summary>
		/// Takes 11 implicitly, the bits Defense|LightMode|Normal; the next three, 12 to 14, all
		/// carry both Offense and Defense bits.
		/// </summary>
		HealForAll,
		HealForDamagedSoldierAll,
		HealForHpAll,
		InjureForHpAll,
	}
}
