/*
 * Bit flags for attack effects; Normal is 0, meaning no bit is set.
 */
namespace Belsavio.DataModels {
	using System;
	
	[Flags]
	public enum FieldBossAttackEffect {
		Normal = 0,
		Super = 1,
		Critical = 1 << 1,
		Defeat = 1 << 2
	}
}
