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
				return default(Belsavio.DataModels.ConsumableGroupType);
			}
		}
		/// <summary>
		/// Id in the upper 32 bits and grade in the lower 32 bits, so each Id and grade pair gives a distinct order.
		/// </summary>
		public long GetOrder(
			int grade
		) {
			return ((long)Id << 32) | (uint)grade;
		}
	}
}
