/*
 * Keeps field objects and a tracked field boss in step with a realtime API. FieldBossUpdater
 * follows a single boss detail. FieldObjectUpdater turns camera moves into position requests:
 * UpdatePosition writes the target cell and a whole-update flag into shared state and signals a
 * background loop, which calls FieldRealtimeApiHandler.UpdateAsync. The handler answers through
 * OnWhole and OnDifference, which drop expired items and push the rest into the detail and job
 * inventories of FieldObjectLayoutManager. Difference notifications are ignored until the first
 * whole notification arrives, and outside watching mode the player's own and enemy marches are
 * mirrored between the repository and the layout.
 */
using System;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using GeneratedCommon.Tasks;
using Belsavio.DataModels;
using WelneLio.Inventories;
using SystemAsync;
using IAsyncDisposable = SystemAsync.IAsyncDisposable;

namespace Belsavio.Field.DataModels
{
    /// <summary>
    /// StartUpdateLoop must run before any notification arrives, because both notification
    /// callbacks pass BossDetail to CheckChange.
    /// </summary>
    public class FieldBossUpdater : IFieldBossUpdater, IAsyncDisposable
    {
        private readonly FieldRealtimeApiHandler _handler;
        public FieldDetailFieldBoss BossDetail { get; private set; }

        readonly System.Reactive.Subjects.Subject<FieldDetailFieldBoss> _bossDetailChanged
            = new System.Reactive.Subjects.Subject<FieldDetailFieldBoss>();
        public IObservable<FieldDetailFieldBoss> BossDetailChanged => _bossDetailChanged;

        public FieldBossUpdater(IFieldRealtimeApi api, SyncRepository repository, MasterRepository masters)
        {
            // OnDifference and OnWhole are handed to the handler as its notification callbacks.
            _handler = new FieldRealtimeApiHandler(api, OnDifference, OnWhole, repository, masters);
        }

        public void StartUpdateLoop(FieldDetailFieldBoss bossDetail)
        {
            BossDetail = bossDetail;

            // The forced update is not awaited, so this method returns before the request
            // completes.
            _handler.UpdateAsync(BossDetail.Position, isForced: true).FireAndForget();
        }

        void OnDifference(NotifyDifferenceRequest req)
        {
            req.CheckChange(BossDetail, OnChangeFieldBoss);
        }

        void OnWhole(NotifyWholeRequest req)
        {
            req.CheckChange(BossDetail, OnChangeFieldBoss);
        }

        /// <summary>
        /// The new detail is stored before it is published, so subscribers that read BossDetail see
        /// the same value they receive.
        /// </summary>
        void OnChangeFieldBoss(FieldDetailFieldBoss bossDetail)
        {
            BossDetail = bossDetail;
            _bossDetailChanged.OnNext(BossDetail);
        }

        /// <summary>
        /// Disposal is delegated entirely to the handler.
        /// </summary>
        public System.Threading.Tasks.Task DisposeAsync()
        {
            return _handler.DisposeAsync();
        }
    }


    /// <summary>
    /// フィールド上のオブジェクトをリアルタイムAPIから取得して更新します。
    /// </summary>
    public class FieldObjectUpdater : IAsyncDisposable, IFieldBossUpdater
    {
        /// <summary>
        /// Shared state between UpdatePosition, which writes it, and UpdatePositionProcedureAsync,
        /// which reads it. The whole flag is an int so that Interlocked can set and consume it
        /// atomically.
        /// </summary>
        private struct UpdatePositionEventArgs
        {
            public int _position;
            public int _isWhole;

            public PositionIndex Position
            {
                get { return new PositionIndex(_position); }
                set { _position = value.Value; }
            }
            public bool IsWhole => _isWhole != 0;
            public void SetWhole()
            {
                // Sets the flag only when it is clear. It then stays set until ResetWhole, so a
                // later difference request cannot cancel a pending whole update.
                System.Threading.Interlocked.CompareExchange(ref _isWhole, 1, 0);
            }
            public bool ResetWhole()
            {
                // Clears the flag and returns whether it was set, so each set flag is consumed by
                // a single reader call.
                return System.Threading.Interlocked.Exchange(ref _isWhole, 0) != 0;
            }

