using Belsavio.DataModels;
namespace Belsavio.Common.Thumbnail
{
    /// <summary>
    /// ViewModel data for <see cref="ResourceThumbnailContent"/>.
    /// </summary>
    public class ResourceThumbnailContentModel : ThumbnailContentModelBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ResourceThumbnailContentModel"/> class.
        /// </summary>
        /// <param name="resource">Target resource.</param>
        /// <param name="displayMode">DisplayMode of quantity.</param>
        public ResourceThumbnailContentModel(ParameterIndexedValue resource, QuantityDisplayMode displayMode = QuantityDisplayMode.Quantity)
            : base(displayMode, resource.Value)
        {
            // The quantity passed to the base is resource.Value at construction time; later value
            // changes need a new model.
            Resource = resource;
        }

        /// <summary>
        /// Gets the target resource.
        /// </summary>
        public ParameterIndexedValue Resource { get; private set; }
    }
}
