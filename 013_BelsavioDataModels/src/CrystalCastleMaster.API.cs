/*
 * Wraps the castle's scout cost and rally attack cost as values indexed by the Coin parameter
 * code, building a new value on every call.
 */
namespace Belsavio.DataModels {
	// C#0000 Class
	public partial class CrystalCastleMaster {
		public Belsavio.DataModels.ParameterIndexedValue GetScoutCost() {
			return new Belsavio.DataModels.ParameterIndexedValue(
				Belsavio.DataModels.ParameterCode.Coin,
				this.ScoutCost
			);
		}
		public Belsavio.DataModels.ParameterIndexedValue GetRallyAttackCost() {
			return new Belsavio.DataModels.ParameterIndexedValue(
				Belsavio.DataModels.ParameterCode.Coin,
				this.RallyAttackCost
			);
		}
	}
}
