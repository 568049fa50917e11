using Belsavio.DataModels;

namespace Belsavio.Common.Thumbnail
{
    /// <summary>
    /// Data DataContext for <see cref="MemorialTitleThumbnailContent"/>
    /// </summary>
    public class MemorialTitleThumbnailContentModel : ThumbnailContentModelBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MemorialTitleThumbnailContentModel"/> class.
        /// </summary>
        /// <param name="outline">Target Outline.</param>
        public MemorialTitleThumbnailContentModel(MemorialTitleOutline outline) : base(QuantityDisplayMode.Hidden, 1)
        {
            // Quantity is fixed at 1 and hidden with NotDisplayed, since a title is a single item.
            Outline = outline;
        }

        /// <summary>
        /// Gets the target Outline;
        /// </summary>
        public MemorialTitleOutline Outline { get; private set; }
    }
}