            /// <summary>
            /// Starts with an invalid position and no pending whole update.
            /// </summary>
            public UpdatePositionEventArgs(System.Null unused = null)
            {
                _position = PositionIndex.Invalid.Value;
                _isWhole = 0;
            }
        }

        private readonly FieldRealtimeApiHandler _apiHandler;
        private readonly Belsavio.DataModels.SyncRepository _repository;
        /// <summary>
        /// Collects the layout, its binding, the loop's cancellation and the repository and job
        /// subscriptions, so that DisposeAsync can dispose them together.
        /// </summary>
        Laziness.LazyMixin<System.Reactive.Disposables.CompositeDisposable> _subscriptions;
        System.Reactive.Disposables.CompositeDisposable Subscriptions => _subscriptions.Value;

        readonly bool _isWatching;
        bool _isPlayerTeleported;
        /// <summary>
        /// Stays false until OnWhole runs, so differences are applied only on top of a whole
        /// snapshot.
        /// </summary>
        bool _canHandleDifference;

        IFieldRealtimeApi _api;


        /// <summary>
        /// Holds the last requested position, which Reload reuses. _lastBlock is the block that the
        /// last request was attributed to.
        /// </summary>
        PositionVector _lastPosition;
        CellBlockIndex _lastBlock;

        System.Reactive.Subjects.Subject<JobMarch> _repositoryJobUpdated
            = new System.Reactive.Subjects.Subject<JobMarch>();

        System.Collections.ObjectModel.ObservableCollection<JobObject> _jobCollection
            = new System.Collections.ObjectModel.ObservableCollection<JobObject>();

        readonly System.Random _random = new System.Random();

        /// <summary>
        /// A signal with no payload. The position and the whole flag are carried in
        /// _updatePositionEventArgs.
        /// </summary>
        System.Reactive.Subjects.Subject<System.Null> _requestUpdatePosition
            = new System.Reactive.Subjects.Subject<System.Null>();

        UpdatePositionEventArgs _updatePositionEventArgs;

        readonly FieldObjectLayoutManager ObjectLayout = null;

        /// <summary>
        /// Starts as true, so subscribers see a loading state until the first notification has been
        /// processed.
        /// </summary>
        readonly System.Reactive.Subjects.BehaviorSubject<bool> _loadStateChanged
            = new System.Reactive.Subjects.BehaviorSubject<bool>(true);

        /// <summary>
        /// Null until SetTrackingTarget selects a field boss. It is passed to CheckChange in both
        /// notification handlers.
        /// </summary>
        FieldDetailFieldBoss _trackingBoss = null;

        public FieldObjectUpdater(IFieldRealtimeApi api,
            FieldDimension dimension,
            bool isWatching,
            Belsavio.DataModels.SyncRepository repository,
            Belsavio.DataModels.MasterRepository masters,
            int? visibleMarchCount,
            bool isPlayerTeleported)
        {
            this._api = api;
            // The layout and its binding to _jobCollection are created before the null check, so
            // the inventories exist even when there is no API.
            ObjectLayout = new FieldObjectLayoutManager(dimension, visibleMarchCount);
            Subscriptions.Add(ObjectLayout);
            Subscriptions.Add(ObjectLayout.Jobs.Objects.Bind(_jobCollection));

            _isWatching = isWatching;
            _repository = repository;
            _isPlayerTeleported = isPlayerTeleported;

            // Without an API there is no handler, no update loop and no repository or job hooks.
            // Position updates still move the camera and write the shared state.
            if (api == null)
            {
                return;
            }

            _apiHandler = new FieldRealtimeApiHandler(api, OnDifference, OnWhole, repository, masters);

            var cts = new System.Threading.CancellationTokenSource();
            // Disposing Subscriptions cancels this token, which ends UpdatePositionProcedureAsync.
            Subscriptions.Add(Disposable.Create(cts, x => x.Cancel()));

            UpdatePositionProcedureAsync(cts.Token).FireAndForget();


            // In watching mode the player's own march jobs are not mirrored into the layout.
            if (!isWatching)
            {
                var marchJobs = repository.JobRepository.MarchJobs;
                Subscriptions.Add(marchJobs.ItemUpdated().Subscribe(OnRepositoryJobUpdated));
                Subscriptions.Add(marchJobs.ItemRemoved().Subscribe(OnRepositoryJobRemoved));
            }

            // Adding and removing job objects drives the creation of filling-in jobs and the enemy
            // approach info.
            Subscriptions.Add(ObjectLayout.Jobs.Objects.ItemRemoved().Select(x => (JobObject)x).Subscribe(OnJobObjectRemoved));
            Subscriptions.Add(ObjectLayout.Jobs.Objects.ItemAdded().Select(x => x).Subscribe(OnJobObjectAdded));
        }




