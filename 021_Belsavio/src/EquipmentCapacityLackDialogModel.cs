/*
 * Turns an equipment count and an inventory capacity into the dialog's bound values: whether
 * capacity can be extended, and count over capacity.
 */
using Belsavio.DataModels;
using WelneLio.Common;

namespace Belsavio
{
	public class EquipmentCapacityLackDialogModel
	{
		public EquipmentCapacityLackDialogModel(int totalEquipmentCount, InventoryCapacity capacity)
		{
			CanExtend = capacity.CanExtend;
			EquipmentCountFraction = new Fraction<long>(totalEquipmentCount, capacity.Value);
		}

		public bool CanExtend { get; private set; }

		public Fraction<long> EquipmentCountFraction { get; private set; }
	}
}
