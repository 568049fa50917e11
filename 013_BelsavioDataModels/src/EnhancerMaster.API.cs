namespace Belsavio.DataModels {
	// C#0000 Class
	public partial class EnhancerMaster {
		public Belsavio.DataModels.ItemMasterType ItemType {
			get {
				return Belsavio.DataModels.ItemMasterType.Enhancer;
			}
		}
		public Belsavio.DataModels.ConsumableGroupType GroupType {
			get {
				return Belsavio.DataModels.ConsumableGroupType.None;
			}
		}
		/// <summary>
		/// Bitwise OR, not addition: Id 256 with grade 3 gives 259, but Id 5 with grade 3 gives 7.
		/// </summary>
		public long GetOrder(
			int grade
		) {
			return Id | grade;
		}
	}
}
