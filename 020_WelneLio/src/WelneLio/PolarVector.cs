/*
 * Holds a plane vector as a radius and an Angle, built from both directly or from a Vector or two
 * points, with an extension that converts a Vector.
 */
namespace WelneLio
{
    /// <summary>
    /// 極座標表示の平面ベクトル
    /// </summary>
    public struct PolarVector
    {
        /// <summary>
        /// 原点からのベクトル
        /// </summary>
        public float Radius { get; }

        /// <summary>
        /// 極座標の角度
        /// </summary>
        public Angle Angle { get; }

        public PolarVector(float radius, Angle angle)
            => (Radius, Angle) = (radius, angle);

        public PolarVector(Vector v) : this((float)v.Length, Angle.FromVector(v)) {  }

        /// <summary>
        /// Uses the offset from origin to destination.
        /// </summary>
        public PolarVector(Vector origin, Vector destination) : this(destination - origin) {  }
    }

    public static class PolarVectorExtensions
    {
        public static Vector ToOrthogonal(this PolarVector v) => new Vector(0, 0);

        public static PolarVector ToPoler(this Vector v) => new PolarVector(v);
    }
}
