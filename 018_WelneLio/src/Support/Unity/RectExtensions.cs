/*
 * Clamps a point into a Rect and scrolls a ScrollRect's content with a Vector3Animation. On each
 * step the animation writes its interpolated value to the content's anchoredPosition. The second
 * ScrollAsync shifts and clamps the target, then delegates to the first.
 */
using System.Threading;
using System.Threading.Tasks;
using WelneLio.Timeline;
using WelneLio.Timeline.Unity;
using UnityEngine;

namespace WelneLio.Support.Unity
{
    public static class RectExtensions
    {
        /// <summary>
        /// Clamps each axis separately to the rectangle's edges; e.g. a rect at (0,0) of size
        /// (10,10) maps (15,-3) to (10,0).
        /// </summary>
        public static Vector2 Clip(this Rect r, Vector2 v)
        {
            var result = v;
            if (v.x < r.xMin) result.x = r.xMin;
            else if (v.x > r.xMax) result.x = r.xMax;
            if (v.y < r.yMin) result.y = r.yMin;
            else if (v.y > r.yMax) result.y = r.yMax;
            return result;
        }
    }

    public static class ScrollRectExtensions
    {
        /// <summary>
        /// Moves the content to the anchored position over duration milliseconds.
        /// </summary>
        public static Task ScrollAsync(this UnityEngine.UI.ScrollRect scrollRect, Vector2 anchoredPosition, int duration, CancellationToken ct)
        {
            var content = scrollRect.content;
            // The Vector2 positions widen to Vector3 with z 0, and the assignment back to
            // anchoredPosition drops z.
            var anim = new Vector3Animation
            {
                Duration = new Duration(duration),
                From = content.anchoredPosition,
                To = anchoredPosition,
            };
            // The start position was read when the call was made, so the scroll begins from
            // wherever the content is at that moment.
            return anim.StartAsync(() => content.anchoredPosition = anim.Value, ct);
        }

        /// <summary>
        /// Moves the content to the anchored position shifted by offset and clipped to range.
        /// </summary>
        public static Task ScrollAsync(this UnityEngine.UI.ScrollRect scrollRect, Vector2 anchoredPosition, int duration, CancellationToken ct, Vector2 offset, Rect range)
        {
            // The offset is added before clipping, so the final target always lies inside range.
            return scrollRect.ScrollAsync(range.Clip(anchoredPosition + offset), duration, ct);
        }
    }
}
