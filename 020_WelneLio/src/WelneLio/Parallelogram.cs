/*
 * Tests points against a parallelogram made as the overlap of two bands, and finds the parameter
 * range of a segment that lies inside it. Solve takes each band's boundary crossings, keeps those
 * that fall within the other band, and widens a kMin/kMax pair in Clip, with NaN meaning none
 * found yet.
 */
using System;
using System.Diagnostics;

using static System.Diagnostics.Debug;

namespace WelneLio
{
    public class Parallelogram
    {
        public Parallelogram(float x1, float y1, float x2, float y2, float x3, float y3)
            : this(new Vector(x1, y1), new Vector(x2, y2), new Vector(x3, y3)) { }

        public Parallelogram(Vector p1, Vector p2, Vector p3)
        {
            Corner1 = p1;
            Corner2 = p2;
            Corner3 = p3;
            // p2 is the corner opposite Corner4, so the fourth corner is p1 + p3 - p2.
            Corner4 = p3 - p2 + p1;

            // Both bands run between lines through p1 and p3, which are opposite corners.
            Side1 = ParallelLine.FromPoints(Vector.GetNormal(p1, p2), p1, p3);
            Side2 = ParallelLine.FromPoints(Vector.GetNormal(p2, p3), p1, p3);
        }

        public Parallelogram(float x1, float y1, float x2, float y2)
            : this(new Vector(x1, y1), new Vector(x2, y2)) { }

        public Parallelogram(Vector p1, Vector p2)
        {
            Corner1 = p1;
            Corner2 = new Vector(p1.X, p2.Y);
            Corner3 = p2;
            Corner4 = new Vector(p2.X, p1.Y);

            // Axis-aligned case: p1 and p2 are opposite corners and the bands are the row and
            // column ranges between them.
            Side1 = ParallelLine.Horizontal(p1.Y, p2.Y);
            Side2 = ParallelLine.Vertical(p1.X, p2.X);
        }

        public Vector Corner1 { get; }
        public Vector Corner2 { get; }
        public Vector Corner3 { get; }
        public Vector Corner4 { get; }

        public ParallelLine Side1 { get; }
        public ParallelLine Side2 { get; }

        public bool Contains(Vector p) => Side1.Contains(p) == 0 && Side2.Contains(p) == 0;

        public QuadraticRoots Solve(LineSegment line)
        {
            // Both ends inside means the whole segment is, giving 0 and 1.
            if (Contains(line.Origin) && Contains(line.Destination))
                return new QuadraticRoots(0, 1);

            var kMin = float.NaN;
            var kMax = float.NaN;
            Solve(Side1, Side2, line, ref kMin, ref kMax);
            Solve(Side2, Side1, line, ref kMin, ref kMax);

            // One crossing means the segment enters or leaves once, so the inside end supplies the
            // other bound: for the square (0,0)-(2,2) and the segment (1,1) to (1,5), only k 0.25
            // at (1,2) survives and the result is 0 and 0.25. With no crossing both stay NaN,
            // which never compares equal, so NaN and NaN are returned.
            if (kMin == kMax)
            {
                if (Contains(line.Origin))
                    return new QuadraticRoots(0, kMax);
                else if (Contains(line.Destination))
                    return new QuadraticRoots(kMin, 1);
            }

            return new QuadraticRoots(kMin, kMax);
        }

        /// <param name="sideToClip">切り取り側の直線</param>
        private static void Solve(ParallelLine sideToSolve, ParallelLine sideToClip, LineSegment line, ref float kMin, ref float kMax)
        {
            sideToSolve.Solve(line, out var k1, out var k2);
            Clip(sideToClip, line, k1, ref kMin, ref kMax);
            Clip(sideToClip, line, k2, ref kMin, ref kMax);
        }

        /// <summary>
        /// 正しくクリップしたら、<paramref name="kMax"/> と <paramref name="kMin"/> を書き換える
        /// </summary>
        private static void Clip(ParallelLine sideToClip, LineSegment line, float k, ref float kMin, ref float kMax)
        {
            // NaN or infinite k from a parallel band fail this range test, and a crossing counts
            // only if its point is within the other band, boundaries included.
            if (0 <= k && k <= 1)
            {
                var p = line.PointAt(k);
                var isEntered = sideToClip.Contains(p) == 0;
                if (isEntered)
                {
                    if (float.IsNaN(kMin) || kMin > k) kMin = k;
                    if (float.IsNaN(kMax) || kMax < k) kMax = k;
                }
            }
        }
    }
}
