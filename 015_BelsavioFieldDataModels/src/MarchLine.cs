/*
 * Holds one march's screen-space segment from actual origin to destination, converted once at
 * construction, together with the soldier that moves along it. CheckRange, called by JobObject
 * with the shared range checker, first updates the soldier's in-range flag. It then clips the
 * segment against the range, storing the visible vertices and the polar directions to each end,
 * and records the range's distance to the soldier. Invalidate swaps in a newer march without
 * recomputing Origin or Destination.
 */
using Belsavio.DataModels;
using WelneLio;

namespace Belsavio.Field.DataModels
{
    /// <summary>
    /// ライン上に1つのマス目と交差するMarchのラインを提供します
    /// </summary>
    public class MarchLine
    {
        /// <summary>
        /// 行軍中の兵士の情報を一定間隔で更新し提供します。
        /// </summary>
        public MarchSoldier Soldier { get; }

        public Vector Origin { get; }

        public Vector Destination { get; }

        public bool IsInRange { get; private set; }

        /// <summary>
        /// Visible only while the range check passed and the march is moving.
        /// </summary>
        public bool IsVisible => IsInRange && _job.MarchStatusType == JobMarchStatusType.Moving;

        public Vector VertexToOrigin => _VertexToOrigin;

        public PolarVector DirectionToOrigin => _DirectionToOrigin;

        public Vector VertexToDestination => _VertexToDestination;

        public PolarVector DirectionToDestination => _DirectionToDestination;

        public double DistanceToPosition { get; private set; }

        /// <summary>
        /// For other users' marches this is the smallest of the two end radii and the soldier
        /// distance, so radii 5 and 3 with a soldier distance of 4 give 3; the player's own marches
        /// always give 0.
        /// </summary>
        public double MinDistance => _job.Relationship != UserRelationship.Self ? System.Math.Min(System.Math.Min(DirectionToOrigin.Radius, DirectionToDestination.Radius), DistanceToPosition) : 0;

        internal MarchLine(JobMarch job, ConvertMatrix convertMatrix, Vector initialPosition)
        {
            _job = job;
            var origin = convertMatrix.Convert(job.ActualOrigin);
            var destination = convertMatrix.Convert(job.Destination);

            Origin = origin;
            Destination = destination;
            Soldier = new MarchSoldier(this, job, initialPosition);
        }

        internal void Invalidate(JobMarch job)
        {
            _job = job;
            Soldier.Invalidate(job);
        }

        internal void CheckRange(RangeChecker range)
        {
            // The soldier is checked first because its flag feeds IsInRange below.
            Soldier.CheckRange(range);

            var segment = new LineSegment(Origin, Destination);
            range.Check(segment, out _VertexToOrigin, out _DirectionToOrigin, out _VertexToDestination, out _DirectionToDestination);

            // In range when the soldier is inside or either clipped vertex is valid.
            IsInRange = Soldier.IsInRange | _VertexToDestination.IsValid | _VertexToOrigin.IsValid;
            DistanceToPosition = GetDistanceToPosition(range);
        }

        private double GetDistanceToPosition(RangeChecker range)
        {
            Vector vertex;
            PolarVector direction;

            // Only the radius is used; the vertex is discarded.
            range.Check(Soldier.Position, out vertex, out direction);
            return direction.Radius;
        }

        /// <summary>
        /// Filled through the out parameters of CheckRange and left at default values before the
        /// first call.
        /// </summary>
        private Vector _VertexToOrigin;
        private PolarVector _DirectionToOrigin;
        private Vector _VertexToDestination;
        private PolarVector _DirectionToDestination;

        private JobMarch _job;
    }
}
