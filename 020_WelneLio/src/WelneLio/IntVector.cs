/*
 * An integer 2D point or offset with value equality, arithmetic operators, and length, angle and
 * interpolation helpers that give floating Vector results.
 */
using System;
using System.Diagnostics;

namespace WelneLio
{
    [DebuggerDisplay("({X}, {Y})")]
    public struct IntVector : IEquatable<IntVector>
    {
        public int X;
        public int Y;

        public IntVector(int x, int y) => (X, Y) = (x, y);

        public void Deconstruct(out int x, out int y) => (x, y) = (X, Y);

        public static IntVector operator +(IntVector p, IntVector q) => new IntVector(p.X + q.X, p.Y + q.Y);

        public static IntVector operator -(IntVector p, IntVector q) => new IntVector(p.X - q.X, p.Y - q.Y);

        public static IntVector operator -(IntVector p) => new IntVector(-p.X, -p.Y);

        public static IntVector operator *(int a, IntVector p) => new IntVector(a * p.X, a * p.Y);

        /// <summary>
        /// Scaling by a float leaves the integer grid, so the result is a Vector; Interpolate
        /// relies on this overload.
        /// </summary>
        public static Vector operator *(float a, IntVector p) => new Vector(a * p.X, a * p.Y);

        ///<summary>
        ///大きさ
        /// </summary>
        public double Length => Math.Sqrt(X * X + Y * Y);

        ///<summary>
        /// 大きさの2乗
        ///</summary>
        public int LengthSquared => X * X + Y * Y;

        ///<summary>
        /// 角度
        ///</summary>
        public double Angle => Math.Atan2(X, Y);

        ///<summary>
        /// 二つのベクトルの差の大きさ
        ///</summary>
        public static double GetDistance(IntVector origin, IntVector destination) => (destination - origin).Length;

        ///<summary>
        /// 内積
        ///</summary>
        public static int InnerProduct(IntVector a, IntVector b) => a.X * b.X + a.Y * b.Y;

        ///<summary>
        /// 二つのベクトルの差の角度
        ///</summary>
        public static double GetAngle(IntVector origin, IntVector destination) => (destination - origin).Angle;

        ///<summary>
        /// 正規化
        ///</summary>
        public Vector Normalize()
        {
            // Divides each component by the length; the zero vector gives 0 / 0, which is NaN in
            // both components.
            var len = Length;
            return new Vector((float)(X / len), (float)(Y / len));
        }

        public override string ToString() => $"({X}, {Y})";
        public bool Equals(IntVector other) => X == other.X && Y == other.Y;
        public static bool operator ==(IntVector p, IntVector q) => p.X == q.X && p.Y == q.Y;
        public static bool operator !=(IntVector p, IntVector q) => p.X != q.X || p.Y != q.Y;
        public override bool Equals(object obj) => obj is IntVector me && Equals(me);
        /// <summary>
        /// Multiplies X by a large odd constant before adding Y, so swapped coordinates such as (1,
        /// 2) and (2, 1) hash differently.
        /// </summary>
        public override int GetHashCode() => X.GetHashCode() * 374761393 + Y.GetHashCode();

        /// <summary>
        /// Blends through the float operator, so progress 0.25 from (0, 0) to (4, 8) gives (1, 2);
        /// progress isn't clamped.
        /// </summary>
        public Vector Interpolate(IntVector destination, float progress) => 
            (1 - progress) * this + progress * destination;
    }
}
