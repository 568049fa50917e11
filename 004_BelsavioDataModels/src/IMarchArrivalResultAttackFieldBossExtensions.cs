/*
 * Null-tolerant checks on a field boss arrival result, e.g. whether it resolved a boss master.
 */
using System.Linq;

namespace Belsavio.DataModels {
	public static class IMarchArrivalResultAttackFieldBossExtensions {
		public static bool IsAvailable(this IMarchArrivalResultAttackFieldBoss arrivalResult) {
			return arrivalResult?.FieldBossMaster != null;
		}
		
		/// <summary>
		/// Unique bosses always report false, as does a null or empty LifeDamages.
		/// </summary>
		public static bool HasAnyDamages(this IMarchArrivalResultAttackFieldBoss arrivalResult) {
			return !(arrivalResult.FieldBossMaster?.IsUniqueBoss ?? false) && arrivalResult.LifeDamages?.Any() == true;
		}
	}
}