        void OnJobObjectRemoved(JobObject removed)
        {
            // 進捗100％じゃないと不採用
            var job = removed.Job;
            // Only finished jobs, with Progress of at least 1, are processed; removal of a job
            // still under way is ignored.
            if (job.Progress < 1f) return;


            // 穴埋めジョブの作成
            if (job.MarchType.ShouldCreateFillingInJob())
            {
                var fillingInJob = job.CreateFillingInJob();
                // A filling-in job is not added when the layout already holds an item with the
                // same Id.
                var fieldJob = ObjectLayout.Jobs.Inventory.GetItem(((IIdentifiable)fillingInJob).Id);
                if (fieldJob == null)
                {
                    ObjectLayout.Jobs.Changeable.Update(fillingInJob);
                }
            }

            // 敵接近情報の作成
            if (!_isWatching && IsPlayersEnemy(job, _repository.CityPosition.Item))
            {
                // For an arrived enemy march on the player's city that the repository's Jobs does
                // not hold, the current EnemyInfo is passed back to UpdateEnemyInfo unchanged.
                var enemyJob = _repository.JobRepository.Jobs.GetItem(job.Id.ToIdentity());
                if (enemyJob == null)
                {
                    _repository.JobRepository.UpdateEnemyInfo(_repository.JobRepository.EnemyInfo);
                }
            }
        }

        void OnJobObjectAdded(JobObject added)
        {
            // A job that replaces an earlier one removes the earlier object, which is found by
            // OriginalId. If that object is already gone, the method returns here and also skips
            // the enemy check below.
            var originalJob = added.Job.OriginalJob;
            if (originalJob != null)
            {
                var oldJob = ObjectLayout.Jobs.Inventory.GetItem(originalJob.OriginalId.ToIdentity());
                if (oldJob == null)
                {
                    return;
                }
                ObjectLayout.Jobs.Changeable.Remove(oldJob);
            }

            if (!_isWatching && IsPlayersEnemy(added.Job, _repository.CityPosition.Item))
            {

                // なかったら作る
                var enemyJob = _repository.JobRepository.Jobs.GetItem(added.Job.Id.ToIdentity());
                if (enemyJob != null)
                {
                    return;
                }

                var ei = _repository.JobRepository.EnemyInfo;
                // Appends the new job to the existing enemy list and keeps the rally attack count
                // and the watchtower flag.
                var e = new EnemyInfo(ei.Jobs.ConcatOrEmpty(added.Job), ei.EnemyRallyAttacksCount, ei.HasWatchtowerAbility);
                _repository.JobRepository.UpdateEnemyInfo(e);
            }
        }

        /// <summary>
        /// An enemy march counts only when its destination is the player's city position.
        /// </summary>
        static bool IsPlayersEnemy(JobMarch job, PositionIndex cityPosition)
        {
            return job.IsEnemy && job.Destination == cityPosition;
        }


        void OnRepositoryJobRemoved(IIdentifiable job)
        {
            ObjectLayout.Jobs.Changeable.Remove(job.Id);
        }

        void OnRepositoryJobUpdated(JobMarch job)
        {
            // Expired jobs are ignored completely, including the RepositoryJobUpdated event.
            if (IsLiving(job) == false) return;
            var j = ObjectLayout.Jobs.Inventory.GetItem(job.Id.ToIdentity());

            // The layout is changed only for a new job or a changed FinishDate, so repeated
            // updates with the same timing do not re-add the object. IsPlayers is set on the
            // repository's own object before it is handed over.
            if (j == null || j.FinishDate != job.FinishDate)
            {
                job.IsPlayers = true;
                ObjectLayout.Jobs.Changeable.Update(job);
            }

            // Published for every living job, whether or not the layout changed.
            _repositoryJobUpdated.OnNext(job);
        }

