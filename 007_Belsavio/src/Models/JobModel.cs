/*
 * Tracks the player's running jobs after login: jobs added to the repository are relayed as
 * started events, and removed jobs that reached full progress are relayed as finished events plus
 * a notification. Every change to the job collection looks up the job that expires first. It waits
 * on the repository's clock until that moment, then polls the server with a growing delay until
 * the server confirms or reports the job, or the retry budget runs out. A shared cancellation
 * source and a small tracker of the awaited job's id and expiry keep one wait running at a time,
 * restarted only when the earliest job changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using WelneLio.Inventories;
using Belsavio.DataModels;
using Belsavio.Models.Notifications.Requests;

namespace Belsavio.Models
{
    public class JobModel : ChildModelBase
    {
        private Subject<Job> _jobStarted = new Subject<Job>();
        private Subject<Job> _jobFinished = new Subject<Job>();
        private CancellationTokenSource _cts;
        /// <summary>
        /// Holds the id and expiry of the job currently being awaited, so a change event that
        /// leaves the earliest job unchanged does not restart the wait.
        /// </summary>
        private EarliestJob _earliestJob = new EarliestJob();

        public JobRepository Repository => Parent.Repository.JobRepository;
        
        private IJobApi Api => Parent.Api;

        public IObservable<Job> JobStarted => _jobStarted;
        public IObservable<Job> JobFinished => _jobFinished;

        protected override void OnLoggedIn(GetLoginDataResponse loginData)
        {
            // Starts the first wait at login, before any change event has arrived.
            AwaitEarliestJobFinish().FireAndForget();

            Disposables.Add(
                Repository.Jobs.Changed
                    .Subscribe(x => AwaitEarliestJobFinish().FireAndForget()));
            Disposables.Add(
                Repository.Jobs.ItemAdded()
                    .Subscribe(j => _jobStarted.OnNext(j)));
            Disposables.Add(
                Repository.Jobs.ItemRemoved()
                    .Subscribe(x => JobCompleted(x)));
        }

        /// <summary>
        /// Stops any pending wait, so no poll runs after logout.
        /// </summary>
        protected override void OnLoggingOut() => CancelCheckJobCompletion();

        private void JobCompleted(Job job)
        {
            if (job == null) return;
            
            // A removed job with progress below 1 raises no finished event and no notification.
            if (job.Progress >= 1f)
            {
                _jobFinished.OnNext(job);
                Notification.EnqueueJobFinish(job);
            }
        }

        internal void CancelCheckJobCompletion()
        {
             _cts?.Cancel();
             _earliestJob.Clear();
        }

        private Task AwaitEarliestJobFinish()
        {
            // Every job is treated as an IExpiration here; the casts back to Job further down rely
            // on that.
            var earliest = Jobs.Cast<IExpiration>().GetEarliest();
            if (earliest == null)
            {
                _cts?.Cancel();
                return Task.CompletedTask;
            }
            
            // Same id and same expiry as the job already awaited, so the running wait is kept
            // instead of being restarted.
            if (_earliestJob.Equals(earliest))
            {
                return Task.CompletedTask;
            }
                
            // Cancelling first stops the older wait before a new source replaces it in _cts.
            _cts?.Cancel();
            _cts = new CancellationTokenSource();
            _earliestJob.Initialize(earliest);
            // Clearing on success lets the next change event start a fresh wait even if the same
            // job is still the earliest.
            return CheckJobCompletionOn((Job) earliest, _cts.Token)
                .OnSuccess(() => _earliestJob.Clear());
        }

        public async Task CheckJobCompletionOn(Job target, CancellationToken ct)
        {
            await Repository.Time.AwaitFor(((IExpiration)target).ExpiredDate, ct);
            await GetJobCompletionInfoAsync(target, ct);
        }
        
        /// <summary>
        /// Polls at most five times; the waits after each miss are 500, 1000, 2000, 3500 and 5500
        /// ms, each gap growing by 500 ms more than the one before. After the fifth miss a full
        /// synchronization is started without being awaited.
        /// </summary>
        private async Task GetJobCompletionInfoAsync(Job target, CancellationToken ct)
        {
            TimeSpan span = TimeSpan.FromMilliseconds(500);
            TimeSpan timeLaps = span;
            TimeSpan delay = timeLaps;
            TimeSpan maxDelay = TimeSpan.FromSeconds(10);
            int limit = 4;

            while (!ct.IsCancellationRequested)
            {
                GetJobCompletionInfoResponse info = await Api.GetJobCompletionInfoAsync(
                    target.OriginalId, 
                    (int) target.Discriminator, 
                    ct);
                
                // Cancellation during the request ends the loop before its response is acted on.
                if (ct.IsCancellationRequested) break;
                
                // The server does not know the job, so a completion sync is requested once and
                // polling stops.
                if (info.IsMissingJob == true)
                {
                    await Api.SynchronizeJobCompletionAsync();
                    break;
                }
                
                // Sync data that contains this job's id counts as confirmation.
                if (info.Sync != null && info.Sync.Jobs != null && info.Sync.Jobs.Any(x => x.Id == target.Id))
                {
                    break;
                }
            
                await Task.Delay(delay, ct);
                delay += timeLaps;
                timeLaps += span;
                if (delay > maxDelay) delay = maxDelay;

                if (--limit < 0)
                {
                    Parent.SynchronizeAsync(stopPolling: false).FireAndForget();
                    break;
                }
            }
        }
        
        public IEnumerable<Job> Jobs => Repository.Jobs.Items;
        public Job Find(int jobId) => Repository.Jobs.GetItem(jobId.ToIdentity());
        
        /// <summary>
        /// Counts sent reinforcements from the offense repository plus jobs whose relationship is
        /// Self.
        /// </summary>
        public int MarchCount
        {
            get
            {
                var offense = Parent.Repository.OffenseSoldierRepository
                    .GetReinforcements(Belsavio.DataModels.ReinforcementType.Sent)
                    .Count();
                var scouting = Jobs.Where(x => x.Relationship == UserRelationship.Self).Count();
                return offense + scouting;
            }
        }
        
        public Task RequestAllianceHelpAsync(int jobId) => 
            Api.RequestAllianceHelpAsync(jobId)
                .OnSuccess(() => 
                {
                    Notification.Enqueue(
                        new NotificationRequestAllianceHelp());
                });
        
        public Task CancelJobAsync(int jobid, JobType discriminator) => 
            Api.CancelJobAsync(jobid, (int)discriminator);
        public Task CompleteInstantlyAsync(int jobid) => Api.CompleteJobInstantlyAsync(jobid);

        /// <summary>
        /// Because of the casts to Job, every IExpiration passed in must be a Job.
        /// </summary>
        class EarliestJob
        {
            private int _jobId;
            private DateTimeOffset _expiredDate;
            
            public void Initialize(IExpiration x)
            {
                _jobId = ((Job)x).Id;
                _expiredDate = x.ExpiredDate;
            }
            
            public bool Equals(IExpiration x) =>
                _jobId == ((Job) x).Id && _expiredDate == x.ExpiredDate;

            public void Clear()
            {
                _jobId = 0;
                _expiredDate = default;
            }
        }
    }
}
