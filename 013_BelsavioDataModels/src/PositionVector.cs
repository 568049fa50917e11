/*
 * An immutable 2D float point with vector arithmetic, length, normalisation and distance. NaN
 * coordinates mark a point that does not exist, and equality is exact component-wise float
 * comparison.
 */
using System;

namespace Belsavio.DataModels
{
    /// <summary>
    /// A point between cells (fractional cell coordinates), as a march passes over the field.
    /// </summary>
    public struct PositionVector : IEquatable<PositionVector>
    {
        public readonly float X;
        public readonly float Y;

        public PositionVector(float x, float y) => (X, Y) = (x, y);

        /// <summary>
        /// Because NaN never equals NaN, Invalid == Invalid is false; use IsValid to test for this
        /// value.
        /// </summary>
        public static readonly PositionVector Invalid = new PositionVector(float.NaN, float.NaN);

        public bool IsValid => !float.IsNaN(X) && !float.IsNaN(Y);

        public static PositionVector operator +(PositionVector p, PositionVector q) => new PositionVector(p.X + q.X, p.Y + q.Y);

        public static PositionVector operator -(PositionVector p, PositionVector q) => new PositionVector(p.X - q.X, p.Y - q.Y);

        public static PositionVector operator *(float a, PositionVector p) => new PositionVector(a * p.X, a * p.Y);

        public static bool operator ==(PositionVector p, PositionVector q) => p.Equals(q);

        public static bool operator !=(PositionVector p, PositionVector q) => !p.Equals(q);

        /// <summary>
        /// The squares are computed in float before Math.Sqrt; for example, (3, 4) gives 5.
        /// </summary>
        public double Length => Math.Sqrt(X * X + Y * Y);

        public PositionVector Normalize()
        {
            var len = Length;
            // A zero vector divides 0 by 0, which gives NaN components, so IsValid is false for
            // the result.
            return new PositionVector((float)(X / len), (float)(Y / len));
        }


        public bool Equals(PositionVector other) => X == other.X && Y == other.Y;

        public override bool Equals(object obj) => obj is PositionVector && Equals((PositionVector)obj);

        /// <summary>
        /// The multiply overflows unchecked, which is harmless for a hash. Equal vectors hash the
        /// same, since the hash uses the same X and Y that Equals compares.
        /// </summary>
        public override int GetHashCode() => X.GetHashCode() * 374761393 + Y.GetHashCode();

        public override string ToString() => $"({X}, {Y})";

        /// <summary>
        /// Euclidean distance; for example, from (1, 1) to (4, 5) it is 5.
        /// </summary>
        public static double GetDistance(PositionVector origin, PositionVector destination) => (destination - origin).Length;
    }
}