        /// <summary>
        /// 出陣などによって更新された<see cref="JobMarch"/>
        /// </summary>
        public System.IObservable<Belsavio.DataModels.JobMarch> RepositoryJobUpdated => _repositoryJobUpdated;

        void OnWhole(NotifyWholeRequest req)
        {
            // 全体更新を受け取った後は差分を処理する
            _canHandleDifference = true;

            req.CheckChange(_trackingBoss, OnChangeFieldBoss);

            if (req.SyncResult?.Immovables != null)
            {
                // Immovables are filtered by expiry and checked for the teleported empire, then
                // replace the detail inventory through Reset.
                var detailDatas = req.SyncResult.Immovables.Where(IsLiving).ToArray();
                ForceTeleportPlayerEmpire(detailDatas);
                ObjectLayout.Details.Changeable.Reset(detailDatas);
            }

            if (req.SyncResult?.Movables != null)
            {
                var jobDatas = req.SyncResult.Movables.Where(IsLiving).ToArray();
                ObjectLayout.Jobs.Changeable.Reset(jobDatas);

                // After the reset, the player's march jobs are fed back through
                // OnRepositoryJobUpdated. That method adds only the jobs that are missing from the
                // layout or have a different FinishDate.
                if (_isWatching == false)
                {
                    // 自軍のマーチのジョブを復元する
                    foreach (var job in _repository.JobRepository.MarchJobs.Items)
                    {
                        OnRepositoryJobUpdated(job);
                    }
                }
            }

            // Marks loading as finished once the whole snapshot has been applied.
            _loadStateChanged.OnNext(false);
        }



        void OnDifference(NotifyDifferenceRequest req)
        {
            if (_canHandleDifference == false)
            {
                return;
            }

            req.CheckChange(_trackingBoss, OnChangeFieldBoss);

            // 削除されているはずなので生存しているもののみを対象とする。
            var detailDatas = req.GetImmovables(ObjectLayout.Details.Inventory, IsLiving);
            // Only the Add entries among these differences are checked for the teleported empire.
            ForceTeleportPlayerEmpire(detailDatas);

            for (int i = 0; i < detailDatas.Count; i++)
            {
                ObjectLayout.Details.Changeable.Change(detailDatas[i]);
            }

            // In watching mode no march ids are tracked, so null is passed to GetMovables.
            var t = _isWatching ? null : _repository.JobRepository.MarchJobs;

            var trackMachIds = t?.Items.Select(j => j.Id);
            var jobDatas = req.GetMovables(trackMachIds, IsLiving);
            for (int i = 0; i < jobDatas.Count; i++)
            {
                ObjectLayout.Jobs.Changeable.Change(jobDatas[i]);
            }
            _loadStateChanged.OnNext(false);
        }

        /// <summary>
        /// Reduces difference entries to added details before the empire check, so removals and
        /// changes never mark the empire.
        /// </summary>
        void ForceTeleportPlayerEmpire(System.Collections.Generic.IEnumerable<IInventoryItemChangedArg<Belsavio.DataModels.FieldDetail>> details)
        {
            if (_isPlayerTeleported)
            {
                ForceTeleportPlayerEmpire(details.Where(x => x.Action == InventoryItemChangedAction.Add)
                    .Select(x => x.Item));
            }
        }
        void ForceTeleportPlayerEmpire(System.Collections.Generic.IEnumerable<FieldDetail> details)
        {
            if (_isPlayerTeleported)
            {
                var playerPosition = _repository.CityPosition.Item;
                // Marks the first empire at the player's city position as IsAddedOnServer and
                // clears the flag, so the marking happens once per teleport.
                var playerEmpire = details.FirstOrDefault(x =>
                x.Position == playerPosition
                && x.Discriminator == FieldDetailType.Empire);

                if (playerEmpire != null)
                {
                    _isPlayerTeleported = false;
                    playerEmpire.IsAddedOnServer = true;
                }
            }
        }

