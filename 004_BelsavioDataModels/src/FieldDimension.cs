/*
 * Derives the field's grid size from cell size, screen size and minimum zoom. It computes the
 * largest visible screen area, how many columns and rows of cells cover it with a margin, and a
 * unit vector along the cell diagonal.
 */
using WelneLio;
using System;

namespace Belsavio.DataModels
{
    public class FieldDimension
    {
        private const int MarginCellsWidth = 1;
        private const int MarginCellsHeight = 2;

        public Vector CellSize { get; }
        public Vector ScreenSize { get; }
        public float MinScale { get; }

        public FieldDimension(Vector cellSize, Vector screenSize, float minScale)
        {
            CellSize = cellSize;
            ScreenSize = screenSize;
            MinScale = minScale;
            // At minimum scale the visible area grows by 1/minScale; for example, minScale 0.5
            // doubles ScreenSize. A minScale of 0 gives infinite sizes.
            MaxScreenSize = (1 / minScale) * ScreenSize;
            Matrix = new ConvertMatrix(cellSize);
        }

        /// <summary>
        /// Adds two cell widths and four cell heights around the maximum area.
        /// </summary>
        public Vector MarginedScreenSize { get { return MaxScreenSize + new Vector(2 * CellSize.X, 4 * CellSize.Y); } }

        public Vector MaxScreenSize { get; }
        public ConvertMatrix Matrix { get; }
        public Vector ScreenRadius { get { return .5f * ScreenSize; } }
        /// <summary>
        /// Divides the cell size by its diagonal length, giving a unit vector.
        /// </summary>
        public Vector Normal { get{ var distance = Math.Sqrt(CellSize.X * CellSize.X + CellSize.Y * CellSize.Y); return new Vector((float)(CellSize.X / distance), (float)(CellSize.Y / distance)); } }
        public Size MaxDimension { get { return GetDimension(MaxScreenSize); } }

        private Size GetDimension(Vector screanSize)
        {
            // For example, a 100×100 screen with 50×50 cells gives 100/50 + 2 + 1 = 5 columns and
            // 2·100/50 + 4 = 8 rows. Both are rounded up to whole cells.
            var columns = screanSize.X / CellSize.X + 2 + MarginCellsWidth;
            var rows = (2 * screanSize.Y) / CellSize.Y + 2 * MarginCellsHeight;
            return new Size((int)Math.Ceiling(columns), (int)Math.Ceiling(rows));
        }

        public struct Size
        {
            public int Columns { get; }
            public int Rows { get; }
            public int Count { get { return Columns * Rows; } }

            public Size(int columns, int rows)
            {
                this.Columns = columns;
                this.Rows = rows;
            }
        }
    }
}
