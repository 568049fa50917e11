/*
 * Carries what the user chose on the equipment detail page: the kind of action and the equipment
 * it concerns.
 */
using Belsavio.DataModels;
using Belsavio.Pages.Enhancer;

namespace Belsavio.Pages.Equipment
{
	class EquipmentDetailPageResult
	{
		public enum ResultType
		{
			SelectEnhancerSlot,
			SellEquipment,
			AddEquipment,
		}

		public EquipmentDetailPageResult ()
		{
		}

		public ResultType Type { get; private set; }
		public DataModels.Equipment Equipment { get; private set; }
		public EnhancerSelectionResult EnhancerSelectionResult { get; private set; }

		/// <summary>
		/// Only this factory fills EnhancerSelectionResult, built from the same equipment plus the
		/// chosen slot and enhancer; the other two leave it null.
		/// </summary>
		internal static EquipmentDetailPageResult SelectEnhancerSlot (DataModels.Equipment equipment, int slot, DataModels.Enhancer enhancer)
		{
			return new EquipmentDetailPageResult {
				Type = ResultType.SelectEnhancerSlot,
				Equipment = equipment,
				EnhancerSelectionResult = new EnhancerSelectionResult (equipment, slot, enhancer),
			};
		}

		/// <summary>
		/// Only Type and Equipment are set; callers must not read EnhancerSelectionResult for this
		/// kind.
		/// </summary>
		internal static EquipmentDetailPageResult SellEquipment (DataModels.Equipment equipment)
		{
			return new EquipmentDetailPageResult {
				Type = ResultType.SellEquipment,
				Equipment = equipment
			};
		}

		internal static EquipmentDetailPageResult AddEquipment (DataModels.Equipment equipment)
		{
			return new EquipmentDetailPageResult {
				Type = ResultType.AddEquipment,
				Equipment = equipment,
			};
		}
	}
}
