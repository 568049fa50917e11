using Belsavio.DataModels;

namespace Belsavio.Common.Thumbnail
{
    using WelneLio;

    /// <summary>
    /// ViewModel of <see cref="RewardPlanTypeImageThumbnailContent"/>.
    /// </summary>
    public class RewardPlanTypeImageThumbnailContentModel : ThumbnailContentModelBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RewardPlanTypeImageThumbnailContentModel"/> class.
        /// </summary>
        /// <param name="type">Target RewardPlanType.</param>
        /// <param name="mode">DisplayMode of quantity.</param>
        public RewardPlanTypeImageThumbnailContentModel(RewardPlanType type, QuantityDisplayMode mode = QuantityDisplayMode.Hidden)
            : base(mode, 1)
        {
            // Quantity is fixed at 1 and, by default, not displayed.
            Type = type;
        }

        /// <summary>
        /// Gets the target RewardPlanType.
        /// </summary>
        public RewardPlanType Type { get; private set; }
    }
}
