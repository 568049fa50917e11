/*
 * An immutable 2D float vector with the arithmetic the range and line code build on. Its Invalid
 * value uses NaN components to mark an unset point.
 */
using System;

namespace WelneLio
{
    /// <summary>
    /// 平面ベクトル
    /// </summary>
    public struct Vector
    {
        public readonly float X;
        public readonly float Y;

        public Vector(float x, float y) => (X, Y) = (x, y);

        /// <summary>
        /// Marks a position that is not set; both components are NaN.
        /// </summary>
        public static readonly Vector Invalid = new Vector(float.NaN, float.NaN);

        /// <summary>
        /// Use this, not ==, to spot Invalid: NaN never equals NaN, so Invalid == Invalid is false.
        /// </summary>
        public bool IsValid => !float.IsNaN(X) && !float.IsNaN(Y);

        public static Vector operator +(Vector p, Vector q) => new Vector(p.X + q.X, p.Y + q.Y);

        public static Vector operator -(Vector p, Vector q) => new Vector(p.X - q.X, p.Y - q.Y);

        public static Vector operator *(float a, Vector p) => new Vector(a * p.X, a * p.Y);

        public static bool operator ==(Vector p, Vector q) => p.X == q.X && p.Y == q.Y;

        public static bool operator !=(Vector p, Vector q) => !(p == q);

        /// <summary>
        /// The squares are summed in float, and only the square root is taken in double.
        /// </summary>
        public double Length => Math.Sqrt(X * X + Y * Y);

        public Vector Normalize()
        {
            var len = Length;
            return new Vector((float)(X / len), (float)(Y / len));
        }

        public static double InnerProduct(Vector a, Vector b) => a.X * b.X + a.Y * b.Y;

        public static double GetDistance(Vector origin, Vector destination) => (destination - origin).Length;

        /// <summary>
        /// 2点を結ぶ直線の単位法線 (進行方向を左に90度回したもの)
        /// </summary>
        public static Vector GetNormal(Vector p1, Vector p2)
        {
            var d = (p2 - p1).Normalize();
            // Rotates the unit direction 90 degrees counterclockwise. From (0,0) to (2,0), d =
            // (1,0) and the normal is (0,1).
            return new Vector(-d.Y, d.X);
        }

        public override string ToString() => $"({X}, {Y})";
    }
}
