/*
 * Detail-screen model for an enhancer slot that holds an enhancer, exposing that enhancer's
 * thumbnail.
 */
using Belsavio.Common.Thumbnail;
using Belsavio.DataModels;

namespace Belsavio.Pages.Equipment
{
    public class EquipmentDetailEnhancerContentModel : IEquipmentDetailEnhancerContentModel
    {
        public EquipmentDetailEnhancerContentModel(EnhancerSlot slot)
        {
            // The slot must be filled. Callers use EquipmentDetailEnhancerEmptyContentModel for
            // empty slots.
            Thumbnail = new EnhancerThumbnailContentModel(slot.Enhancer.Item);
        }

        public EnhancerThumbnailContentModel Thumbnail { get; private set; }
    }
}
