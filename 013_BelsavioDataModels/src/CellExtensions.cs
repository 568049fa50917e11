/*
 * Converts between position cells, 16-cell blocks, Position and PositionVector, and checks
 * positions against an IntRange.
 */
namespace Belsavio.DataModels
{
    public static class CellExtensions
    {
        public static CellBlockIndex ToCellBlockIndex(this PositionIndex ci)
        {
            return ci != PositionIndex.Invalid ? ToCellBlockIndex(ci.X, ci.Y) : CellBlockIndex.Invalid;
        }

        public static bool IsSameBlock(this PositionIndex x, PositionIndex y)
        {
            return x.ToCellBlockIndex() == y.ToCellBlockIndex();
        }

        public static CellBlockIndex ToCellBlockIndex(int x, int y)
        {
            // Adding HalfSize before dividing centers each block on a multiple of 16: x = 7 gives
            // 15 / 16 = 0 and x = 8 gives 1. C# division truncates toward zero, so x = -20 gives
            // -12 / 16 = 0 as well.
            int bx = (x + CellBlockIndex.HalfSize) / CellBlockIndex.Size;
            int by = (y + CellBlockIndex.HalfSize) / CellBlockIndex.Size;
            return new CellBlockIndex(bx, by);
        }

        public static IntRange ToCellBlockRange(this IntRange range)
        {
            var topLeft = range.TopLeft.ToCellBlockIndex();
            var bottomRight = range.BottomRight.ToCellBlockIndex();
            // Only the two corners are converted, and the IntRange constructor reorders the block
            // coordinates into min and max.
            return new IntRange(topLeft.X, topLeft.Y, bottomRight.X, bottomRight.Y);
        }

        /// <summary>
        /// このセルの位置がrange外ならfalse。
        /// PositionIndex.Invalidを判定できる。
        /// </summary>
        public static bool IsValid(this PositionIndex ci, IntRange range)
        {
            // Compares against Width and Height only, so the range's X1 and Y1 are ignored and the
            // accepted span starts at 0.
            return ci.X >= 0 && ci.Y >= 0 && ci.X < range.Width && ci.Y < range.Height;
        }

        public static Position AsPosition(this PositionIndex ci)
        {
            return new Position(ci.X, ci.Y);
        }

        public static PositionIndex AsIndex(this Position pos)
        {
            return new PositionIndex(pos.X, pos.Y);
        }

        public static PositionVector AsVector(this Position pos)
        {
            return pos.AsIndex().AsVector();
        }
      
        public static PositionVector AsVector(this PositionIndex pos)
        {
            return new PositionVector(pos.X, pos.Y);
        }

        public static PositionIndex ToIndex(this PositionVector pos)
        {
            // The casts truncate toward zero, so 2.9 becomes 2 and -0.5 becomes 0.
            return new PositionIndex((int)pos.X, (int)pos.Y);
        }
    }
}
