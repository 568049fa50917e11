/*
 * Keeps two inventories of field objects, static details and marching jobs, which share one
 * coordinate matrix and one screen range checker sized from the field's margined screen. Update is
 * driven by the caller's clock: details advance only after at least one second of elapsed time,
 * jobs advance on every call, and then the limited job set is flushed if there is one. SetCamera
 * moves the shared checker's center and rechecks both inventories, so every object measures
 * visibility against the same camera. When a job add or update turns a march's arrival result from
 * absent or dummy into a real one, that march is pushed to JobArrived. Dispose completes that
 * stream before disposing the inventories.
 */
using System;
using System.Reactive.Subjects;
using Belsavio.DataModels;
using WelneLio;
using WelneLio.Inventories;

namespace Belsavio.Field.DataModels
{
    public class FieldObjectLayoutManager : IDisposable
    {
        private readonly FieldObjectInventory<FieldDetail, FieldDetailObject> _details;

        // March
        private readonly FieldObjectInventory<JobMarch, JobObject> _jobs;

        public ConvertMatrix ConvertMatrix => _convertMatrix;

        private readonly ConvertMatrix _convertMatrix;
        /// <summary>
        /// Shared by every object this class creates, so moving its center in SetCamera changes the
        /// range all of them check against.
        /// </summary>
        private readonly RangeChecker _screen;

        /// <summary>
        /// A default value means Update has not run yet, and the first call seeds these with its
        /// own time.
        /// </summary>
        private DateTimeOffset _jobPrevious;
        private DateTimeOffset _detailPrevious;

        private Subject<JobMarch> _jobArrived = new Subject<JobMarch>();

        public FieldObjectLayoutManager(FieldDimension dimension, int? visibleMarchCount)
        {
            _convertMatrix = dimension.Matrix;

            var margined = dimension.MarginedScreenSize;
            // The radius is half the margined size, so a margined size of 1000x600 gives a radius
            // of (500, 300) around the center.
            var scrennRadius = new Vector(margined.X / 2, margined.Y / 2);
            _screen = new RangeChecker(scrennRadius) {Center = new Vector()};

            // With a count, the job inventory gets a limit option built from JobMarchComparer and
            // a predicate that is true only for marches with positive remaining time; without one,
            // null is passed.
            var jobOption = visibleMarchCount != null
                ? new LimitOption<JobMarch>(visibleMarchCount.Value,
                    new JobMarchComparer(),
                    j => j.RemainderTime.Ticks>0
                    ) /*生存中の優先度が高い*/
                : null;

            // The detail factory ignores any existing object and always builds a new one.
            _details = new FieldObjectInventory<FieldDetail, FieldDetailObject>((x, _) => new FieldDetailObject(x, _convertMatrix, _screen));
            // Jobs reuse an existing JobObject through CreateOrUpdateObject, and OnAddOrUpdateJob
            // receives both the new and the old march.
            _jobs = new FieldObjectInventory<JobMarch, JobObject>(CreateOrUpdateObject, OnAddOrUpdateJob, jobOption);
        }

        private JobObject CreateOrUpdateObject(JobMarch x, JobObject exists)
        {
            if (exists == null)
            {
                return new JobObject(x, _convertMatrix, _screen);
            }

            // Reusing the object keeps its current Position, because Invalidate sets Position on a
            // moving march only when the object is new.
            exists.Invalidate(x);
            return exists;
        }

        private void OnAddOrUpdateJob(JobMarch x, JobMarch o)
        {
            if (IsArrived(x, o))
            {
                _jobArrived.OnNext(x);
            }
        }

        /// <summary>
        /// A missing or dummy new result is never an arrival; a march seen for the first time
        /// counts only when it is the player's own.
        /// </summary>
        private static bool IsArrived(JobMarch newItem, JobMarch oldItem)
        {
            if (newItem.ArrivalResult?.IsDummy ?? true)
            {
                return false;
            }

            if (oldItem == null)
            {
                return newItem.Relationship == UserRelationship.Self;
            }
            // If the old item had no result at all this returns true, so a missing-to-real or
            // dummy-to-real change on a known march is reported.
            return oldItem.ArrivalResult?.IsDummy ?? true;
        }

        public FieldObjectInventory<FieldDetail, FieldDetailObject> Details => _details;

        public FieldObjectInventory<JobMarch, JobObject> Jobs => _jobs;

        public void Update(DateTimeOffset now)
        {
            if (_detailPrevious == default(DateTimeOffset))
            {
                _detailPrevious = now;
            }

            // Example: previous 10.0s, now 10.6s skips the update; now 11.0s updates over [10.0,
            // 11.0] and moves previous forward, so time builds up between updates.
            if (now - _detailPrevious >= TimeSpan.FromSeconds(1))
            {
                _details.Update(_detailPrevious, now);
                _detailPrevious = now;
            }

            if (_jobPrevious == default(DateTimeOffset))
            {
                _jobPrevious = now;
            }
            // On the first call the window has zero length, because previous was just seeded with
            // now.
            _jobs.Update(_jobPrevious, now);
            _jobPrevious = now;

            // Skipped when LimitedInventory is null.
            _jobs.LimitedInventory?.Flush();
        }

        public void SetCamera(Vector camera)
        {
            _screen.Center = camera;//カメラ位置を設定
            // Both inventories are rechecked right after the center moves, so visibility follows
            // the new camera.
            _details.CheckRange();
            _jobs.CheckRange();
        }

        /// <summary>
        /// Converts the screen center back to field coordinates and compares cell blocks, accepting
        /// the 3x3 blocks around it: camera block (5,5) accepts (6,4) but rejects (7,5).
        /// </summary>
        internal bool CheckRange(PositionIndex position)
        {
            //ユニット周辺のブロックにあればOK
            var campBlock = _convertMatrix.ConvertBack(_screen.Center).ToIndex().ToCellBlockIndex();
            var elementBlock = position.ToCellBlockIndex();

            if (Math.Abs(campBlock.X - elementBlock.X) > 1) { return false; }
            if (Math.Abs(campBlock.Y - elementBlock.Y) > 1) { return false; }
            return true;
        }

        /// <summary>
        /// 自軍の行軍の到着を通知します。
        /// </summary>
        public IObservable<JobMarch> JobArrived => _jobArrived;

        public void Dispose()
        {
            // OnCompleted is sent before disposal so subscribers see the stream end.
            _jobArrived.OnCompleted();
            _jobArrived.Dispose();

            _details.Dispose();
            _jobs.Dispose();
        }
    }
}
