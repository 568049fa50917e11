/*
 * Simulates a field realtime connection in memory. UpdateAsync records the viewer position and,
 * after an artificial delay, pushes either a whole snapshot or a difference built from FieldMock
 * and the march jobs in SyncRepository. Each notification goes first to the OnPush subject and
 * then to whichever NotifyWhole or NotifyDifference handler is set at that moment. Removing a
 * collection or expedition job, or the earliest detail expiring in the TimedUpdater, triggers a
 * further difference push marked ObjectChanged. DisposeAsync stops the subscription and timer and
 * sets a flag that pending delayed tasks check before pushing.
 */
using GeneratedCommon;
using GeneratedCommon.Logging;
using GeneratedCommon.Tasks;
using Belsavio.DataModels;
using Belsavio.Field.DataModels;
using WelneLio;
using WelneLio.Inventories;
using SystemAsync;
using IAsyncDisposable = SystemAsync.IAsyncDisposable;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;

namespace Belsavio.Mock.Field
{
    internal class DummyFieldRealtimeApi : IFieldRealtimeApi, IAsyncDisposable
    {
        FieldMock _mock;
        SyncRepository _sync;
        /// <summary>
        /// Viewer position from the latest UpdateAsync, or the default PositionIndex before the
        /// first call; GetFieldDetail reads it, so differences raised later by job removals or
        /// timer expiry use whatever position is current then.
        /// </summary>
        PositionIndex _currentPosition;
        readonly TimedUpdater<FieldDetail> _details;
        Action<NotifyWholeRequest> _notifyWholeHandler;
        Action<NotifyDifferenceRequest> _notifyDifferenceHandler;
        CompositeDisposable _disposable = new CompositeDisposable();
        Subject<object> _onPush = new Subject<object>();
        bool _isDisposed;


        public Task WaitConnectAsync(CancellationToken ct)
        {
            return Task.CompletedTask;
        }

        public DummyFieldRealtimeApi(FieldMock mock, SyncRepository sync)
        {
            _mock = mock;
            _sync = sync;

            //### Celミッションが終了した時
            {
                // Only removals of collection and expedition jobs count as a mission ending; each one
                // triggers a delayed difference update around the current view.
                var removed = _sync.Jobs.Changed.
                    Where(arg => arg.Action == InventoryItemChangedAction.Remove).
                    Where(arg => arg.Item.Discriminator == JobType.Collection || arg.Item.Discriminator == JobType.Expedition).
                    Select(arg => arg.Item);
                _disposable.Add(removed.Subscribe(OnJobRemoved));
            }

            // Because the getter passes isObjectChanged true, each timer-driven refresh also sends
            // a difference with reason ObjectChanged.
            _details = new TimedUpdater<FieldDetail>(_sync.Time, () => GetFieldDetail(isObjectChanged: true));
        }

        void OnJobRemoved(Job job)
        {
            // Not awaited, so the job-change notification returns at once; the difference arrives
            // after GetDifferenceAsync's delay, with this job's id as the only removed job.
            GetDifferenceAsync(_currentPosition, job.Id.Singleton(), isObjectChanged: true).FireAndForget();
        }


        /// <summary>
        /// Calls the mock with the fixed argument 48 and gets three sets back. It sends the road
        /// details and removed positions as a difference and returns the full details, so every
        /// call both pushes a notification and yields the items for TimedUpdater.
        /// </summary>
        IEnumerable<FieldDetail> GetFieldDetail(IEnumerable<int> removedJobs = null, bool? isObjectChanged = null)
        {
            var position = _currentPosition;

            IEnumerable<FieldDetail> details;
            IEnumerable<FieldDetail> roadDetails;
            IEnumerable<PositionIndex> removedDetails;

            //### マップの情報を更新する
            _mock.GetFieldDetails(position, 48, out details, out roadDetails, out removedDetails);

            //### 差分通知
            var jobs = _sync.Jobs.Items.OfType<JobMarch>();
            OnDifference(roadDetails, jobs, removedDetails, removedJobs, isObjectChanged);

            // ToArray fixes the result, so TimedUpdater enumerates one snapshot instead of
            // re-running the query.
            return details.ToArray();
        }

