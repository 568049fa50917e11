/*
 * Converts between cell-grid vectors and rendered coordinates with a diamond-shaped mapping,
 * scaled per axis by half the cell size. ConvertBack undoes Convert exactly.
 */
using System;
using WelneLio;

namespace Belsavio.DataModels
{
    public class ConvertMatrix
    {
        public Vector CellRadius { get; private set; }
        public Vector InverseRadius { get; private set; }

        public ConvertMatrix(Vector cellSize)
        {
            this.CellRadius = new Vector(cellSize.X / 2, cellSize.Y / 2);
            this.InverseRadius = new Vector(0.5f / CellRadius.X, 0.5f / CellRadius.Y);
        }

        /// <summary>
        /// 他の Convert メソッド呼んで payload 増やしてる
        /// </summary>
        public Vector Convert(PositionIndex index)
        {
            return Convert(index.AsVector());
        }

        public Vector Convert(PositionVector vec)
        {
            float ix = vec.X, iy = vec.Y;
            // With cellSize (64, 32) the radius is (32, 16), so grid (1, 0) maps to (32, 16) and
            // grid (0, 1) maps to (-32, 16).
            float cx = CellRadius.X * ix - CellRadius.X * iy;
            float cy = CellRadius.Y * ix + CellRadius.Y * iy;
            return new Vector(cx, cy);
        }

        public PositionVector ConvertBack(Vector p)
        {
            float px = p.X, py = p.Y;
            // InverseRadius holds 0.5 / radius. Converting (32, 16) back gives 16/32 + 8/16 = 1
            // and -16/32 + 8/16 = 0, which recovers (1, 0).
            float pix = InverseRadius.X * px + InverseRadius.Y * py;
            float piy = -InverseRadius.X * px + InverseRadius.Y * py;
            return new PositionVector(pix, piy);
        }
    }
}
