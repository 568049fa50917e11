/*
 * A segment between two Vectors, with points by parameter, its direction and normal, and signed
 * distance from its line.
 */
namespace WelneLio
{
    public struct LineSegment
    {
        public readonly Vector Origin;
        public readonly Vector Destination;
        public LineSegment(Vector origin, Vector destination)
        {
            Origin = origin;
            Destination = destination;
        }

        /// <summary>
        /// パラメータ k に対応する線分上の点
        /// </summary>
        public Vector PointAt(float k)
        {
            // NaN maps to Vector.Invalid; k 0 gives Origin, 1 gives Destination, and values
            // outside 0 to 1 extend past the ends.
            if (float.IsNaN(k)) return Vector.Invalid;
            return new Vector(
                (1 - k) * Origin.X + k * Destination.X,
                (1 - k) * Origin.Y + k * Destination.Y);
        }

        /// <summary>
        /// 進行方向の単位ベクトル
        /// </summary>
        public Vector Direction => (Destination - Origin).Normalize();

        /// <summary>
        /// 進行方向に垂直な単位ベクトル
        /// </summary>
        public Vector Normal
        {
            get
            {
                var d = Direction;
                // 1を向くか-1を向くか
                return new Vector(-d.Y, d.X);
            }
        }

        /// <summary>
        /// Projects onto the normal, so the result is positive on the side the normal points to;
        /// for a segment heading along +X the normal is (0, 1).
        /// </summary>
        public double GetDistanceTo(Vector p) => Vector.InnerProduct(p - Origin, Normal);
    }
}