        bool IsLiving(IExpiration x)
        {
            // Compares against the repository's current server time, not the local clock.
            return !x.IsExpired(_repository.Time.CurrentServerTime);
        }



        public bool IsInitialized { get; set; }

        public void UpdateLayout(System.DateTimeOffset now)
        {
            ObjectLayout.Update(now);
        }

        /// <summary>
        /// The camera takes the raw vector, while the request uses that vector converted back
        /// through ConvertMatrix. The PositionVector overload below converts in the other
        /// direction.
        /// </summary>
        public void UpdatePosition(WelneLio.Vector position, UpdateMode mode)
        {
            ObjectLayout.SetCamera(position);
            var p = ObjectLayout.ConvertMatrix.ConvertBack(position);
            UpdatePositionInternal(p, mode);
        }

        /// <summary>
        /// Forces a whole update at the last requested position. Before any update, that position
        /// is the default PositionVector.
        /// </summary>
        public void Reload()
        {
            UpdatePositionInternal(_lastPosition, UpdateMode.Whole);
        }

        public void Resession()
        {
            // Only an API that holds a session token is affected: the user id is kept and the
            // second value is replaced with a random number.
            if (_api is ISessionTokenHolder t)
            {
                var id = t.SessionToken.UserId;
                t.SessionToken = new GeneratedCommon.Rts.SessionToken(id, _random.Next());
            }
        }

        public void UpdatePosition(PositionVector position, UpdateMode mode)
        {
            var p = ObjectLayout.ConvertMatrix.Convert(position);
            ObjectLayout.SetCamera(p);
            UpdatePositionInternal(position, mode);
        }

        void UpdatePositionInternal(PositionVector position, UpdateMode updateMode)
        {
            // None returns before anything is stored, so it changes neither _lastPosition nor
            // _lastBlock.
            if ((updateMode) == UpdateMode.None)
            {
                return;
            }
            _lastPosition = position;
            var index = position.ToIndex();
            var block = index.ToCellBlockIndex();
            // Hysteresis at block borders. When the index leaves the last block but that block's
            // range, widened by an outer margin of 3, still contains it, the request is attributed
            // to the old block. For example, a move just past the border but within the margin
            // keeps block equal to _lastBlock, so a difference update is skipped below.
            if (_lastBlock != block)
            {
                var r = _lastBlock.GetBlockRange();
                if (r.ContainsWithOuterMargin(index, 3))
                {
                    block = _lastBlock;
                }
            }

            // After initialisation, a difference request is sent only when the block changes.
            // Modes for which IsDifference is false always get through.
            if (updateMode.IsDifference() && IsInitialized && _lastBlock == block)
            {
                return;
            }

            // Every mode that reaches this line clears the teleport flag; only RandomTeleportation
            // sets it, which makes the notification handlers mark the player's empire.
            _isPlayerTeleported = updateMode == UpdateMode.RandomTeleportation;

            // The first request is always whole, whatever the mode.
            var isWhole = !IsInitialized
                || updateMode.IsWhole();
            IsInitialized = true;

            // Loading starts here and ends when OnWhole or OnDifference emits false.
            _loadStateChanged.OnNext(true);
            UpdatePosition(index, isWhole);
            _lastBlock = block;
        }


        void UpdatePosition(PositionIndex p, bool isWhole)
        {
            // The position is overwritten, not queued, so the loop requests only the latest
            // position written before it reads. The whole flag is set only here and cleared only
            // by the loop.
            _updatePositionEventArgs.Position = p;
            if (isWhole)
            {
                _updatePositionEventArgs.SetWhole();
            }
            _requestUpdatePosition.OnNext(null);
        }


