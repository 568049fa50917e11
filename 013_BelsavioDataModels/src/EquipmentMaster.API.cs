using System.Collections.Generic;
using System.Linq;

namespace Belsavio.DataModels {
	// C#0000 Class
	public partial class EquipmentMaster {
		public IEnumerable<AbilityIndexedValue> GetAbilities(
			int grade
		) {
			// First throws InvalidOperationException when no grade matches.
			return GradeMasters.First(x => x.Grade == grade).Abilities;
		}
		public Belsavio.DataModels.ItemMasterType ItemType {
			get {
				return Belsavio.DataModels.ItemMasterType.Equipment;
			}
		}
		public Belsavio.DataModels.ConsumableGroupType GroupType {
			get {
				return Belsavio.DataModels.ConsumableGroupType.None;
			}
		}
		public Belsavio.DataModels.EquipmentGradeMaster GetGradeMaster(
			int grade
		) {
			return GradeMasters.First(x => x.Grade == grade);
		}
		public Belsavio.DataModels.EquipmentGradeMaster GetMaxGradeMaster() {
			// Sorts on each call to find the highest grade; throws if GradeMasters is empty.
			return GradeMasters.OrderByDescending(x => x.Grade).First();
		}
		public long GetOrder(
			int grade
		) {
			// Bitwise OR with Order, so grade bits overlap any low bits that Order has set.
			return Order | grade;
		}
	}
}
