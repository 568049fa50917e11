/*
 * Describes the grid of cells needed to cover a screen at its minimum scale, and everything in it
 * follows from three constructor inputs: cell size, screen size and minimum scale. The constructor
 * finds the largest visible area by dividing the screen size by the minimum scale, and builds a
 * ConvertMatrix from the cell size. MaxDimension turns that area into columns and rows, with
 * margin cells added. Equality and hashing use only the three inputs, because every other member
 * is derived from them.
 */
using System;
using WelneLio;

namespace Belsavio.DataModels{
	public struct FieldDimension : IEquatable<FieldDimension>
	{
		private const int MarginCellsWidth = 1;
		private const int MarginCellsHeight = 2;
		public Vector CellSize{ get; }
		public Vector ScreenSize{ get; }
		public float MinScale{ get; }

		public FieldDimension(Vector cellSize, Vector screenSize, float minScale)
		{
			this.CellSize = cellSize;
			this.ScreenSize = screenSize;
			this.MinScale = minScale;
			// With minScale 0.5, an 800x600 screen gives 1600x1200.
			MaxScreenSize = (1 / minScale * ScreenSize);
			Matrix = new ConvertMatrix(cellSize);
		}

		public Vector MarginedScreenSize{
			// Adds two cells of width and four cells of height, which is twice each margin
			// constant.
			get{ return MaxScreenSize + new Vector(2*CellSize.X, 4 * CellSize.Y); }
		}

		public Vector MaxScreenSize { get; }

		public ConvertMatrix Matrix { get; }

		public Vector ScreenRadius{
			get{ return 0.5f *(ScreenSize); }
		}

		public Vector Normal
		{
			get
			{
				// Unit vector along the cell diagonal: a 3x4 cell gives (0.6, 0.8).
				var length = Math.Sqrt(CellSize.X*CellSize.X + CellSize.Y*CellSize.Y);
				return new Vector((float) (CellSize.X / length), (float)(CellSize.Y / length));
			}
		}

		public Size MaxDimension{
			get{ return GetDimension( this.MaxScreenSize); }
		}

		private Size GetDimension(Vector screanSize)
		{
			// Rows are counted twice per screen height. For 1600x1200 with 64x32 cells, columns
			// are 25+2+1 = 28 and rows are 37.5*2+4 = 79, each rounded up.
			var columns = screanSize.X / CellSize.X + 2 * MarginCellsWidth + 1;
			var rows = screanSize.Y / CellSize.Y * 2 + 2 * MarginCellsHeight;
			return new Size((int) Math.Ceiling(columns), (int) Math.Ceiling(rows));
		}

		#region IEquatable<FieldDimension>
		
		public bool Equals(FieldDimension other)
		{
			return this.CellSize == other.CellSize &&
			       this.ScreenSize == other.ScreenSize &&
			       this.MinScale == other.MinScale;
		}

		#endregion

		public override bool Equals(object obj)
		{
			if (obj is FieldDimension)
			{
				return Equals((FieldDimension) obj);
			}
			return false;
		}

		public override int GetHashCode()
		{
			return CellSize.GetHashCode() ^
			       ScreenSize.GetHashCode() ^
			       MinScale.GetHashCode();
		}

		public static bool operator ==(FieldDimension firstDimension, FieldDimension secondDimension)
		{
			return firstDimension.CellSize == secondDimension.CellSize &&
			       firstDimension.ScreenSize == secondDimension.ScreenSize &&
			       firstDimension.MinScale == secondDimension.MinScale;
		}

		public static bool operator !=(FieldDimension firstDimension, FieldDimension secondDimension)
		{
			// This is the exact negation of ==, so the two operators always agree.
			return firstDimension.CellSize != secondDimension.CellSize ||
			       firstDimension.ScreenSize != secondDimension.ScreenSize ||
			       firstDimension.MinScale != secondDimension.MinScale;
		}

		public struct Size{
			public int Columns { get; }
			public int Rows { get; }
			/// <summary>
			/// Product of columns and rows; the 28x79 example gives 2212.
			/// </summary>
			public int Count{ get{ return Columns * Rows; } }

			public Size(int columns, int rows){
				Columns = columns;
				Rows = rows;
			}
		}
	}
}
