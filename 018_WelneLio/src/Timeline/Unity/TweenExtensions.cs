using UnityEngine;
using System.Threading.Tasks;

namespace WelneLio.Timeline.Unity
{
    public static class TweenExtensions
    {
        /// <summary>
        /// Captures the start position when called.
        /// </summary>
        public static Task TweenPositionAsync(this GameObject go, float duration, Vector3 to)
            => TweenPositionAsync(go, duration, go.transform.localPosition, to, null);

        public static Task TweenPositionAsync(this GameObject go, float duration, Vector3 to, EasingMode? mode)
            => TweenPositionAsync(go, duration, go.transform.localPosition, to, mode);

        public static Task TweenPositionAsync(this GameObject go, float duration, Vector3 from, Vector3 to)
            => TweenPositionAsync(go, duration, from, to, null);

        /// <summary>
        /// Seconds become whole milliseconds; 1.5 gives 1500. A null mode means no easing.
        /// </summary>
        public static Task TweenPositionAsync(this GameObject go, float duration, Vector3 from, Vector3 to, EasingMode? mode)
        {
            var anim = new Vector3Animation
            {
                Duration = new Duration((int)(duration * 1000)),
                From = from,
                To = to,
                AutoReverse = false,
                RepeatBehavior = RepeatBehavior.Once,
                EasingFunction = (mode == null)
                    ? null
                    : new SineEase { Mode = mode.Value },
            };
            return anim.StartAsync(() =>
            {
                // The read is overwritten at once; the whole position comes from the animation.
                var pos = go.transform.localPosition;
                pos = anim.Value;
                go.transform.localPosition = pos;
            });
        }
    }
}
