/*
 * Pairs an equipment thumbnail with a status that the caller has already computed, for use on the
 * detail screen.
 */
using Belsavio.Common.Thumbnail;
using Belsavio.DataModels;

namespace Belsavio.Pages.Equipment
{
    public class EquipmentDetailContentModel
    {
        public EquipmentDetailContentModel(
            DataModels.Equipment equipment,
            DataModels.Equipment.EquipmentStatus status)
        {
            // The thumbnail is built only from the equipment. The status is stored separately and
            // is not passed into it.
            Thumbnail = new EquipmentThumbnailContentModel(equipment);
            Status = status;
        }

        public EquipmentThumbnailContentModel Thumbnail { get; private set; }
        public DataModels.Equipment.EquipmentStatus Status { get; private set; }
    }
}
