/*
 * Converts between cell positions and 16-cell blocks and supplies two value types for that:
 * CellBlockIndex packs a block's X and Y into one int, and IntRange is an axis-aligned rectangle
 * with normalized, inclusive corners. ToCellBlockIndex rounds a cell coordinate to the nearest
 * block center, so for non-negative input block n spans cells 16n-8 through 16n+7. The Position,
 * PositionIndex and PositionVector helpers only copy coordinates between those types, and ToIndex
 * truncates.
 */
using System;
using System.Linq;
using Belsavio.DataModels;

namespace Belsavio.DataModels
{
	public static class CellExtensions
	{
		public static CellBlockIndex ToCellBlockIndex(this PositionIndex ci)
		{
			// PositionIndex.Invalid maps to CellBlockIndex.Invalid instead of being rounded like
			// an ordinary coordinate.
			return ci == PositionIndex.Invalid ? CellBlockIndex.Invalid : ToCellBlockIndex(ci.X, ci.Y);
		}
		public static bool IsSameBlock(this PositionIndex x, PositionIndex y)
		{
			return x.ToCellBlockIndex() == y.ToCellBlockIndex();
		}

		public static CellBlockIndex ToCellBlockIndex(int x, int y)
		{
			//cell indexをブロック毎にまとめるために端数をはみ出す量を半ブロック足して丸め込む
			int cellblock_x = (x + (16 / 2)) / 16;
			// Same rounding on y. For example, y = 7 gives 15 / 16 = 0 and y = 8 gives 16 / 16 =
			// 1, so cell 8 is the first cell of block 1, whose center GetBlockCenter reports as
			// 16.
			int cellblock_y = (y + (16 / 2)) / 16;
			return new CellBlockIndex(cellblock_x, cellblock_y);
		}

		public static IntRange ToCellBlockRange(this IntRange range)
		{
			// Both corners are rounded separately, so the result is an IntRange in block
			// coordinates, not cells.
			var topLeft = ToCellBlockIndex(range.TopLeft);
			var bottomRight = ToCellBlockIndex(range.BottomRight);
			return new IntRange(topLeft.X, topLeft.Y, bottomRight.X, bottomRight.Y);
		}

		public static bool IsValid(this PositionIndex ci)
		{
			// Accepts cells 0 through TerrainSize - 1 (1023) on each axis, inclusive.
			return (ci.X >= 0 && ci.Y >= 0 &&
					 ci.X < CellBlockIndex.TerrainSize && ci.Y < CellBlockIndex.TerrainSize);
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
			// The int cast drops any fractional part toward zero, so 2.7 becomes 2 and -2.7
			// becomes -2.
			return new PositionIndex((int)pos.X, (int)pos.Y);
		}
	}

    /// <summary>
    /// 1024x1024のひとつのマップタイル単位のインデックスを表わす構造体。
    /// 謂ゆる座標とは別物でブロック座標を表わす。
    /// </summary>
	public struct CellBlockIndex : IEquatable<CellBlockIndex>
	{
		/// <summary>
		/// X sits in the upper 16 bits and Y in the lower 16 bits of this one int. Equality and
		/// hashing compare only this packed value.
		/// </summary>
		private int i;

		const int InvalidIndex = unchecked((int)0x80008000);

		public const int TerrainSize = 1 << 10;

		/// <summary>
		/// Size is both the block width in cells and the 16-bit shift used by the packing.
		/// </summary>
		public const int Size = 16;
		public const int HalfSize = 8;
		
		/// <summary>
		/// The arithmetic right shift restores the sign, so X ranges from -32768 to 32767.
		/// </summary>
		public int X { get { return i >> Size; } }
		/// <summary>
		/// Shifting left and then right sign-extends the low half. For example, x = 3, y = -1 packs
		/// to 0x0003FFFF and Y reads back -1.
		/// </summary>
		public int Y { get { return (i << Size) >> Size; } }
		
		public int Index { get { return i; } }

		public CellBlockIndex(int x, int y)
		{
			// Masking y keeps a negative y from overwriting the X bits. An x outside the 16-bit
			// range loses its high bits.
			i = (x << Size) | (y & 0xFFFF);
		}

		public static CellBlockIndex Decode(int index)
		{
			return new CellBlockIndex() { i = index };
		}

		public PositionIndex GetBlockCenter()
		{
			// Block n's center cell is 16n, matching the rounding in ToCellBlockIndex.
			return new PositionIndex(X * Size, Y * Size);
		}

		public PositionRange GetBlockRange()
		{
			var c = this.GetBlockCenter();
			// Spans HalfSize cells on either side of the center, so block 1 gives 8 to 24 on each
			// axis.
			return new PositionRange(c.X - CellBlockIndex.HalfSize, c.Y - CellBlockIndex.HalfSize, c.X + CellBlockIndex.HalfSize, c.Y + CellBlockIndex.HalfSize);
		}

