/*
 * Checks WelneLio's grid and geometry helpers: the A* path finder on two small maps, trimming null
 * cells from a 2D array, and clipping a segment to a parallelogram. GetReversalPath returns the
 * path from goal back to start with both ends included, so a path of n cells takes n - 1 steps.
 */
using System.Linq;
using WelneLio;
using WelneLio.Graphs;
using Xunit;

namespace Belsavio.Tests
{
    public class WelneLioTests
    {
        // 5x3 grid with a wall at x=2 for y 0..1; the path must go round it through y=2.
        private class Grid : AStarPathFinder.IMap
        {
            public int Width => 5;
            public int Height => 3;
            /// <summary>
            /// Cells outside the grid and wall cells are refused.
            /// </summary>
            public AStarPathFinder.MoveTargetType CanMove(Position from, Position to) =>
                to.X < 0 || to.Y < 0 || to.X >= Width || to.Y >= Height || (to.X == 2 && to.Y < 2)
                    ? AStarPathFinder.MoveTargetType.CanNotMove
                    : AStarPathFinder.MoveTargetType.CanMove;
        }

        [Fact]
        public void AStarFindsTheShortestWayRoundAWall()
        {
            var path = new AStarPathFinder(100, false).GetReversalPath(new Position(0, 0), new Position(4, 0), new Grid());
            Assert.Equal(new Position(4, 0), path.First());
            Assert.Equal(new Position(0, 0), path.Last());
            // Nine cells are eight steps: from (0,0) to (2,2) takes 4 moves of one row or column,
            // and 4 more lead on to (4,0).
            Assert.Equal(9, path.Length);
            Assert.Contains(new Position(2, 2), path);
        }

        // 3x6 map with two walls: a cell on the way is first opened from a longer route than the one along the right edge.
        private class Rows : AStarPathFinder.IMap
        {
            /// <summary>
            /// Rows are indexed by Y and characters by X, and '#' is a wall; row 4 leaves only x=2
            /// open, so every route passes (2,4).
            /// </summary>
            private readonly string[] _rows = { "...", ".#.", "...", "...", "##.", "..." };
            public int Width => 3;
            public int Height => _rows.Length;
            public AStarPathFinder.MoveTargetType CanMove(Position from, Position to) =>
                to.X < 0 || to.Y < 0 || to.X >= Width || to.Y >= Height || _rows[to.Y][to.X] == '#'
                    ? AStarPathFinder.MoveTargetType.CanNotMove
                    : AStarPathFinder.MoveTargetType.CanMove;
        }

        [Fact]
        public void AStarTakesTheCheaperRouteToANodeAlreadyOpened()
        {
            var path = new AStarPathFinder(100, false).GetReversalPath(new Position(1, 0), new Position(0, 5), new Rows());
            Assert.Equal(new Position(0, 5), path.First());
            Assert.Equal(new Position(1, 0), path.Last());
            // Shortest route: 1 step right to x=2, 4 steps down to (2,4), 1 more down and 2 left
            // to (0,5), 8 steps and 9 cells.
            Assert.Equal(9, path.Length);
        }

        [Fact]
        public void TrimmedCutsNullCellsAway()
        {
            var source = new Array2D<string>(3, 2);
            source[1, 1] = "x";
            // Only one cell of the 3 by 2 array is set, so the result is 1 by 1, and margin tells
            // how much was cut from each side.
            var trimmed = source.Trimmed(null, out var margin);
            Assert.Equal(1, trimmed.Width);
            Assert.Equal(1, trimmed.Height);
            Assert.Equal("x", trimmed[0, 0]);
            Assert.Equal(new Margin(1, 1, 1, 0), margin);
        }

        [Fact]
        public void ParallelogramGivesThePartOfASegmentInside()
        {
            var shape = new Parallelogram(0, 0, 2, 0, 3, 2);
            var through = shape.Solve(new LineSegment(new Vector(-1, 1), new Vector(5, 1)));
            // Results are fractions along the segment: with a length of 6 from x=-1, 0.25 is
            // x=0.5, where the segment enters.
            Assert.Equal(0.25f, through.Origin, 4);
            // 3.5/6 is x=2.5, where it leaves.
            Assert.Equal(3.5f / 6, through.Destination, 4);
            // This segment starts inside at x=1.5, so the inside part begins at 0 and ends at 0.25
            // of its length of 4, again x=2.5.
            var half = shape.Solve(new LineSegment(new Vector(1.5f, 1), new Vector(5.5f, 1)));
            Assert.Equal(0f, half.Origin, 4);
            Assert.Equal(0.25f, half.Destination, 4);
            // A segment that misses the shape gives NaN.
            Assert.True(float.IsNaN(shape.Solve(new LineSegment(new Vector(3, 3), new Vector(4, 5))).Origin));
        }
    }
}
