/*
 * Packs a signed 16-bit X into the high half and a signed 16-bit Y into the low half of one int,
 * so a grid position works as a single integer key or equality-compared value. Constructors and
 * implicit conversions build the packed value, X and Y unpack it with sign extension, and the
 * arithmetic operators unpack, combine and repack. Conversions to and from Position let it stand
 * in for that class, and a null Position maps to Invalid.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace Belsavio.DataModels
{
    /// <summary>
    /// Position の IEqualityComparer にアクセスするための Wrapper。
    /// </summary>
    public struct PositionIndex: GeneratedCommon.ITypeAlias<int>
    {
        /// <summary>
        /// Packed coordinates: bits 31 to 16 hold X and bits 15 to 0 hold Y. Equality, hashing and
        /// the int conversions all work on this raw value.
        /// </summary>
        readonly int _value;
        public int Value { get { return _value; } }
        object GeneratedCommon.ITypeAlias.Value { get { return _value; } }

        public PositionIndex(int value) { _value = value; }

        public static implicit operator int(PositionIndex x)
        {
            return x._value;
        }
        public static implicit operator PositionIndex(int x)
        {
            return new PositionIndex(x);
        }
        public static bool operator ==(PositionIndex x, PositionIndex y)
        {
            return x._value == y._value;
        }
        public static bool operator !=(PositionIndex x, PositionIndex y)
        {
            return x._value != y._value;
        }
        /// <summary>
        /// Both halves are 0x8000, so X and Y each decode to -32768, the lowest value a half can
        /// hold.
        /// </summary>
        public static readonly PositionIndex Invalid = new PositionIndex((0x8000 << 16) | 0x8000);
        public static readonly IEqualityComparer<PositionIndex> Comparer = new PositionIndexComparer();
        class PositionIndexComparer : IEqualityComparer<PositionIndex>
        {
            public bool Equals(PositionIndex x, PositionIndex y)
            {
                return x == y;
            }
            public int GetHashCode(PositionIndex obj)
            {
                return obj.GetHashCode();
            }
        }

        public override bool Equals(object obj)
        {
            return (obj is PositionIndex) && ((PositionIndex)obj)._value.Equals(this._value);
        }
        public override int GetHashCode()
        {
            return _value.GetHashCode();
        }

        public static PositionIndex Clone(PositionIndex x)
        {
            return new PositionIndex(x._value);
        }
        public static IEnumerable<PositionIndex> Clone(IEnumerable<PositionIndex> list)
        {
            return list.Select(Clone);
        }


        public PositionIndex(int x, int y)
        {
            // Only the low 16 bits of y are kept, and bits of x above 16 are shifted out, so each
            // coordinate must lie in -32768..32767. Example: (3, -2) gives 3 << 16 = 0x00030000,
            // -2 & 0xFFFF = 0xFFFE, packed 0x0003FFFE.
            _value = (x << 16) | (y & 0xFFFF);
        }

        public int X { get { return (_value >> 16); } }
        /// <summary>
        /// Shifting left and then arithmetically right sign-extends the low half: 0x0003FFFE
        /// becomes 0xFFFE0000, then -2.
        /// </summary>
        public int Y { get { return (_value << 16) >> 16; } }

        public int Index { get { return _value; } }

        public static implicit operator Position(PositionIndex p)
        {
            return new Position(p.X, p.Y);
        }
        public static implicit operator PositionIndex(Position p)
        {
            // A null Position converts to Invalid instead of throwing.
            return p == null ? Invalid : new PositionIndex (p.X, p.Y);
        }

        public override string ToString ()
        {
            return "{\"x\":" + X + ",\"y\":" + Y + "}";
        }

        /// <summary>
        /// Yields the square of (2*radius+1) squared points around this one. It goes row by row
        /// from Y-radius upward, and from X-radius rightward within a row. Radius 1 at (5,5) starts
        /// at (4,4) and yields 9 points, radius 0 yields only this point, and a negative radius
        /// yields nothing.
        /// </summary>
        public IEnumerable<PositionIndex> Range(int radius)
        {
            int left = this.X - radius, right = this.X + radius;
            int bottom = this.Y - radius, top = this.Y + radius;
            for (int y = bottom; y <= top; ++y)
            {
                for (int x = left; x <= right; ++x)
                {
                    yield return new PositionIndex (x, y);
                }
            }
            yield break;
        }

        public static PositionIndex operator+ (PositionIndex p, PositionIndex q)
        {
            return new PositionIndex (p.X + q.X, p.Y + q.Y);
        }
        public static PositionIndex operator- (PositionIndex p, PositionIndex q)
        {
            return new PositionIndex (p.X - q.X, p.Y - q.Y);
        }
        public static PositionIndex operator- (PositionIndex p)
        {
            return new PositionIndex (-p.X, -p.Y);
        }
        public static PositionIndex operator* (int a, PositionIndex p)
        {
            return new PositionIndex (a * p.X, a * p.Y);
        }
        public static PositionIndex operator/ (PositionIndex p, int a)
        {
            // Integer division truncates toward zero for each coordinate: (5,-5)/2 is (2,-2).
            return new PositionIndex (p.X / a, p.Y / a);
        }
        public static PositionVector operator* (float a, PositionIndex p)
        {
            return new PositionVector (a * p.X, a * p.Y);
        }

        /// <summary>
        /// Euclidean length of the vector (X, Y); (3,4) gives 5.
        /// </summary>
        public double Length { get { return Math.Sqrt(X * X + Y * Y); } }

        /// <summary>
        /// The difference is repacked before it is measured, so each of its components must fit in
        /// 16 signed bits.
        /// </summary>
        public static double GetDistance(PositionIndex origin, PositionIndex destination)
        {
            return (destination - origin).Length;
        }
    }
}