        void OnDifference(IEnumerable<FieldDetail> details, IEnumerable<JobMarch> jobs, IEnumerable<PositionIndex> removedDetails, IEnumerable<int> removedJobs, bool? isObjectChanged)
        {
            var request = new NotifyDifferenceRequest(
                details.ToArray(),
                jobs.ToArray(),
                removedDetails.ToArray(),
                removedJobs?.ToArray(),
                isObjectChanged == true ? UpdateReason.ObjectChanged : UpdateReason.ClientMoved);
            // Only true yields ObjectChanged; both null and false send ClientMoved.
            OnDifference(request);
        }

        void OnDifference(NotifyDifferenceRequest request)
        {
            // The handler is captured before OnNext, so an OnPush subscriber that replaces
            // NotifyDifference while handling this request does not change which handler receives
            // it.
            var notifyDifferenceHandler = _notifyDifferenceHandler;

            _onPush.OnNext(request);
            notifyDifferenceHandler?.Invoke(request);
        }


        public async Task UpdateAsync(UpdateRequest arg, CancellationToken ct)
        {
            //### 位置が変わったかどうか
            var isPositionChanged = !_currentPosition.IsSameBlock(arg.Position);

            //### 視点の更新
            _currentPosition = arg.Position;

            //### エラーテスト用
            if (arg.Position == new PositionIndex(100, 100))
            {
                // _currentPosition was already set to (100,100), so later differences are built
                // around that position.
                await GetWholeAsync(DummyData.ErrorSyncResult);
                return;
            }

            if (arg.IsForced == true)
            {
                //### 強制的に全部取り直し
                await GetWholeAsync(arg.Position);
            }
            else
            {
                if (isPositionChanged)
                {
                    // A null removedJobs and the default isObjectChanged give a request with no
                    // removed jobs and reason ClientMoved.
                    await GetDifferenceAsync(arg.Position, null);
                }
            }
        }

        async Task GetWholeAsync(FieldSyncResult sync)
        {
            //### リアルAPIなら通信時間がかかるためタスクを遅延させる
            await Task.Delay(200);//ちょっと遅延

            // The check runs after the delay, so a push started before DisposeAsync is dropped
            // when it wakes.
            if (_isDisposed) return;

            var notifyWholeHandler = _notifyWholeHandler;
            var req = new NotifyWholeRequest(sync);
            _onPush.OnNext(req);
            notifyWholeHandler?.Invoke(req);
        }

        async Task GetWholeAsync(PositionIndex position)
        {
            //### リアルAPIなら通信時間がかかるためタスクを遅延させる
            await Task.Delay(200);//ちょっと遅延

            if (_isDisposed) return;

            // This overload returns the details directly and sends no difference, so only the
            // whole notification below goes out.
            var details = _mock.GetFieldDetails(position, 48);
            var jobs = _sync.Jobs.Items.OfType<JobMarch>();

            //### 全体通知
            {
                var notifyWholeHandler = _notifyWholeHandler;

                var req = new NotifyWholeRequest(new FieldSyncResult(details, jobs));
                _onPush.OnNext(req);
                notifyWholeHandler?.Invoke(req);
            }

            //### Detailは自力で更新する
            _details.SetItems(details);
        }


        //### 差分だけ取ってくる
        async Task GetDifferenceAsync(PositionIndex position, IEnumerable<int> removedJobs, bool? isObjectChanged = null)
        {
            //### リアルAPIなら通信時間がかかるためタスクを遅延させる
            await Task.Delay(1000);

            // This waits 1000 ms, against 200 ms for whole pushes. SetItems stores the new details
            // and reschedules the expiry timer, while GetFieldDetail has already pushed the
            // difference.
            if (_isDisposed) return;

            //### Detailを前回と比較して差異をdifferenceで送る。
            _details.SetItems(GetFieldDetail(removedJobs, isObjectChanged));
        }

        public Action<NotifyWholeRequest> NotifyWhole
        {
            get { return _notifyWholeHandler; }
            set { _notifyWholeHandler = value; }
        }

        public Action<NotifyDifferenceRequest> NotifyDifference
        {
            get { return _notifyDifferenceHandler; }
            set { _notifyDifferenceHandler = value; }
        }

        public IObservable<object> OnPush => _onPush;

        public Task DisposeAsync()
        {
            _disposable.Dispose();
            _details?.Dispose();
            // The flag is set last; tasks still waiting in Task.Delay finish their wait and then
            // see it.
            _isDisposed = true;

            return Task.CompletedTask;
        }
    }
}
