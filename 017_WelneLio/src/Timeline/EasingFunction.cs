using System;

namespace WelneLio.Timeline
{
    /// <summary>
    /// Shapes an animation's progress: the subclass gives the ease-in curve, Mode turns it into
    /// ease-out (mirrored) or ease-in-out (ease-in for the first half, ease-out for the second).
    /// </summary>
    public abstract class EasingFunction
    {
        public EasingMode Mode { get; set; }

        public float Ease(float t)
        {
            switch (Mode)
            {
                case EasingMode.EaseIn: return EaseIn(t);
                case EasingMode.EaseOut: return 1 - EaseIn(1 - t);
                default: return t < 0.5f ? EaseIn(t * 2) / 2 : 1 - EaseIn((1 - t) * 2) / 2;
            }
        }

        protected abstract float EaseIn(float t);
    }

    public class SineEase : EasingFunction
    {
        protected override float EaseIn(float t) => 1 - (float)Math.Cos(t * Math.PI / 2);
    }

    public class QuadraticEase : EasingFunction
    {
        protected override float EaseIn(float t) => t * t;
    }

    public class CubicEase : EasingFunction
    {
        protected override float EaseIn(float t) => t * t * t;
    }

    /// <summary>
    /// Pulls back by Amplitude before going on: t^3 - t * Amplitude * sin(t * pi).
    /// </summary>
    public class BackEase : EasingFunction
    {
        public float Amplitude { get; set; } = 1f;

        protected override float EaseIn(float t) => t * t * t - t * Amplitude * (float)Math.Sin(t * Math.PI);
    }

    /// <summary>
    /// Moves in Count equal jumps instead of a smooth curve.
    /// </summary>
    public class Steps : EasingFunction
    {
        public int Count { get; }

        public Steps(int count) { Count = count; }

        protected override float EaseIn(float t) => t >= 1 ? 1 : (float)Math.Floor(t * Count) / Count;
    }
}
