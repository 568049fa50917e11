/*
 * Holds an equipment sufficiency entry and a tooltip flag, defaulting to true, for
 * ItemSufficiencyEquipmentContent; both are fixed once constructed.
 */
using WelneLio.ComponentModel;


namespace Belsavio.Common
{
    public class ItemSufficiencyEquipmentContentModel : DisposeOnDetachingBindableBase
    {
        public ItemSufficiencyEquipmentContentModel( DataModels.IItemSufficiency<DataModels.Equipment> info, bool showToolTip = true)
        {
            Info = info;
            ShowToolTip = showToolTip;
        }

        public DataModels.IItemSufficiency<DataModels.Equipment> Info { get; private set; }
        public bool ShowToolTip { get; private set; }
    }
}
