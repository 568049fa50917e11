/*
 * Exposes one marching soldier to views. Its screen position is set by JobObject, and its other
 * values come from the owning MarchLine's clipped vertices and from the current march, which
 * Invalidate replaces. Direction, DistanceToOrigin and VisibleLength are recomputed on every read
 * from the line's most recent CheckRange results.
 */
using System;
using Belsavio.DataModels;
using WelneLio;

namespace Belsavio.Field.DataModels
{
    /// <summary>
    /// 行軍中の兵士の情報を一定間隔で更新し提供するクラスです。
    /// </summary>
    public class MarchSoldier : IMarchSoldier
    {
        private readonly MarchLine _line;
        private JobMarch _job;

        internal MarchSoldier(MarchLine line, JobMarch job, Vector initialPosition)
        {
            _line = line;
            _job = job;
            Position = initialPosition;
        }

        internal void Invalidate(JobMarch job)
        {
            _job = job;
        }

        public Vector Position { get; internal set; }

        public bool IsInRange { get; private set; }

        internal void CheckRange(RangeChecker range)
        {
            IsInRange = range.Range.Contains(Position);
        }

        /// <summary>
        /// Points from the origin-side visible vertex to the destination-side one.
        /// </summary>
        public Angle Direction => Angle.FromVector(_line.VertexToDestination - _line.VertexToOrigin);

        /// <summary>
        /// Projects the position onto Direction from the origin-side vertex: vertex (0,0),
        /// direction along X and position (3,4) give 3.
        /// </summary>
        public double DistanceToOrigin => Vector.InnerProduct(Position - _line.VertexToOrigin, Direction.DirectionVector);

        public JobMarchStatusType Type => _job.MarchStatusType;

        public MarchArrivalResult ArrivalResult => _job.ArrivalResult;

        public MarchType MarchType => _job.MarchType;

        public enum MarchAnimationType
        {
            Valiant=0,
            Soldier=1,
            Collection=3,
            Transport=4,
            Alliance=5,
            Scout=6,
        }

        public int AnimationId
        {
            get
            {
                // Valiant (0) maps to the valiant's march animation id, or 1 when there is none;
                // every other value, named or not, is returned unchanged.
                switch ((MarchAnimationType)_job.AnimationId)
                {
                    case MarchAnimationType.Valiant:
                        return _job.GetValiant()?.MarchAnimationId ?? 1;
                    default:
                        return _job.AnimationId;
                }
            }
        }

        public UserRelationship Relationship
        {
            get
            {
                var relationship = _job.Relationship;
                // A reinforcement that is not the player's is shown as Allied, unless its
                // relationship is Other.
                if (relationship != UserRelationship.Other && MarchType == MarchType.Reinforcement && !IsPlayers)
                {
                    relationship = UserRelationship.Allied;
                }
                return relationship;
            }
        }

        public bool IsEnemy => _job.IsEnemy;

        public bool IsDummy => _job.IsDummy;

        private bool IsPlayers => _job.IsPlayers();

        /// <summary>
        /// The length of the clipped, visible part of the line.
        /// </summary>
        public double VisibleLength => (_line.VertexToDestination - _line.VertexToOrigin).Length;

        public bool IsLineVisible => _line.IsVisible;
    }
}
