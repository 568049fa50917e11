/*
 * Stands for a gallery entry that has not been acquired yet: it passes a hidden quantity display
 * mode and 1 to the base, and keeps the master's hint.
 */
using Belsavio.DataModels;

namespace Belsavio.Pages.Gallery
{
    public class GalleryUnknownThumbnailContentModel : Common.Thumbnail.ThumbnailContentModelBase
    {
        public GalleryUnknownThumbnailContentModel(GalleryMaster master)
            : base(QuantityDisplayMode.Hidden, 1)
        {
            Hint = master.Hint;
        }
        
        public string Hint { get; private set; }
    }
}