        async System.Threading.Tasks.Task UpdatePositionProcedureAsync(System.Threading.CancellationToken ct)
        {
            // Starts as invalid, so the first request is never skipped as a repeat.
            PositionIndex updatedPosition = PositionIndex.Invalid;
            var requested = _requestUpdatePosition.ToFirstTask(ct, true);
            while (!ct.IsCancellationRequested)
            {
                try
                {
                    await requested;

                    if (ct.IsCancellationRequested) break;

                    // The next wait is set up before UpdateAsync is awaited, so a signal raised
                    // during the API call wakes the next iteration.
                    requested = _requestUpdatePosition.ToFirstTask(ct, true);

                    var position = _updatePositionEventArgs.Position;
                    var forceWhole = _updatePositionEventArgs.ResetWhole();

                    // A request that is not whole is skipped when it targets the position already
                    // fetched.
                    if (forceWhole == false && updatedPosition == position)
                    {
                        continue;
                    }
                    await _apiHandler.UpdateAsync(position, forceWhole, ct);
                    // Recorded only after UpdateAsync returns. A failure keeps the old value, so a
                    // retry for the same cell is not skipped.
                    updatedPosition = position;
                }
                catch (Exception ex)
                {
                    // The exception is reported and the loop goes on waiting for the next request.
                    GeneratedCommon.ApplicationModel.Application.Current.ReportUnhandledException(ex);
                }
            }
        }




        public INotifyItemChangedInventory<FieldDetailObject> Details => ObjectLayout.Details.Objects;
        public INotifyItemChangedInventory<JobObject> Jobs => ObjectLayout.Jobs.Objects;
        /// <summary>
        /// Do not use items from the Inventory<br/>
        /// Inventoryから直接アイテムを使用しないでください
        /// </summary>
        public System.Collections.Specialized.INotifyCollectionChanged JobCollection => _jobCollection;

        /// <summary>
        /// マーチなどが到着したイベントです。
        /// </summary>
        public IObservable<JobMarch> JobArrived => ObjectLayout.JobArrived;

        public FieldDetail GetDetail(PositionIndex index)
        {
            // Details are keyed by the cell index used as an identity; the method returns null
            // when the cell has no detail.
            var item = Details.GetItem(index.Index.ToIdentity());
            if (item != null)
            {
                return item.Detail;
            }
            return null;
        }


        public System.Threading.Tasks.Task DisposeAsync()
        {
            // Disposing the subscriptions cancels the update loop and disposes the layout before
            // the handler is disposed. Without a handler, a completed task is returned.
            _subscriptions.Dispose();
            if (_apiHandler == null)
            {
                return System.Threading.Tasks.Task.FromResult(0);
            }
            return _apiHandler.DisposeAsync();
        }

        public IObservable<bool> LoadStateChanged => _loadStateChanged;

        public System.Threading.Tasks.Task WaitConnectAsync(System.Threading.CancellationToken ct)
        {
            return _api.WaitConnectAsync(ct);
        }

        /// <summary>Pushの値を受け取れるIObservable</summary>
        public IObservable<object> OnPush => _apiHandler.OnPush;



        public void SetTrackingTarget(FieldDetail target)
        {
            if (target != null && target.Discriminator == FieldDetailType.FieldBoss)
            {
                // Tracks the layout's own instance with the target's Id, not target itself. The
                // result is null when that item is not a FieldDetailFieldBoss, and a null or
                // non-boss target leaves the previous tracking unchanged.
                _trackingBoss = ObjectLayout.Details.Inventory.GetItem(((IIdentifiable)target).Id) as FieldDetailFieldBoss;
            }
        }

        FieldDetailFieldBoss IFieldBossUpdater.BossDetail => _trackingBoss;

        readonly System.Reactive.Subjects.Subject<FieldDetailFieldBoss> _bossDetailChanged
            = new System.Reactive.Subjects.Subject<FieldDetailFieldBoss>();
        IObservable<FieldDetailFieldBoss> IFieldBossUpdater.BossDetailChanged => _bossDetailChanged;

        /// <summary>
        /// Called through CheckChange from both notification handlers; it replaces the tracked boss
        /// and publishes it.
        /// </summary>
        void OnChangeFieldBoss(FieldDetailFieldBoss bossDetail)
        {
            _trackingBoss = bossDetail;
            _bossDetailChanged.OnNext(_trackingBoss);
        }

        /// <summary>
        /// None is ignored by UpdatePositionInternal. RandomTeleportation also turns on the marking
        /// of the player's empire.
        /// </summary>
        public enum UpdateMode
        {
            None = 0,
            Difference = 1,
            ForceDifference = 2,
            Whole = 3,
            RandomTeleportation = 4,
        }
    }
}
