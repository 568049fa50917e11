/*
 * Carries the outcome of the equipment detail view back to its caller. Each static factory sets
 * Type to one ResultType case and stores the equipment, so a caller can branch on Type to pick the
 * follow-up action.
 */
using Belsavio.DataModels;
using Belsavio.Pages.Enhancer;

namespace Belsavio.Pages.Equipment
{
    internal class EquipmentDetailViewResult
    {
        public EquipmentDetailViewResult()
        {
        }

        public ResultType Type { get; private set; }
        public DataModels.Equipment Equipment { get; private set; }
        /// <summary>
        /// Only SelectEnhancerSlot sets this; for sell and add results it stays null.
        /// </summary>
        public EnhancerSelectionResult EnhancerSelectionResult { get; private set; }

        /// <summary>
        /// Also wraps the equipment, slot and enhancer in an EnhancerSelectionResult; the slot
        /// number is passed on without any range check here.
        /// </summary>
        internal static EquipmentDetailViewResult SelectEnhancerSlot(DataModels.Equipment equipment, int slot, DataModels.Enhancer enhancer)
        {
            return new EquipmentDetailViewResult
            {
                Type = ResultType.SelectEnhancerSlot,
                Equipment = equipment,
                EnhancerSelectionResult = new EnhancerSelectionResult(equipment, slot, enhancer)
            };
        }

        internal static EquipmentDetailViewResult SellEquipment(DataModels.Equipment equipment)
        {
            return new EquipmentDetailViewResult
            {
                Type = ResultType.SellEquipment,
                Equipment = equipment
            };
        }

        internal static EquipmentDetailViewResult AddEquipment(DataModels.Equipment equipment)
        {
            return new EquipmentDetailViewResult
            {
                Type = ResultType.AddEquipment,
                Equipment = equipment
            };
        }

        /// <summary>
        /// Each value matches the factory method of the same name.
        /// </summary>
        public enum ResultType
        {
            SelectEnhancerSlot,
            SellEquipment,
            AddEquipment
        }
    }
}
