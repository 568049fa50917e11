using Belsavio.DataModels;
using WelneLio.UI.Controls;

namespace Belsavio.Common.Thumbnail
{
    using WelneLio;

    /// <summary>
    /// ViewModel of <see cref="MaterialThumbnailContent"/>
    /// </summary>
    public class MaterialThumbnailContentModel : ThumbnailContentModelBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MaterialThumbnailContentModel"/> class.
        /// </summary>
        /// <param name="material">Target material.</param>
        /// <param name="displayMode">DisplayMode of quantity</param>
        /// <param name="isAlwaysShowQuantity">quantity display (default false)</param>
        public MaterialThumbnailContentModel(Material material, QuantityDisplayMode displayMode = QuantityDisplayMode.Quantity, bool isAlwaysShowQuantity = false)
            : base(displayMode, material.Quantity)
        {
            // The quantity shown is fixed at construction from material.Quantity via the base;
            // later changes to the material's quantity are not picked up by this model.
            Material = material;
            // When true the thumbnail is asked to show the quantity regardless of the display
            // mode; defaults to false.
            IsAlwaysShowQuantity = isAlwaysShowQuantity;
        }

        /// <summary>
        /// Gets the target material.
        /// </summary>
        public Material Material { get; private set; }

        /// <summary>
        /// Fixed at construction and forwarded to SetThumbnail by MaterialThumbnailContent.
        /// </summary>
        public bool IsAlwaysShowQuantity { get; private set; }
    }
}
