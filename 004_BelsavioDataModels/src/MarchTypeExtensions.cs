namespace Belsavio.DataModels {
	public static class MarchTypeExtensions {
		/// <summary>
		/// Returns null for march types with no matching battle type.
		/// </summary>
		public static BattleType? ToBattleType(this MarchType marchType) {
			switch (marchType) {
			case MarchType.RallyMarshal:
				return BattleType.RallyMarshal;
			case MarchType.RallyAttack:
				return BattleType.RallyAttack;
			default:
				return null;
			}
		}
		
		/// <summary>
		/// Only Go, GoFieldBoss and RallyAttack get a filling-in job; every other march type
		/// returns false.
		/// </summary>
		public static bool ShouldCreateFillingInJob(this MarchType type) {
			switch (type) {
			case MarchType.Go:
			case MarchType.GoFieldBoss:
			case MarchType.RallyAttack:
				return true;
			default:
				return false;
			}
		}
	}
}
