/*
 * Resolves the crafting drama master by looking up CraftDramaMasterId in the MasterRepository
 * supplied through SetRepository.
 */
using GeneratedCommon.Serialization;
using WelneLio.Inventories;
using Belsavio;

namespace Belsavio.DataModels {
	// C#0000 Class
	public partial class EnhancerMaster {
		public Belsavio.DataModels.DramaMaster DramaMaster {
			get {
				return this.MasterRepository.GetDrama(this.CraftDramaMasterId);
			}
		}
	}
}
