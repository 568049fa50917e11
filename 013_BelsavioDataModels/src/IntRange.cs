/*
 * Holds an axis-aligned integer rectangle with inclusive corners and converts to and from
 * PositionRange implicitly. Construction always reorders the corners so that X1 <= X2 and Y1 <=
 * Y2, which Contains, Clip and the size properties rely on.
 */
using System;

namespace Belsavio.DataModels
{
    public struct IntRange
    {
        public int X1 { get; private set; }
        public int Y1 { get; private set; }
        public int X2 { get; private set; }
        public int Y2 { get; private set; }

        public IntRange(PositionIndex p, PositionIndex q)
            : this(p.X, p.Y, q.X, q.Y)
        { }

        public IntRange(int x1, int y1, int x2, int y2)
            : this()
        {
            // Corners may come in any order: (5, 1, 2, 4) is stored as X1 = 2, Y1 = 1, X2 = 5, Y2
            // = 4.
            X1 = Math.Min(x1, x2);
            Y1 = Math.Min(y1, y2);
            X2 = Math.Max(x1, x2);
            Y2 = Math.Max(y1, y2);
        }

        public static IntRange FromCenter(PositionIndex center, int radius)
        {
            return FromCenter(center, radius, radius);
        }

        public static IntRange FromCenter(PositionIndex center, int radiusX, int radiusY)
        {
            // The radius is applied on both sides, so FromCenter((10, 10), 2) spans 8..12 on each
            // axis, which is five cells inclusive.
            return new IntRange(center.X - radiusX, center.Y - radiusY, center.X + radiusX, center.Y + radiusY);
        }

        public static IntRange FromCenter(PositionIndex center, PositionIndex radius)
        {
            return FromCenter(center, radius.X, radius.Y);
        }

        public static implicit operator PositionRange(IntRange p)
        {
            return new PositionRange(p.X1, p.Y1, p.X2, p.Y2);
        }

        public static implicit operator IntRange(PositionRange p)
        {
            return new IntRange(p.MinX, p.MinY, p.MaxX, p.MaxY);
        }

        public bool Contains(int x, int y)
        {
            return x >= X1 && x <= X2 && y >= Y1 && y <= Y2;
        }

        public bool Contains(PositionIndex p)
        {
            return Contains(p.X, p.Y);
        }

        public PositionIndex Clip(PositionIndex p)
        {
            int x = p.X, y = p.Y;
            Clip(ref x, ref y);
            return new PositionIndex(x, y);
        }

        public CellBlockIndex Clip(CellBlockIndex p)
        {
            int x = p.X, y = p.Y;
            Clip(ref x, ref y);
            // Block coordinates are clamped against the bounds as raw numbers, so here the bounds
            // are read as block units, as in a range from ToCellBlockRange.
            return new CellBlockIndex(x, y);
        }

        private void Clip(ref int x, ref int y)
        {
            if (x < X1) x = X1;
            if (x > X2) x = X2;
            if (y < Y1) y = Y1;
            if (y > Y2) y = Y2;
        }

        /// <summary>
        /// Integer division truncates, so corners 0..3 give a center of 1.
        /// </summary>
        public PositionIndex Center { get { return new PositionIndex((X1 + X2) / 2, (Y1 + Y2) / 2); } }

        /// <summary>
        /// Width is X2 - X1 with no +1, so the range 0..3 has Width 3 while Contains accepts four
        /// columns.
        /// </summary>
        public int Width { get { return X2 - X1; } }
        public int Height { get { return Y2 - Y1; } }

        public PositionIndex TopLeft { get { return new PositionIndex(X1, Y1); } }
        public PositionIndex BottomRight { get { return new PositionIndex(X2, Y2); } }

        public IntRange Intersect(IntRange other)
        {
            // Takes the larger minimums and the smaller maximums, so ranges 0..5 and 3..8
            // intersect in 3..5.
            return new IntRange(
                Math.Max(X1, other.X1), Math.Max(Y1, other.Y1),
                Math.Min(X2, other.X2), Math.Min(Y2, other.Y2));
        }
    }
}
