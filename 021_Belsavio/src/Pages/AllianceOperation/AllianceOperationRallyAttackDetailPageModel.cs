/*
 * Backs the detail page for the selected rally attack. When first attached, it merges three
 * signals: changes to the rally's content holder, changes to the group's rally jobs, and a timer
 * for the earliest marshaling attendee. The merged stream is filtered to while the rally exists,
 * throttled per frame on the UI context, and each signal refetches attendees. Each refetch
 * rebuilds the attendee rows and schedules the next timer. One cancellation source, cancelled on
 * disposal, stops pending fetches and timers.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using Belsavio.Common.Profile;
using Belsavio.DataModels;
using Belsavio.Models;
using Belsavio.ResourceModel;
using Belsavio.Views;
using Belsavio.Views.Thumbnail;
using Belsavio.Views.User;
using WelneLio;
using WelneLio.Inventories;
using WelneLio.ComponentModel;

namespace Belsavio.Pages.AllianceOperation
{
    public class AllianceOperationRallyAttackDetailPageModel : DisposeOnDetachingBindableBase
    {
        /// <summary>
        /// Fires when server time reaches the earliest marshaling attendee's end. This refreshes
        /// the list even if nothing else changes.
        /// </summary>
        private readonly Subject<Null> _marshallJobCompleted = new Subject<Null>();

        /// <summary>
        /// Backing storage for the notifying properties; SetProperty writes into these fields by
        /// reference.
        /// </summary>
        private struct NotifyRecord
        {
            public AllianceOperationDetailContentModelBase[] Attendees;
            public AllianceOperationRallyAttackContentModel RallyAttackContentModel;
        }

        private NotifyRecord _value;

        private static readonly PropertyChangedEventArgs AttendeesProperty =
            new PropertyChangedEventArgs("Attendees");
        public AllianceOperationDetailContentModelBase[] Attendees
        {
            get { return _value.Attendees; }
            set { this.SetProperty(ref _value.Attendees, value, AttendeesProperty); }
        }

        private static readonly PropertyChangedEventArgs RallyAttackContentModelProperty =
            new PropertyChangedEventArgs("RallyAttackContentModel");
        public AllianceOperationRallyAttackContentModel RallyAttackContentModel
        {
            get { return _value.RallyAttackContentModel; }
            set { this.SetProperty(ref _value.RallyAttackContentModel, value, RallyAttackContentModelProperty); }
        }

        public AllianceOperationRallyAttackDetailPageModel(
            AllianceOperationGroupModel groupModel,
            SyncRepository repository)
        {
            GroupModel = groupModel;
            Repository = repository;

            // SelectedRallyAttackInfo is dereferenced here, so it must already be set when this
            // page model is constructed.
            RallyAttackContentModelHolder = GroupModel.GetAllianceOperationRallyAttackContentModel(groupModel.SelectedRallyAttackInfo.Id, true);
            RallyAttackContentModel = RallyAttackContentModelHolder.Item;

            Cts = new CancellationTokenSource();
            // Cancelling on dispose stops in-flight attendee fetches and any pending AwaitFor
            // timer.
            Disposables.Add(() => Cts.Cancel());
        }
        
        private AllianceOperationGroupModel GroupModel
        { get; set; }

        private SyncRepository Repository
        { get; set; }

        private int PlayerUserId
        { get { return Repository.User.Item.Id; } }

        private INotifyItemChangedItem<AllianceOperationRallyAttackContentModel> RallyAttackContentModelHolder
        { get; set; }

        private CancellationTokenSource Cts
        { get; set; }

        public Task UpdateAttendeesAsync()
        {
            // The selection is captured once, so the continuation uses the same rally info even if
            // the selection changes before the fetch returns.
            var selectedRallyAttackInfo = GroupModel.SelectedRallyAttackInfo;

            return GroupModel.GetSentRallyAttackDetailAsync(selectedRallyAttackInfo.Id, Cts.Token)
                .OnSuccess(attendees =>
                {
                    var isPromoters = selectedRallyAttackInfo.IsPromoters;
                    Attendees = attendees
                        .Select(x =>
                        {
                            var job = x.ToJob(isPromoters, PlayerUserId, selectedRallyAttackInfo);
                            // A row is the promoter's when the attendee is the rally promoter's
                            // owner. Only non-promoter rows can be cancelled, and only if the job
                            // allows it.
                            var isPromotersUser = x.UserOutline.Id == selectedRallyAttackInfo.Promoter.Owner.Id;
                            var canShortening = CanShortening(job, isPromoters, x.UserOutline.Id == PlayerUserId);

                            return new AllianceOperationDetailJobContentModel(
                                           job,
                                           isPromotersUser,
                                           !isPromotersUser && (job.CanCancel),
                                           canShortening,
                                           null);
                        })
                        .ToArray();

                    // Takes the earliest expiry among marshaling rows. For example, with jobs
                    // ending in 30s and 90s the timer fires at 30s, and the resulting refetch then
                    // schedules 90s.
                    var targetTime = Attendees
                                         .Where(x => x.IsMarshaling)
                                         .Select(x => (IExpiration)x.Job)
                                         .GetEarliestDate();

                    var syncTime = Repository.Time;

                    // Eternal means no marshaling rows. A time already reached is skipped too,
                    // avoiding an immediate timer and refetch loop.
                    if (targetTime == ExpirationExtensions.Eternal || targetTime <= syncTime.CurrentServerTime) return;
                    syncTime
                        .AwaitFor(targetTime, Cts.Token)
                        .OnSuccess(() => _marshallJobCompleted.OnNext(null))
                        .FireAndForget();
                });
        }

        /// <summary>
        /// Only the player's own march jobs qualify. As promoter any march can be shortened; as an
        /// attendee only a Go march can.
        /// </summary>
        private bool CanShortening(Job job, bool isPromoters, bool isPlayers)
        {
            if (job.Discriminator != JobType.March || !isPlayers) return false;
            if (isPromoters) return true;

            return ((JobMarch)job).MarchType == MarchType.Go;
        }

        protected override void OnFirstAttaching()
        {
            // Keeps RallyAttackContentModel in step when the holder's item is replaced.
            Disposables.Add(RallyAttackContentModelHolder.SubscribeItemChanged(x =>
            {
                RallyAttackContentModel = x;
            }));

            // Each source is mapped to Null so the three differently typed streams can be merged.
            var attackingChanged = RallyAttackContentModelHolder.Changed.Select(x => (Null)null);
            var marchJobChanged = GroupModel.RallyJobs.Changed.Select(x => (Null)null);

            // The Where drops signals once the rally's item is gone. The throttle collapses a
            // burst of changes in one frame into a single refetch.
            var attendeesChanged = (
                attackingChanged
                .Merge(_marshallJobCompleted)
                .Merge(marchJobChanged))
                .Where(_ => RallyAttackContentModelHolder.Item != null)
                .ObserveOn(SynchronizationContext.Current)
                .ThrottleOnSameFrame();

            Disposables.Add(attendeesChanged
                .Subscribe(_ =>
                {
                    UpdateAttendeesAsync().FireAndForget();
                }));

            // This is the initial fetch; the subscription above only reacts to later changes.
            UpdateAttendeesAsync().FireAndForget();
        }

        public int RallyAttackCount
        {
            get { return GroupModel.RallyAttackCount; }
        }

        public long TotalSoldierQuantity
        {
            get
            {
                // Before the first fetch Attendees is null, so the sum is 0. Only non-marshaling
                // rows are counted.
                return Attendees
                    .EmptyIfNull()
                    .Where(x => !x.IsMarshaling)
                    .Sum(x => x.Quantity);
            }
        }

        public bool IsSelf
        {
            get
            {
                return GroupModel.SelectedRallyAttackInfo.Promoter.User.Relationship == UserRelationship.Self;
            }
        }

        public bool HasSelfOperation
        {
            get
            {
                return Attendees
                    .EmptyIfNull()
                    .Any(x => x.User != null && x.User.Relationship == UserRelationship.Self);
            }
        }

        public bool CanJoin
        {
            // Requires that the rally is not the player's own, that its content model exists, and
            // that it is still marshaling.
            get { return !IsSelf && RallyAttackContentModel != null && RallyAttackContentModel.IsMarshaling; }
        }

        public Job PlayerPromotedJob()
        {
            return GroupModel.PlayerPromotedJob(GroupModel.SelectedRallyAttackInfo.Id);
        }

        public bool IsAttendee(Job job)
        {
            // Jobs that are not operational, or that have no rally status, are never attendees.
            var operational = job as IOperationalJob;
            if (operational == null)
            {
                return false;
            }
            // Status is taken relative to the job's own owner, so a true result means that owner
            // did not promote the rally.
            var rallyStatus = job.ToRallyStatus(operational.User.Id);
            if (rallyStatus == null)
            {
                return false;
            }
            return !rallyStatus.IsPromoters;
        }
    }
}
