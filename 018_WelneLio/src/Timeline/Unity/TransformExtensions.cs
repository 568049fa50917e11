/*
 * Drives Transform movement and scaling from FloatAnimation and Vector3Animation timelines. Each
 * step writes the animation's current value back to the transform, and the returned Task follows
 * the animation. The Bring methods slide only local x over a fixed 200-millisecond span, with an
 * optional sine ease. The Tween methods move local position or scale over a duration given in
 * seconds, starting from the current value unless a start is passed.
 */
using System.Threading.Tasks;
using UnityEngine;

namespace WelneLio.Timeline.Unity
{
    public static class TransformExtensions
    {
        public static Task BringInAsync(this global::UnityEngine.Transform t, float fromX)
        {
            // A null transform yields an already completed task and starts no animation.
            if (t == null) return Task.CompletedTask;
            var pos = t.localPosition;
            // Snaps the object to fromX before animating so it never shows at its old x; the slide
            // always ends at x 0.
            pos.x = fromX;
            t.localPosition = pos;
            return BringAsync(t, pos.x, 0, EasingMode.EaseOut);
        }

        public static Task BringOutAsync(this global::UnityEngine.Transform t, float toX)
        {
            if (t == null) return Task.CompletedTask;
            // Eases in from the current x toward toX.
            return BringAsync(t, t.localPosition.x, toX, EasingMode.EaseIn);
        }

        public static Task BringAsync(this global::UnityEngine.Transform t, float fromX, float toX)
            => BringAsync(t, fromX, toX, null);

        /// <summary>
        /// When mode is null, no easing function is set; otherwise a SineEase with that mode shapes
        /// the slide.
        /// </summary>
        public static Task BringAsync(this global::UnityEngine.Transform t, float fromX, float toX, EasingMode? mode)
        {
            var anim = new FloatAnimation
            {
                Duration = new Duration(200),
                From = fromX,
                To = toX,
                AutoReverse = false,
                RepeatBehavior = RepeatBehavior.Once,
                EasingFunction = (mode == null) ? null
                                                : new SineEase { Mode = mode.Value },
            };
            return anim.StartAsync(() =>
            {
                // Only x is replaced; y and z are reread every step, so other motion on those axes
                // is kept.
                var position = t.localPosition;
                position.x = anim.Value;
                t.localPosition = position;
            });
        }

        public static Task TweenScaleAsync(this global::UnityEngine.Transform t, UnityEngine.Vector3 to, float duration, EasingFunction easingFunction = null)
        {
            // The start scale is captured at call time, not when the first step runs.
            var from = t.localScale;
            return TweenScaleAsync(t, from, to, duration, easingFunction);
        }
        public static Task TweenScaleAsync(this global::UnityEngine.Transform t, UnityEngine.Vector3 from, UnityEngine.Vector3 to, float duration, EasingFunction easingFunction = null)
        {
            // Seconds become whole milliseconds by truncation, e.g. 0.3456 gives 345.
            var anim = new Vector3Animation
            {
                Duration = new Duration((int)(duration*1000)),
                From = from,
                To = to,
                AutoReverse = false,
                RepeatBehavior = RepeatBehavior.Once,
                EasingFunction = easingFunction,
            };
            return anim.StartAsync(() =>
            {
                t.localScale = anim.Value;
            });
        }

        public static Task TweenPositionAsync(this global::UnityEngine.Transform t, UnityEngine.Vector3 to, float duration, EasingFunction easingFunction = null)
        {
            // The start position is captured at call time, not when the first step runs.
            var from = t.localPosition;
            return TweenPositionAsync(t, from, to, duration, easingFunction);
        }
        public static Task TweenPositionAsync(this global::UnityEngine.Transform t, UnityEngine.Vector3 from, UnityEngine.Vector3 to, float duration, EasingFunction easingFunction = null)
        {
            // As with scale, seconds are truncated to milliseconds, and the animation runs once
            // without reversing.
            var anim = new Vector3Animation
            {
                Duration = new Duration((int)(duration*1000)),
                From = from,
                To = to,
                AutoReverse = false,
                RepeatBehavior = RepeatBehavior.Once,
                EasingFunction = easingFunction,
            };
            return anim.StartAsync(() =>
            {
                t.localPosition = anim.Value;
            });
        }
    }
}
