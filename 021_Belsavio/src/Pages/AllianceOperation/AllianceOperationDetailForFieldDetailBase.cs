/*
 * Drives a field-detail reinforcement page as a polling view model. On first attach it starts a
 * coroutine loop that asks the subclass for an UpdatingParameter. From that parameter it rebuilds
 * the guard, reinforcement and march-job content models and updates the two fractions and the
 * distance flag. It then waits until a listed job changes in the repository, the earliest job's
 * remaining time passes, or 15 seconds pass when none of those jobs are in the repository. The
 * loop uses one CancellationTokenSource: detaching cancels it, and a reinforcement cancel replaces
 * it and starts a fresh loop.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon;
using GeneratedCommon.Api;
using GeneratedCommon.Tasks;
using I2.Loc;
using WelneLio;
using WelneLio.Collections;
using WelneLio.Common;
using WelneLio.ComponentModel;
using Belsavio.DataModels;
using WelneLio.Inventories;
using SystemAsync;
using Fraction = WelneLio.Common.Fraction<long>;
using Belsavio.Models;
using Belsavio.Pages.AllianceOperation;

namespace Belsavio.Pages.AllianceOperation
{
    public abstract class AllianceOperationDetailForFieldDetailBase : DisposeOnDetachingBindableBase, IAllianceOperationDetailViewModel
    {
        /// <summary>
        /// Set by Invalidate on each poll. It is null until the first poll completes, so an earlier
        /// GetSendReinforcementClickResult passes null.
        /// </summary>
        protected FieldDetail _fieldDetail;
        /// <summary>
        /// Holds the per-item cancel subscriptions. SubscribeOnCancel disposes it before adding a
        /// new set, and the attach-time disposable disposes it when the page is torn down.
        /// </summary>
        private Laziness.LazyMixin<CompositeDisposable> _onCancelDisposables;
        private Fraction _operationSlotCountFraction;
        private Fraction _soldierQuantityFraction;
        private SendReinforcementButtonState _sendReinforcementButtonState;
        private bool _isTooFarToMarch;
        private AllianceOperationDetailContentModelBase _guardContentModel;
        /// <summary>
        /// Replaced by RestartUpdateLoop. A loop that is already running keeps the token of the
        /// source it started with.
        /// </summary>
        private CancellationTokenSource _cts = new CancellationTokenSource();
        /// <summary>
        /// After Invalidate, every element is an AllianceOperationDetailJobContentModel, which
        /// UpdateLoopIterator relies on when it casts them back.
        /// </summary>
        private IEnumerable<AllianceOperationDetailContentModelBase> _jobContentModels =  Enumerable.Empty<AllianceOperationDetailContentModelBase>();
        private IEnumerable<AllianceOperationDetailContentModelBase> _contentModels =Enumerable.Empty<AllianceOperationDetailContentModelBase>();
        private readonly Subject<Job> _jobCanceled = new Subject<Job>();
        private string _contentListText = string.Empty;
        /// <summary>
        /// Protected so that subclasses can force the page back, for example when a castle is lost.
        /// </summary>
        protected readonly Subject<AllianceOperationPageBackReason> _forcePageBack = new Subject<AllianceOperationPageBackReason>();

        public AllianceOperationDetailForFieldDetailBase(User player, AllianceModel alliance, SoldierModel soldier, JobModel jobModel, FieldModel fieldModel, int slotCapacity)
        {
            Player = player;
            AllianceModel = alliance;
            SoldierModel = soldier;
            JobModel = jobModel;
            FieldModel = fieldModel;
            // Gives the bound views a value before the first poll. The slot bottom comes from the
            // subclass until a poll overwrites it.
            SoldierQuantityFraction = new Fraction(0, 0);
            OperationSlotCountFraction = new Fraction(0, slotCapacity);
        }
        
        public abstract string Title { get; }
        
        IObservable<AllianceOperationPageBackReason> IAllianceOperationDetailViewModel.ForcePageBack => _forcePageBack;

        protected User Player { get; private set; }
        protected AllianceModel AllianceModel { get; private set; }
        protected SoldierModel SoldierModel { get; private set; }
        protected JobModel JobModel { get; private set; }
        protected FieldModel FieldModel { get; private set; }

        protected override void OnFirstAttaching()
        {
            StartUpdateLoop();
            // Ties the per-item cancel subscriptions to the page's own Disposables.
            Disposables.Add(Disposable.Create(() => { _onCancelDisposables.Dispose(); }));
        }

        private void StartUpdateLoop()
        {
            // Cancellations and timeouts end the loop without a signal. Any other fault pushes
            // ErrorOccurred.
            TaskApplicationExtensions.FireAndForget(
                TaskHelper.StartCoroutine(this.UpdateLoopIterator(_cts.Token))
                    .ThenWithTask(t =>
                    {
                        // Pollingでリクエストを送った際にサーバーとの通信不良で失敗する場合が有るため、
                        // Pollingだけが理由でページを閉じさせないように
                        if (t.IsFaulted && !t.IsCanceled && !t.Exception.IsTimeout())
                        {
                            _forcePageBack.OnNext(AllianceOperationPageBackReason.ErrorOccurred);
                        }

                        return t;
                    }));
        }

        protected override void OnLastDetaching()
        {
            // Cancels polling before the base teardown runs.
            _cts.Cancel();
            base.OnLastDetaching();
        }

        private IEnumerator UpdateLoopIterator(CancellationToken ct)
        {
            while (!ct.IsCancellationRequested)
            {
                var t = UpdatingLoopInternalAsync(ct);
                yield return t;
                if (ct.IsCancellationRequested)
                {
                    yield break;
                }

                Invalidate(t.Result);
                // Only jobs shown in the last poll are watched.
                var jobs = _jobContentModels.Cast<AllianceOperationDetailJobContentModel>().Select(x => x.Job).ToArray();
                var jobIds = new HashSet<int>(jobs.Select(x => x.Id));

                // Filters the shared job repository down to the listed job ids, so changes to
                // unrelated jobs do not wake the loop.
                var playersJobs = JobModel.Repository.Jobs.Where(x => jobIds.Contains(x.Id));
                var earliest = jobs.GetEarliest();

                // Wakes on the first of three waits. For example, with the earliest job due in 40s
                // and its job present in the repository, a change or the 40s wait ends the sleep.
                // With no listed jobs, the 15-second wait applies instead. A branch with nothing
                // to wait for waits on the token.
                yield return Task.WhenAny(
                    playersJobs.Changed.ToFirstTask(ct),
                    earliest != null ? Task.Delay(earliest.RemainderTime, ct) : ct.ToTask(),
                    playersJobs.Items.Any() ? ct.ToTask() : Task.Delay(TimeSpan.FromSeconds(15), ct)
                );

                if (ct.IsCancellationRequested)
                {
                    yield break;
                }
            }
        }

        private Task<UpdatingParameter> UpdatingLoopInternalAsync(CancellationToken ct)
        {
            return TaskHelper.StartCoroutine<UpdatingParameter>(callback => UpdateLoopInternalIterator(ct, callback));
        }

        protected abstract IEnumerator UpdateLoopInternalIterator(CancellationToken ct,
            Action<UpdatingParameter> callBack);

        protected CompositeDisposable OnCancelDisposables => _onCancelDisposables.Value;

        private void Invalidate(UpdatingParameter parameter)
        {
            _fieldDetail = parameter.FieldDetail;
            var reinforcementInfo = parameter.ReinforcementInfo;
            // A guard entry is built only when the poll returned one.
            _guardContentModel = (parameter.Guard != null) ? new AllianceOperationDetailGuardContentModel(parameter.Guard) : null;

            // The two ownership flags are true only for the player's own jobs.
            _jobContentModels = reinforcementInfo.Jobs.Select(job => (AllianceOperationDetailContentModelBase)new AllianceOperationDetailJobContentModel(job, false,job.UserOutline.Id == Player.Id, job.UserOutline.Id == Player.Id, JobModel)).ToArray();
            // Sorting by Id keeps the order stable across polls. Recall is allowed when CanGoBack
            // is true or the reinforcement is the player's own, and it runs the subclass's
            // GoBackReinforcementAsync, ignoring the item's token.
            _contentModels = reinforcementInfo.Reinforcements.OrderBy(x => x.Id).Select(reinforcement =>
                    (AllianceOperationDetailContentModelBase)new AllianceOperationDetailContentModel(reinforcement,
                        parameter.CanGoBack || Player.Id == reinforcement.UserOutline.Id,
                        goBackReinforcementAsync: new AsyncAction<int>((int id, CancellationToken ct) => GoBackReinforcementAsync(id)))
                )
                .ToArray();
            // Resubscribes because every content model was just replaced.
            SubscribeOnCancel();

            var models = _contentModels.ToArray();
            var receivingTroop = models.Length;
            // Only reinforcements count; the guard and jobs do not. For example, quantities 1000,
            // 2500 and 500 with capacity 10000 give 4000/10000 soldiers and 3/SlotCapacity slots.
            var receivingSoldierQuantity = models.Sum(r => r.Quantity);

            SoldierQuantityFraction = new Fraction(receivingSoldierQuantity, parameter.MarchSoldierCapacity);
            OperationSlotCountFraction = new Fraction(receivingTroop, parameter.SlotCapacity);
            IsTooFarToMarch = FieldModel.OperationMaster.IsTooFarToMarch(parameter.FieldDetail.Distance);

            // ReceivingReinforcements is computed from fields, so its change has to be raised by
            // hand.
            OnPropertyChanged(nameof(ReceivingReinforcements));
            OnPropertyChanged(nameof(SendReinforcementButtonState));
        }

        private void SubscribeOnCancel()
        {
            // Drops the old subscriptions so replaced models no longer trigger anything.
            _onCancelDisposables.Dispose();
            //行軍の帰還
            OnCancelDisposables.AddRange(_jobContentModels.Select(model =>
                model.Canceled.Subscribe(() =>
                {
                    // A march-job cancel is only forwarded through JobCanceled; the loop is not
                    // restarted.
                    _jobCanceled.OnNext(model.Job);
                })
            ));
            //増援部隊の帰還
            OnCancelDisposables.AddRange(_contentModels.Select(model =>
                model.Canceled.Subscribe(() =>
                {
                    // キャンセル出来なかった場合は表示が正しくない可能性があるので全部再取得する
                    RestartUpdateLoop();
                })
            ));
        }

        private void RestartUpdateLoop()
        {
            // The old source is cancelled before being replaced, so the old loop exits rather than
            // running beside the new one.
            _cts.Cancel();
            _cts = new CancellationTokenSource();
            StartUpdateLoop();
        }

        /// <summary>
        /// Unlike RestartUpdateLoop, this creates no new source, so polling stays stopped while the
        /// page is attached.
        /// </summary>
        protected void CancelUpdateLoop()
        {
            _cts.Cancel();
        }

        protected abstract Task GoBackReinforcementAsync(int reinforcementId);

        public Fraction OperationSlotCountFraction
        {
            get { return _operationSlotCountFraction; }
            private set { SetProperty(ref _operationSlotCountFraction, value); }
        }

        public Fraction SoldierQuantityFraction
        {
            get { return _soldierQuantityFraction; }
            private set { SetProperty(ref _soldierQuantityFraction, value); }
        }
        
        public SendReinforcementButtonState SendReinforcementButtonState
        {
            get { return _sendReinforcementButtonState; }
            // The setter is public so that subclasses can set the state on each poll.
            set { SetProperty(ref _sendReinforcementButtonState, value); }
        }

        // 目的地までの移動距離が行軍限界を超えてるか
        public bool IsTooFarToMarch
        {
            get { return _isTooFarToMarch; }
            private set
            {
                SetProperty(ref _isTooFarToMarch, value);
            }
        }
        
        // 最大行軍距離
        public int MaxMarchDistance => FieldModel.MaxMarchDistance;

        /// <summary>
        /// Lists the guard first, then reinforcements, then jobs. It is recomputed on each
        /// enumeration.
        /// </summary>
        public IEnumerable<AllianceOperationDetailContentModelBase> ReceivingReinforcements => EnumerableEx.SingletonOrEmpty(_guardContentModel)
            .Concat(_contentModels)
            .Concat(_jobContentModels);

        public DestinationStatus GetSendReinforcementClickResult()
        {
            // Bottom is the march soldier capacity from the last poll.
            return new DestinationStatus(_fieldDetail, SoldierQuantityFraction.Bottom);
        }
        
        public IObservable<Job> JobCanceled => _jobCanceled;

        public string ContentListText
        {
            get { return _contentListText; }
            set
            {
                SetProperty(ref _contentListText, value);
            }
        }

        /// <summary>
        /// Holds one poll's result, which Invalidate applies.
        /// </summary>
        protected struct UpdatingParameter
        {
            public UpdatingParameter(FieldDetail fieldDetail, ReinforcementInfo reinforcementInfo,
                int marchSoldierCapacity, long slotCapacity, bool canGoBack, ReinforcementGuard guard = null)
            {
                FieldDetail = fieldDetail;
                ReinforcementInfo = reinforcementInfo;
                Guard = guard;
                MarchSoldierCapacity = marchSoldierCapacity;
                SlotCapacity = slotCapacity;
                CanGoBack = canGoBack;
            }

            public FieldDetail FieldDetail { get; private set; }
            public ReinforcementInfo ReinforcementInfo { get; private set; }
            public ReinforcementGuard Guard { get; private set; }
            public int MarchSoldierCapacity { get; private set; }
            public long SlotCapacity { get; private set; }
            public bool CanGoBack { get; private set; }
        }
    }
}
