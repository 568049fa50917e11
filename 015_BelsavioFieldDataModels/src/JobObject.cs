/*
 * Models one march as a moving field object whose position and velocity come from the march's
 * schedule. One endpoint is shifted by an offset that depends on direction, so going and returning
 * marches on the same route are drawn apart. Invalidate runs in the constructor and again whenever
 * the inventory reuses the object for a newer march. Update then steps the position toward the
 * shifted destination on each tick and reports Remove once the finish date has passed. Setting
 * Position creates the MarchLine lazily, rechecks its range at most about once a second, and moves
 * the soldier to the view position.
 */
using System;
using System.ComponentModel;
using Belsavio.DataModels;
using WelneLio;
using WelneLio.Inventories;

namespace Belsavio.Field.DataModels
{
    public class JobObject : FieldObject
    {
        public JobMarch Job { get; private set;}

        /// <summary>
        /// Shift lengths passed to GetShiftedActualOrigin and GetShiftedDestination, chosen per
        /// direction in GetOffsetLength.
        /// </summary>
        private const float OffsetLengthSmall = 0.26f;
        private const float OffsetLengthMiddle = 0.4f;
        private const float OffsetLengthLarge = 0.7f;

        public JobObject(JobMarch job, ConvertMatrix matrix, RangeChecker range)
            :base(matrix, range)
        {
            Invalidate(job);
        }

        internal void Invalidate(JobMarch job)
        {
            // True only on the constructor call, because Job is null until it is first assigned.
            var isNew = Job == null;
            Job = job;
            // MarchLine stays null until the first CheckRange, so the first Invalidate skips this.
            MarchLine?.Invalidate(Job);

            if (Job.MarchStatusType == JobMarchStatusType.Moving)
            {
                var isGoing = IsGoing;
                var offsetDirection = GetOffsetDirection();

                var origin = Job.GetShiftedActualOrigin(GetOffsetLength(offsetDirection, isGoing, true));
                var destination = Job.GetShiftedDestination(GetOffsetLength(offsetDirection, isGoing, false));

                //初回はここでPosition
                if (isNew)
                {
                    // Position is set only for a new object, so a later march update does not make
                    // a reused object jump.
                    Position = JobMarch.GetPosition(origin, destination, Job.Progress);
                }
                // Velocity is the shifted route divided by the total duration: a 100-second march
                // along (10,0) gives (0.1,0) per second.
                Velocity = (float)(1 / (Job.FinishDate - Job.StartDate).TotalSeconds) * (destination - origin);
            }
            else
            {
                // A march that is not moving sits on its unshifted actual origin with zero
                // velocity.
                Position = Job.ActualOrigin;
                Velocity = new PositionVector();
            }
        }

        /// <summary>
        /// Only one end is shifted: the destination for going marches and the origin for returning
        /// ones. The origin gets a positive length and the destination a negative one. Going Upward
        /// gives -0.4 at the destination; returning Upward gives 0.7 at the origin.
        /// </summary>
        private static float GetOffsetLength(OffsetDirection offsetDirection, bool isGoing, bool isOrigin)
        {
            if (isGoing & isOrigin) { return 0; }
            if (!isGoing && !isOrigin) { return 0; }

            float length = 0;
            switch (offsetDirection)
            {
                // 横はオーバーラップし放題
                case OffsetDirection.Horizontal:
                    length = OffsetLengthSmall;
                    break;

                case OffsetDirection.Upward:
                    length = isGoing ? OffsetLengthMiddle : OffsetLengthLarge;
                    break;

                case OffsetDirection.Downward:
                    length = isGoing ? OffsetLengthLarge : OffsetLengthMiddle;
                    break;
            }

            return isOrigin ? length : -length;
        }

        private bool IsGoing => Job.MarchType != MarchType.GoBack;

