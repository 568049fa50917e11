/*
 * Thumbnail model for one equipment, defaulting to hidden quantity 1, that also carries its
 * decoration level from the master.
 */
namespace Belsavio.Common.Thumbnail
{
    public class EquipmentThumbnailContentModel : ThumbnailContentModelBase
    {
        public EquipmentThumbnailContentModel(DataModels.Equipment equipment, DataModels.QuantityDisplayMode displayMode = DataModels.QuantityDisplayMode.Hidden, long quantity = 1)
            : base(displayMode, quantity)
        {
            Equipment = equipment;
            // A missing level becomes 0, so IsDecorated is false; a level of 2 makes it true.
            DecolationLevel = Equipment.EquipmentMaster.Info.DecorationLevel ?? 0;
        }

        public DataModels.Equipment Equipment { get; private set; }
        public bool IsDecorated { get { return DecolationLevel > 0; } }
        public int DecolationLevel { get; private set; }
    }
}