		public override string ToString()
		{
			return @"{""x"":" + X + @",""y"":" + Y + "}";
		}

		public bool Equals(CellBlockIndex other)
		{
			return i == other.i;
		}

		public bool IsInvalid
		{
			get { return this.Index == InvalidIndex; }
		}

		public static bool operator ==(CellBlockIndex x, CellBlockIndex y)
		{
			return x.i == y.i;
		}
		public static bool operator !=(CellBlockIndex x, CellBlockIndex y)
		{
			return x.i != y.i;
		}
		public override bool Equals(object obj)
		{
			return obj is CellBlockIndex && this.i == ((CellBlockIndex)obj).i;
		}
		public override int GetHashCode()
		{
			return i.GetHashCode();
		}

		public static readonly CellBlockIndex Invalid = new CellBlockIndex() { i = InvalidIndex };

		public static readonly CellBlockIndex Zero = new CellBlockIndex();
	}

	/// <summary>
	/// 四隅が判明している包含矩形
	/// 辺がx軸y軸に平行な矩形
	/// </summary>
	public struct IntRange
	{
		public int X1 { get; private set; }
		public int Y1 { get; private set; }
		public int X2 { get; private set; }
		public int Y2 { get; private set; }

		public IntRange(PositionIndex p, PositionIndex q) : this(p.X, p.Y, q.X, q.Y) { }
		/// <summary>
		/// Corners are sorted so that X1 &lt;= X2 and Y1 &lt;= Y2, whatever order they were given
		/// in.
		/// </summary>
		public IntRange(int x1, int y1, int x2, int y2) : this()
		{
			X1 = Math.Min(x1, x2);
			Y1 = Math.Min(y1, y2);
			X2 = Math.Max(x1, x2);
			Y2 = Math.Max(y1, y2);
		}

		public static IntRange FromCenter(PositionIndex center, int radius) { return FromCenter(center, radius, radius); }

		public static IntRange FromCenter(PositionIndex center, int radiusX, int radiusY)
		{
			return new IntRange(center.X - radiusX, center.Y - radiusY, center.X + radiusX, center.Y + radiusY);
		}

		public static IntRange FromCenter(PositionIndex center, PositionIndex radius) { return FromCenter(center, radius.X, radius.Y); }

		public static implicit operator PositionRange(IntRange p)
		{
			return new PositionRange(p.X1, p.Y1, p.X2, p.Y2);
		}
		public static implicit operator IntRange(PositionRange p)
		{
			return new IntRange(p.MinX, p.MinY, p.MaxX, p.MaxY);
		}

		/// <summary>
		/// Both edges are inclusive.
		/// </summary>
		public bool Contains(int x, int y)
		{
			return x >= X1
				&& x <= X2
				&& y >= Y1
				&& y <= Y2;
		}
		
		public bool Contains(PositionIndex p)
		{
			return Contains(p.X, p.Y);
		}

		public PositionIndex Clip(PositionIndex p)
		{
			var x = p.X;
			var y = p.Y;
			Clip(ref x, ref y);
			return new PositionIndex(x, y);
		}
		public CellBlockIndex Clip(CellBlockIndex p)
		{
			var x = p.X;
			var y = p.Y;
			Clip(ref x, ref y);
			return new CellBlockIndex(x, y);
		}
		/// <summary>
		/// Clamps each axis independently, so range (0,0)-(10,10) turns (-3,12) into (0,10). The
		/// CellBlockIndex overload clamps block coordinates, so its range should be in block units,
		/// such as one from ToCellBlockRange.
		/// </summary>
		void Clip(ref int x, ref int y)
		{
			if (x < X1) x = X1;
			if (x > X2) x = X2;
			if (y < Y1) y = Y1;
			if (y > Y2) y = Y2;
		}
		
		/// <summary>
		/// Integer division truncates, so (0,0)-(5,5) gives (2,2).
		/// </summary>
		public PositionIndex Center { get { return new PositionIndex((X1 + X2) / 2, (Y1 + Y2) / 2); } }

		/// <summary>
		/// Width and Height are differences of inclusive edges, so a single-cell range has width 0.
		/// </summary>
		public int Width { get { return X2 - X1; } }
		public int Height { get { return Y2 - Y1; } }

		public PositionIndex TopLeft { get { return new PositionIndex(X1, Y1); } }
		public PositionIndex BottomRight { get { return new PositionIndex(X2, Y2); } }

		public IntRange Intersect(IntRange other)
		{
			return new IntRange(Math.Max(X1, other.X1), Math.Max(Y1, other.Y1), Math.Min(X2, other.X2), Math.Min(Y2, other.Y2));
		}
	}
}
