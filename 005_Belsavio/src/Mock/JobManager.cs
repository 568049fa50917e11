/*
 * Simulates a server-side job queue: each building, research, march or other job gets the next id
 * and a finish time, is stored in the sync buffer's repository, and is paired with a JobTask whose
 * Task completes once the repository's server time reaches that finish time or the job is
 * cancelled. Repeated calls to Update drive this: every JobTask checks the clock, then Flush
 * publishes each finished or cancelled job on JobFinishd and removes it from both the local list
 * and the repository. Shortening moves a finish time earlier. Jobs carrying soldiers pass negated
 * soldier counts to the buffer when created and the original counts when their task completes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using Belsavio.DataModels;
using Belsavio.DataModels.Mock;
using static Belsavio.Field.DataModels.MarchSoldier;
using WelneLio.Inventories;
using GeneratedCommon.Tasks;

namespace Belsavio.Mock
{
    internal class JobManager
    {
        /// <summary>
        /// Pairs one Job with a completion source. The Task finishes with true when Update sees the
        /// finish time reached, or is cancelled by Cancel; either way Task.IsCompleted becomes
        /// true, which is all Flush checks.
        /// </summary>
        internal class JobTask
        {
            private TaskCompletionSource<bool> _tcs;

            public Task Task => _tcs.Task;
            public Job Job { get; }
            public int JobId => Job.OriginalId;
            public FieldDetail Destination { get; internal set; }

            public JobTask(Job job)
            {
                Job = job;
                _tcs = new TaskCompletionSource<bool>();
            }

            public void Update(SyncTime time, SyncDifferenceBuffer sync)
            {
                // A difference of zero or fewer ticks counts as done, so a job finishing exactly
                // at the current server time completes. TrySetResult leaves an already completed
                // or cancelled task as it is.
                if ((Job.FinishDate - time.CurrentServerTime).Ticks <= 0)
                {
                    _tcs.TrySetResult(true);

                    if (Job.IsCraftEquipment)
                    {
                        // Finishing an equipment craft raises a CraftedEquipment badge of 1. This
                        // happens on every Update until Flush removes the job, which follows in
                        // the same Update call.
                        sync.Update(SyncRepositoryProperties.Badges, new Badge(BadgeType.CraftedEquipment, 1));
                    }
                }
            }

            /// <summary>
            /// A cancelled task also counts as completed, so the next Flush publishes this job on
            /// JobFinishd and drops it just like a finished one.
            /// </summary>
            public void Cancel()
            {
                _tcs.TrySetCanceled();
            }
        }

        readonly SyncDifferenceBuffer _syncDifferenceBuffer;
        PollingManager _pollingManager;

        /// <summary>
        /// Emits each job as Flush removes it, whether it finished or was cancelled.
        /// </summary>
        readonly Subject<Job> _JobFinishd = new Subject<Job>();

        /// <summary>
        /// Ids start at 1 and are never reused in this instance. Jobs restored in the constructor
        /// keep their own ids, and this counter starts past the highest of them.
        /// </summary>
        int _jobId = 1;
        /// <summary>
        /// Holds the JobTask for each tracked job. Entries are added by Add and the constructor and
        /// removed only by Flush.
        /// </summary>
        List<JobTask> _jobs = new List<JobTask>();

        /// <summary>
        /// Reads the live repository collection, so it reflects additions and removals made through
        /// the sync buffer.
        /// </summary>
        public IEnumerable<Job> Jobs => _syncDifferenceBuffer.Repository.Jobs.Items;
        public IEnumerable<JobTask> JobTasks => _jobs;
        public IObservable<Job> JobFinishd => _JobFinishd;

        public JobManager(SyncDifferenceBuffer syncDifferenceBuffer, PollingManager pollingManager)
        {
            _syncDifferenceBuffer = syncDifferenceBuffer;
            _pollingManager = pollingManager;

            // Rebuilds a JobTask for every job already in the repository so those jobs still
            // complete and flush. Restored tasks get no Destination, and their soldiers are not
            // deducted again. Example: stored ids 3 and 8 move the counter to 9.
            if (Jobs.Any())
            {
                _jobs.AddRange(Jobs.Select(x => new JobTask(x)));
                _jobId = Math.Max(_jobId, Jobs.Max(x => x.OriginalId) + 1);
            }
        }

        public void Update()
        {
            // Iterates over a copy, so the loop stays valid even if the list changes while jobs
            // are updated.
            var jobs = _jobs.ToArray();
            foreach (var e in jobs)
                e.Update(_syncDifferenceBuffer.Repository.Time, _syncDifferenceBuffer);

            // Flush runs after every job has been checked, so a job that finishes in this pass is
            // published and removed in the same call.
            Flush();
        }

        private void Flush()
        {
            // Walks backwards so that removing an entry does not shift the ones still to be
            // visited.
            for (int i = _jobs.Count() - 1; i >= 0; --i)
            {
                var job = _jobs[i];

                if (job.Task.IsCompleted)
                {
                    // Subscribers are notified before the job leaves the list and the repository,
                    // so during the callback it can still be found there.
                    _JobFinishd.OnNext(job.Job);
                    _jobs.Remove(job);
                    _syncDifferenceBuffer.Remove(SyncRepositoryProperties.Jobs, job.Job);
                }
            }
        }

        /// <summary>
        /// Adds the job to the repository, then looks it up again by id and wraps the instance the
        /// repository returns, so later changes such as Shortening act on that instance. First
        /// throws if no job with that id is present after the add.
        /// </summary>
        JobTask Add(Job job)
        {
            _syncDifferenceBuffer.Add(SyncRepositoryProperties.Jobs, job);
            var j = Jobs.First(x => x.OriginalId == job.OriginalId);

            JobTask task = new JobTask(j);
            _jobs.Add(task);
            return task;
        }

        public void Cancel(int jobId)
        {
            // An unknown id is ignored. Otherwise the task is cancelled and flushed at once, so
            // the job is published and removed now rather than on the next Update.
            var task = _jobs.FirstOrDefault(x => x.Job.OriginalId == jobId);
            if (task == null)
                return;

            task.Cancel();
            Flush();
        }

        #region Job-request

        internal JobTask AddBuilding(
            int placeId,
            bool isUpgrade,
            int seconds,
            int masterId,
            int grade)
        {
            // Start and finish come from the local clock, while completion is judged against the
            // repository's server time. The finish is read from a second call, so it can trail the
            // start by a moment; for example, seconds 60 gives a finish about a minute after now.
            int jobId = _jobId++;
            var now = DateTime.Now;
            var finish = DateTime.Now.AddSeconds(seconds);
            // The argument after placeId is null for an upgrade and true for a new building.
            Job job = new JobBuilding(
                jobId,
                now,
                finish,
                null,
                null,
                true,
                null,
                placeId,
                isUpgrade ? (bool?)null : true,
                masterId,
                grade);
            return Add(job);
        }

        internal JobTask AddCapturing(int seconds, UserOutline userOutline, ValiantOutline valiantOutline, bool canSeal)
        {
            Job job = new JobCapturing(
                _jobId++,
                DateTime.Now,
                DateTime.Now.AddSeconds(seconds),
                null,
                null,
                false,
                null,
                null,
                new CapturedValiantActual(userOutline, valiantOutline.Info),
                canSeal);
            return Add(job);
        }

        internal JobTask AddCaptured(int seconds, GlobalPosition captorCityPosition, UserOutline captorOutline, bool canSeal)
        {
            Job job = new JobCaptured(
                _jobId++,
                DateTime.Now,
                DateTime.Now.AddSeconds(seconds),
                null,
                null,
                false,
                null,
                captorCityPosition,
                captorOutline,
                canSeal);
            return Add(job);
        }

        internal JobTask AddSoldier(long seconds, Soldier soldier)
        {
            Job job = new JobSoldierCreation(
                _jobId++,
                startDate: DateTime.Now,
                finishDate: DateTime.Now.AddSeconds(seconds),
                originalFinishDate: null,
                cancelTypeInternal: null,
                canHelpRequest: null,
                helpInfo: null,
                soldier: soldier
            );

            return Add(job);
        }

        internal JobTask AddHealing(int seconds, IEnumerable<Soldier> soldiers)
        {
            // The soldiers are copied into an array, so later changes to the passed sequence do
            // not reach the job.
            Job job = new JobHealing(
                _jobId++,
                startDate: DateTime.Now,
                finishDate: DateTime.Now.AddSeconds(seconds),
                originalFinishDate: null,
                cancelTypeInternal: null,
                canHelpRequest: null,
                helpInfo: null,
                soldiers: soldiers.ToArray(),
                isLightMode: null
            );

            return Add(job);
        }

        internal JobTask AddBoost(int seconds, int consumableCode)
        {
            Job job = new JobBoost(
                _jobId++,
                startDate: DateTime.Now,
                finishDate: DateTime.Now.AddSeconds(seconds),
                originalFinishDate: null,
                cancelTypeInternal: null,
                canHelpRequest: null,
                helpInfo: null,
                consumableMasterId: consumableCode,
                userName: null
            );

            return Add(job);
        }

        internal JobTask AddResearch(int seconds, int treeId, int nodeId, int grade)
        {
            Job job = new JobResearch(
                _jobId++,
                startDate: DateTime.Now,
                finishDate: DateTime.Now.AddSeconds(seconds),
                originalFinishDate: null,
                cancelTypeInternal: null,
                canHelpRequest: null,
                helpInfo: null,
                treeId: treeId,
                nodeId: nodeId,
                grade: grade
            );

            return Add(job);
        }

        internal JobTask AddCraft(int seconds, int equipmentRecipeMasterId, int? requiredEquipmentId)
        {
            // A null requiredEquipmentId makes a create-equipment job, and a value makes an
            // upgrade of that equipment. Only the chosen branch runs, so the id counter advances
            // once.
            Job job = requiredEquipmentId == null
                ? (Job)new JobCreateEquipment(
                        _jobId++,
                        startDate: DateTime.Now,
                        finishDate: DateTime.Now.AddSeconds(seconds),
                        originalFinishDate: null,
                        cancelTypeInternal: null,
                        canHelpRequest: null,
                        helpInfo: null,
                        equipmentRecipeMasterId: equipmentRecipeMasterId
                    )
                : (Job)new JobUpgradeEquipment(
                        _jobId++,
                        startDate: DateTime.Now,
                        finishDate: DateTime.Now.AddSeconds(seconds),
                        originalFinishDate: null,
                        cancelTypeInternal: null,
                        canHelpRequest: null,
                        helpInfo: null,
                        equipmentId: requiredEquipmentId.Value,
                        equipmentRecipeMasterId: equipmentRecipeMasterId
                    );

            return Add(job);
        }

        internal JobTask AddPostWar(bool isVictory, int seconds)
        {
            Job job = new JobPostwar(
                _jobId++,
                startDate: DateTime.Now,
                finishDate: DateTime.Now.AddSeconds(seconds),
                originalFinishDate: null,
                cancelTypeInternal: null,
                canHelpRequest: null,
                helpInfo: null,
                isVictory: isVictory
            );

            return Add(job);
        }

        internal bool Shortening(TimeSpan shorteningTime, int jobId, int jobDiscriminator)
        {
            // The job must match both id and discriminator; otherwise nothing changes and false is
            // returned.
            var task = _jobs.FirstOrDefault(x => x.Job.OriginalId == jobId && (int)x.Job.Discriminator == jobDiscriminator);

            if (task == null)
                return false;

            // Only the first shortening records the untouched finish date, so later shortenings
            // keep that first value.
            if (task.Job.OriginalFinishDate == null)
                task.Job.OriginalFinishDate = task.Job.FinishDate;

            task.Job.FinishDate -= shorteningTime;

            // The new finish is clamped to the current server time, so the job completes on the
            // next Update. Example: finish 10:00, server time 9:55, shortened by 10 minutes gives
            // 9:50, which is raised to 9:55.
            var current = _syncDifferenceBuffer.Repository.Time.CurrentServerTime;
            if (task.Job.FinishDate < current)
                task.Job.FinishDate = current;

            // The polling manager and the repository are both told of the new finish date.
            _pollingManager.AddJob(task.Job);

            _syncDifferenceBuffer.Update(SyncRepositoryProperties.Jobs, task.Job);

            return true;
        }

        /// <summary>
        /// Shortens by the job's full length, which moves the finish back to its start date and
        /// then, if that is already past, up to the current server time. Example: start 10:00,
        /// finish 10:30, now 10:10 gives a finish of 10:10. A start in the future, as with a
        /// delayed march, stays the finish. The job is only flushed on the next Update, and an
        /// unknown id does nothing.
        /// </summary>
        internal void CompleteInstantly(int jobId)
        {
            var task = _jobs.FirstOrDefault(x => x.Job.OriginalId == jobId);

            if (task != null)
            {
                Shortening(task.Job.FinishDate - task.Job.StartDate, task.Job.OriginalId, (int)task.Job.Discriminator);
            }
        }

        internal JobTask AddMarch(
            TimeSpan requiredTime,
            PositionIndex origin,
            PositionIndex destination,
            UserOutline user,
            IEnumerable<ValiantOutline> valiants,
            IEnumerable<Soldier> soldiers,
            JobCancelType? type,
            MarchType marchType,
            JobSchedule schedule,
            FieldDetail destinationDetail,
            FieldDestinationInfo destinationInfo,
            MarchArrivalResult arrivalResult)
        {
            // A march that carries an arrival result starts five seconds later, and its finish is
            // measured from that delayed start.
            DateTime startTime = DateTime.Now;
            if (arrivalResult != null)
            {
                int escapeSeconds = 5;
                startTime += TimeSpan.FromSeconds(escapeSeconds);
            }
            MarchAnimationType animationId = GetMarchAnimationId(marchType, arrivalResult);
            // The soldiers are copied into two separate arrays for two arguments. The valiant info
            // comes from the first valiant, and null valiants or soldiers pass null.
            JobMarch job = new JobMarch(
                _jobId++,
                startTime,
                startTime + requiredTime,
                null,
                type,
                null,
                null,
                origin,
                destination,
                user,
                valiants?.FirstOrDefault()?.Info,
                soldiers?.ToArray(),
                (int)animationId,
                marchType,
                null,
                null,
                destinationInfo,
                arrivalResult,
                soldiers?.ToArray(),
                null,
                null);
            JobTask jobTask = Add(job);
            jobTask.Destination = destinationDetail;
            // Soldiers are deducted only for the player's own marches.
            if (job.UserOutline.Relationship == UserRelationship.Self)
                StackSoldierOn(job, jobTask);
            return jobTask;
        }

        private static Belsavio.Field.DataModels.MarchSoldier.MarchAnimationType GetMarchAnimationId(MarchType marchType, MarchArrivalResult arrivalResult)
        {
            // The animation follows the kind of march; the valiant's own animation is the default.
            MarchAnimationType animationId = MarchAnimationType.Valiant;
            switch (marchType)
            {
                case MarchType.Scout:
                    animationId = MarchAnimationType.Scout;
                    break;
                case MarchType.Collection:
                    animationId = MarchAnimationType.Collection;
                    break;
                case MarchType.Transport:
                    animationId = MarchAnimationType.Transport;
                    break;
                // A rally attack uses the alliance animation; march types not listed keep the
                // default.
                case MarchType.RallyAttack:
                    animationId = MarchAnimationType.Alliance;
                    break;
            }
            return animationId;
        }

        internal JobTask AddCollection(
            TimeSpan requiredTime,
            PositionIndex position,
            User user,
            ValiantOutline valiant,
            IEnumerable<Soldier> soldiers,
            ParameterIndexedValue resource,
            int quantity,
            FieldDetail destinationDetail)
        {
            // The user is turned into an outline; a null valiant or a null soldier list becomes
            // null in the job.
            var job = new JobCollection(
                _jobId++,
                startDate: DateTime.Now,
                finishDate: DateTime.Now + requiredTime,
                originalFinishDate: null,
                cancelTypeInternal: null,
                canHelpRequest: null,
                helpInfo: null,
                userOutline: user.ToOutline(),
                position: position,
                startResource: resource,
                quantity: quantity,
                valiantInfo: valiant?.Info,
                soldiers: soldiers?.ToArray()
            );
            JobTask jobTask = Add(job);
            jobTask.Destination = destinationDetail;
            // Collection always deducts its soldiers, unlike AddMarch, which does so only for the
            // player's own marches.
            StackSoldierOn(job, jobTask);
            return jobTask;
        }

        internal JobTask AddExpedition(TimeSpan requiredTime, int destinationMasterId, UserOutline user)
        {
            var job = new JobExpedition(_jobId++, DateTime.Now, DateTime.Now + requiredTime, null, null, null, null, destinationMasterId, user);
            return Add(job);
        }

        internal JobTask AddRallyPreparation(TimeSpan duration, int rallyAttackId, UserOutline user, ValiantInfo valiant, IEnumerable<Soldier> soldiers)
        {
            var job = new JobRallyPreparation(_jobId++, DateTime.Now, DateTime.Now + duration, null, null, null, null, rallyAttackId, user, valiant, soldiers?.ToArray());
            JobTask jobTask = Add(job);
            // Rally preparation also deducts its soldiers until its task completes.
            StackSoldierOn(job, jobTask);
            return jobTask;
        }

        internal JobTask AddCrystalCastleProtection(
            TimeSpan requiredTime,
            Position position,
            FieldDetail destinationDetail)
        {
            // The job holds only the shared job fields; the destination detail is stored on the
            // task instead.
            var job = new JobCrystalCastleProtection(
                                _jobId++,
                                startDate: DateTime.Now,
                                finishDate: DateTime.Now + requiredTime,
                                originalFinishDate: null,
                                cancelTypeInternal: null,
                                canHelpRequest: null,
                                helpInfo: null
                            );
            JobTask jobTask = Add(job);
            jobTask.Destination = destinationDetail;
            return jobTask;
        }

        #endregion

        /// <summary>
        /// Does nothing when the job has no soldiers. Otherwise it passes each soldier type to the
        /// buffer with its quantity negated, so 300 of master 7 becomes -300. It then registers a
        /// continuation on the task that passes the original positive quantities back once the task
        /// completes.
        /// </summary>
        private void StackSoldierOn(IJobSoldier job, JobTask task)
        {
            if (job.Soldiers == null)
                return;

            foreach (var e in job.Soldiers.Select(x => new Soldier(x.MasterId, -x.Quantity)))
            {
                _syncDifferenceBuffer.UpdateSoldiers(e);
                var s = _syncDifferenceBuffer.Repository.Soldiers.GetItem(e.MasterId);
            }

            task.Task.Then(b =>
            {
                foreach (var s in job.Soldiers)
                {
                    _syncDifferenceBuffer.UpdateSoldiers(s);
                }
            }).FireAndForget();
        }

        /// <summary>
        /// Linear search by id; returns null if no tracked job matches.
        /// </summary>
        internal JobTask GetJobTask(int jobId)
        {
            foreach (var task in _jobs)
            {
                if (task.Job.OriginalId == jobId)
                {
                    return task;
                }
            }
            return null;
        }

        /// <summary>
        /// Clears CanHelpRequest on the tracked job and pushes the change to the repository; an
        /// unknown id is ignored.
        /// </summary>
        internal void RequestAllianceHelp(int jobId)
        {
            if (_jobs.FirstOrDefault(x => x.Job.OriginalId == jobId) is var jobTask && jobTask != null)
            {
                jobTask.Job.CanHelpRequest = null;

                _syncDifferenceBuffer.Update(SyncRepositoryProperties.Jobs, jobTask.Job);
            }
        }
    }
}
