/*
 * Builds a hidden-quantity thumbnail model from an expedition gallery item, taking the destination
 * master and completion flag from it.
 */
namespace Belsavio.Common.Thumbnail
{
    public class ExpeditionDestinationThumbnailContentModel : ThumbnailContentModelBase
    {
        public ExpeditionDestinationThumbnailContentModel(DataModels.GalleryItemExpedition item)
            : base(DataModels.QuantityDisplayMode.Hidden, 1)
        {
            // The gallery master must be a GalleryMasterExpedition, or the cast throws.
            Master = ((DataModels.GalleryMasterExpedition)item.GalleryMaster).ExpeditionDestinationMaster;
            IsExpeditionAbilityCompleted = item.CollectionStatus?.IsExpeditionAbilityCompleted() ?? false;
        }

        public DataModels.ExpeditionDestinationMaster Master { get; private set; }
        public bool IsExpeditionAbilityCompleted { get; private set; }
    }
}