        /// <summary>
        /// Downward when both X and Y increase toward the destination, Upward when both decrease,
        /// and Horizontal for mixed or equal coordinates.
        /// </summary>
        private OffsetDirection GetOffsetDirection()
        {
            if (Job.ActualOrigin.X < Job.Destination.X)
                if (Job.ActualOrigin.Y < Job.Destination.Y)
                    return OffsetDirection.Downward;

            if (Job.ActualOrigin.X > Job.Destination.X)
                if (Job.ActualOrigin.Y > Job.Destination.Y)
                    return OffsetDirection.Upward;

            return OffsetDirection.Horizontal;
        }

        public override FieldObjectChangeMethod Update(DateTimeOffset previous, DateTimeOffset now)
        {
            // Finished marches are removed whatever their status.
            if (Job.FinishDate < now)
            {
                return FieldObjectChangeMethod.Remove;
            }

            // 行軍状態じゃない
            if (Job.MarchStatusType == JobMarchStatusType.Staying)
            {
                return FieldObjectChangeMethod.None;
            }

            var isGoing = IsGoing;
            var offsetDirection = GetOffsetDirection();

            // 横軸をずらしている部隊は、止まってしまっている、そのままだと詰んでしまうので
            if (!isGoing && Position == Job.ActualOrigin)
            {
                Position = Job.GetShiftedActualOrigin(GetOffsetLength(offsetDirection, isGoing, true));
            }

            // The step is this progress factor times the vector still left to the shifted
            // destination, so each tick covers a fraction of the remaining way rather than a fixed
            // distance.
            var progress = now.Normalize(previous, Job.FinishDate);
            var target = Job.GetShiftedDestination(GetOffsetLength(offsetDirection, isGoing, false)) - Position;
            target = progress * target;

            Position = Position + target;
            // Velocity is this tick's step divided by the tick's length in seconds.
            Velocity = (float)(1 / (now - previous).TotalSeconds) * target;

            if (!_isInitialized) //遅延初期化
            {
                _isInitialized = true;
                CheckRange();
            }
            return FieldObjectChangeMethod.None;
        }

        public bool IsMoving => Job.MarchStatusType == JobMarchStatusType.Moving;

        private bool _isInitialized;

        /// <summary>
        /// 指定のPositionが存在するVisibleZone状のライン
        /// </summary>
        public MarchLine MarchLine { get; private set; }

        public MarchSoldier MarchSoldier => MarchLine.Soldier;

        private static readonly PropertyChangedEventArgs MarchLineProperty = new PropertyChangedEventArgs(nameof(MarchLine));
        private static readonly PropertyChangedEventArgs MarchSoldierProperty = new PropertyChangedEventArgs(nameof(MarchSoldier));

        private DateTimeOffset _lastChecked;
        private static readonly TimeSpan _interval = TimeSpan.FromSeconds(1);

        /// <summary>
        /// Creates the line at the current view position, checks it against the shared range, and
        /// stamps wall-clock time, not the time passed to Update.
        /// </summary>
        public override void CheckRange()
        {
            if (MarchLine == null)
            {
                MarchLine = new MarchLine(Job, Matrix, ViewPosition);
            }

            MarchLine.CheckRange(Range);

            OnPropertyChanged(MarchLineProperty);
            _lastChecked = DateTimeOffset.Now;
        }

        private bool ShouldUpdate()
        {
            return DateTimeOffset.Now - _lastChecked > _interval;
        }

        public override PositionVector Position
        {
            get { return base.Position;}
            set
            {
                base.Position = value;
                // CheckRange creates MarchLine when it is null, so it is non-null at the soldier
                // update below.
                if (MarchLine == null || ShouldUpdate())
                {
                    CheckRange();
                }

                MarchLine.Soldier.Position = ViewPosition;

                OnPropertyChanged(MarchSoldierProperty);
            }
        }

        /// <summary>
        /// The id comes from the march's identity, which keeps the object tied to its inventory
        /// key.
        /// </summary>
        public override int Id => ((IIdentifiable)Job).Id.AsInt();

        private enum OffsetDirection
        {
            Horizontal,
            Upward,
            Downward
        }
    }
}
