/*
 * Tests points and line segments against an axis-aligned rectangle that moves with Center. The
 * checker keeps the rectangle's offset and size, and Range places it at Center. Each Check returns
 * where the point or segment meets the rectangle, plus a polar vector from there. The segment
 * check falls back to the point check for any end that misses the rectangle.
 */
using System;

namespace WelneLio
{
    /// <summary>
    /// 中心と大きさで決まる軸に沿った矩形
    /// </summary>
    public struct Range
    {
        public readonly Vector Center;
        public readonly Vector Size;

        public Range(Vector center, Vector size) => (Center, Size) = (center, size);

        /// <summary>
        /// Points on an edge count as inside, because both tests use &lt;= against half the size.
        /// </summary>
        public bool Contains(Vector p) => Math.Abs(p.X - Center.X) <= Size.X / 2 && Math.Abs(p.Y - Center.Y) <= Size.Y / 2;
    }

    /// <summary>
    /// Center に置いた範囲と点・線分の位置関係を調べます。
    /// </summary>
    public class RangeChecker
    {
        private readonly Range _range;

        public RangeChecker(Range range) => _range = range;

        /// <summary>
        /// 中心から各辺までの距離 (大きさの半分) で範囲を作ります。
        /// </summary>
        public RangeChecker(Vector radius) : this(new Range(new Vector(), 2 * radius)) { }

        public Vector Center { get; set; }

        /// <summary>
        /// Center に置いた範囲
        /// </summary>
        public Range Range => new Range(Center + _range.Center, _range.Size);

        /// <summary>
        /// 範囲内の点はその点と半径0を、範囲外の点は中心から点へ向かう線が範囲を出る点と、そこから点へのベクトルを返します。
        /// </summary>
        public void Check(Vector point, out Vector vertex, out PolarVector direction)
        {
            var range = Range;
            var d = point - range.Center;
            // An outside point is scaled back along d by the smaller of the two edge ratios. For
            // example, with center (0,0), size (4,2) and point (4,4), the ratios are 2/4 = 0.5 and
            // 1/4 = 0.25, so the vertex is 0.25·(4,4) = (1,1) on the top edge. When d.X = 0 the X
            // ratio is infinite, so Min takes the Y one.
            vertex = range.Contains(point) ? point : range.Center + (float)Math.Min(Math.Abs(range.Size.X / 2 / d.X), Math.Abs(range.Size.Y / 2 / d.Y)) * d;
            direction = new PolarVector(vertex, point);
        }

        /// <summary>
        /// 線分の範囲内の両端 (範囲に掛からなければ Vector.Invalid) と、そこから線分の始点・終点へのベクトルを返します。
        /// 範囲に掛からない端のベクトルは点としての Check の結果です。
        /// </summary>
        public void Check(LineSegment line, out Vector vertexToOrigin, out PolarVector directionToOrigin, out Vector vertexToDestination, out PolarVector directionToDestination)
        {
            var range = Range;
            var roots = new Parallelogram(range.Center - 0.5f * range.Size, range.Center + 0.5f * range.Size).Solve(line);
            vertexToOrigin = line.PointAt(roots.Origin);
            vertexToDestination = line.PointAt(roots.Destination);
            if (vertexToOrigin.IsValid) directionToOrigin = new PolarVector(vertexToOrigin, line.Origin);
            else Check(line.Origin, out _, out directionToOrigin);
            if (vertexToDestination.IsValid) directionToDestination = new PolarVector(vertexToDestination, line.Destination);
            else Check(line.Destination, out _, out directionToDestination);
        }
    }
}
