/*
 * Packs a block coordinate pair into one int, with x in the upper 16 bits and y sign-extended from
 * the lower 16, and gives the square of position cells each block covers. Equality, hashing and
 * both operators use only the packed int, so two values are equal exactly when their bits match.
 */
using System;

namespace Belsavio.DataModels
{
    public struct CellBlockIndex : IEquatable<CellBlockIndex>
    {
        public const int Size = 16;
        public const int HalfSize = Size / 2;

        int i;
        const int InvalidIndex = -2147450880;

        public int X { get { return i >> Size; } }
        /// <summary>
        /// Shifting left and then arithmetically right sign-extends the low 16 bits, so a stored y
        /// of -1 (0xFFFF) reads back as -1, not 65535.
        /// </summary>
        public int Y { get { return (i << Size) >> Size; } }
        public int Index { get { return i; } }

        public CellBlockIndex(int x, int y)
        {
            // Size doubles as the shift count. For example, x = 2 and y = -1 give (2 << 16) |
            // 0xFFFF = 0x2FFFF, which reads back as X = 2, Y = -1. The mask keeps a negative y
            // from overwriting x's bits.
            i = (x << Size) | (y & 0xffff);
        }

        public static CellBlockIndex Decode(int index)
        {
            return new CellBlockIndex() { i = index };
        }

        public PositionIndex GetBlockCenter()
        {
            return new PositionIndex(X * Size, Y * Size);
        }

        public PositionRange GetBlockRange()
        {
            var center = GetBlockCenter();
            return new PositionRange(
                center.X - HalfSize,
                center.Y - HalfSize,
                center.X + HalfSize,
                center.Y + HalfSize
                );
        }

        public static readonly CellBlockIndex Invalid = new CellBlockIndex() { i = InvalidIndex };

        public static readonly CellBlockIndex Zero = new CellBlockIndex();

        public override string ToString()
        {
            return "{\"x\":" + X + ",\"y\":" + Y + "}";
        }

        public bool Equals(CellBlockIndex other)
        {
            return i == other.i;
        }

        public bool IsInvalid { get { return Index == InvalidIndex; } }

        public static bool operator ==(CellBlockIndex x, CellBlockIndex y) { return (x.i == y.i); }
        public static bool operator !=(CellBlockIndex x, CellBlockIndex y) { return (x.i != y.i); }
        public override bool Equals(object obj) { return (obj is CellBlockIndex) ? i == ((CellBlockIndex)obj).i : false; }
        public override int GetHashCode() { return i.GetHashCode(); }

    }
}
