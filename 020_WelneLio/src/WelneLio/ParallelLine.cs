/*
 * Represents the band between two parallel lines as a unit normal n and two levels M <= N, holding
 * the points p with M <= n·p <= N. FromPoints builds it from a direction and one point on each
 * line, Contains classifies points against it, and Solve finds where a segment crosses each line.
 */
using System;

namespace WelneLio
{
    public struct ParallelLine
    {
        public readonly Vector Normal;
        public readonly float M;
        public readonly float N;
        private ParallelLine(float a, float b, float m, float n)
        {
            // Orders the levels so M is the lower one, flipping the normal with them; equal levels
            // take the flip branch. Horizontal(3, 1) ends with normal (0, -1), M -3 and N -1.
            if(m < n)
            {
                Normal = new Vector(a, b);
                M = m;
                N = n;
            }
            else
            {
                Normal = new Vector(-a, -b);
                M = -m;
                N = -n;
            }
        }

        public static ParallelLine FromPoints(Vector normal, Vector p1, Vector p2)
        {
            normal = normal.Normalize();
            var m = (float)Vector.InnerProduct(normal, p1);
            var n = (float)Vector.InnerProduct(normal, p2);
            return new ParallelLine(normal.X, normal.Y, m, n);
        }

        public static ParallelLine Horizontal(float y1, float y2) => FromPoints(new Vector(0, 1), new Vector(0, y1), new Vector(0, y2));

        public static ParallelLine Vertical(float x1, float x2) => FromPoints(new Vector(1, 0), new Vector(x1, 0), new Vector(x2, 0));

        /// <summary>
        /// Returns -1 below M, 1 above N and 0 inside; both boundaries count as inside.
        /// </summary>
        public int Contains(float x, float y)
        {
            var ntp = Normal.X * x + Normal.Y * y;
            if (ntp < M) return -1;
            if (N < ntp) return 1;
            return 0;
        }

        public int Contains(Vector p) => Contains(p.X, p.Y);

        /// <summary>
        /// Along Origin + k(Destination - Origin), n·P changes linearly, so each k is where it
        /// reaches M or N: Horizontal(1, 3) with (0,0) to (0,4) gives k1 0.25 and k2 0.75. A
        /// segment parallel to the lines divides by zero and gets infinite or NaN values.
        /// </summary>
        public void Solve(LineSegment line, out float k1, out float k2)
        {
            var nQ = Vector.InnerProduct(line.Origin, Normal);
            var numerator = Vector.InnerProduct(line.Destination, Normal) - nQ;

            k1 = (float)((M - nQ) / numerator);
            k2 = (float)((N - nQ) / numerator);
        }

        public double GetDistanceFromMTo(Vector p) => Vector.InnerProduct(p, Normal) - M;

        public double GetDistanceFromNTo(Vector p) => Vector.InnerProduct(p, Normal) - N;
    }
}
