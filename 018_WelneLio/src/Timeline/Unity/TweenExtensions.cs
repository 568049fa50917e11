/*
 * Tween helpers for GameObject and RectTransform. Each builds a one-shot Vector3Animation through
 * the shared Animation factory and writes its value to local or anchored position on every step.
 * Overloads without a start position capture the current one at call time. An EasingMode selects a
 * SineEase, while the last overload accepts any easing function.
 */
using UnityEngine;
using System.Threading.Tasks;

namespace WelneLio.Timeline.Unity
{
    public static class TweenExtensions
    {
        /// <summary>
        /// Starts from the local position read when the call is made.
        /// </summary>
        public static Task TweenPositionAsync(this GameObject go, float duration, Vector3 to)
            => TweenPositionAsync(go, duration, go.transform.localPosition, to, null);

        public static Task TweenPositionAsync(this GameObject go, float duration, Vector3 to, EasingMode? mode)
            => TweenPositionAsync(go, duration, go.transform.localPosition, to, mode);

        public static Task TweenPositionAsync(this GameObject go, float duration, Vector3 from, Vector3 to)
            => TweenPositionAsync(go, duration, from, to, null);

        public static Task TweenPositionAsync(this GameObject go, float duration, Vector3 from, Vector3 to, EasingMode? mode)
        {
            var anim = Animation(duration, from, to, mode);
            return anim.StartAsync(() =>
            {
                var pos = go.transform.localPosition;
                // All three axes are taken from the animated value.
                pos = anim.Value;
                go.transform.localPosition = pos;
            });
        }

        public static Task TweenAnchoredPositionAsync(this RectTransform t, float duration, Vector2 to)
            => TweenAnchoredPositionAsync(t, duration, t.anchoredPosition, to, null);

        public static Task TweenAnchoredPositionAsync(this RectTransform t, float duration, Vector2 from, Vector2 to, EasingMode? mode)
        {
            // The Vector2 start and end widen to Vector3 with z 0 and narrow back on assignment.
            var anim = Animation(duration, from, to, mode);
            return anim.StartAsync(() => t.anchoredPosition = anim.Value);
        }

        /// <summary>
        /// Duration is given in seconds and truncated to whole milliseconds, e.g. 1.5 becomes 1500;
        /// the animation runs once without reversing.
        /// </summary>
        static Vector3Animation Animation(float duration, Vector3 from, Vector3 to, EasingMode? mode)
        {
            return new Vector3Animation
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
        }

        /// <summary>
        /// Captures the start position when called; the easing function shapes the move.
        /// </summary>
        public static Task TweenAnchoredPositionAsync(this RectTransform t, float duration, Vector2 to, EasingFunction easingFunction)
        {
            // Passing null as the mode, then setting EasingFunction, lets any easing function
            // replace the sine ease.
            var anim = Animation(duration, t.anchoredPosition, to, null);
            anim.EasingFunction = easingFunction;
            return anim.StartAsync(() => t.anchoredPosition = anim.Value);
        }
    }
}
