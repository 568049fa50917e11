/*
 * Holds what an empty equipment slot shows: its body part, and whether something can be equipped
 * there, which is asked of the slot on each read.
 */
using Belsavio.DataModels;
using GeneratedCommon.Data;

namespace Belsavio.Pages.Valiant
{
    public class ValiantEquipmentEmptyContentModel : BindableBase
    {
        EquipmentSlot _slot;

        public ValiantEquipmentEmptyContentModel(EquipmentSlot slot)
        {
            _slot = slot;
            Part = slot.Part;
        }

        public ValiantEquipmentEmptyContentModel(EquipmentDisplaySlot slot) {
            // No slot is kept, so CanEquip is false for every model built from a display slot.
            _slot = null;
            Part = slot.Part;
        }

        public BodyPart Part { get; private set; }

        public bool CanEquip
        {
            get
            {
                return _slot != null && _slot.HasAvailableEquipment();
            }
        }
    }
}
