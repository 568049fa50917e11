/*
 * Groups each DramaAlignment position into a presentation kind: the three on-stage positions map
 * to Wholebody, the two outside positions to Cutin, and the six stage positions to Tutorial.
 */
using GeneratedCommon;
using GeneratedCommon.Serialization;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    public static class DramaAlignmentExtensions
    {
        public static DramaAlignmentType GetAlignmentType(this DramaAlignment allignment)
        {
            switch (allignment)
            {
                case DramaAlignment.Right:
                case DramaAlignment.Left:
                case DramaAlignment.Center:
                    return DramaAlignmentType.Wholebody;
                case DramaAlignment.RightOutside:
                case DramaAlignment.LeftOutside:
                    return DramaAlignmentType.Cutin;
                case DramaAlignment.TopRightStage:
                case DramaAlignment.TopLeftStage:
                case DramaAlignment.BottomRightStage:
                case DramaAlignment.BottomLeftStage:
                case DramaAlignment.MiddleRightStage:
                case DramaAlignment.MiddleLeftStage:
                // Any value not listed above falls through to Tutorial as well.
                default:
                    return DramaAlignmentType.Tutorial;
            }
        }
    }
}
