/*
 * Tracks a stay in the colosseum world and runs the teleport sequence around it. After login, the
 * current colosseum info and every later change from the repository start two watchers: one raises
 * VisitingHasExpired when the stay runs out, the other queues notices five and one minute before
 * the visiting limit. PrepareAsync, SynchronizeAsync and CancelAsync share one semaphore, so only
 * one of them runs at a time. PrepareAsync logs out before syncing with the server, while
 * FinalizeAsync and CancelAsync log in again and wrap any failure in ReloginFailedException.
 */
namespace Belsavio.Models
{
    using GeneratedCommon.Tasks;
    using Belsavio.DataModels;
    using WelneLio.Common;
    using System;
    using System.Collections.Generic;
    using System.Reactive.Disposables;
    using System.Reactive.Linq;
    using System.Reactive.Subjects;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// コロッセオ世界の瞬間移動を表すクラスです。
    /// </summary>
    public class ColosseumTeleportModel : ChildModelBase
    {
        #region 定数と型

        /// <summary>
        /// 警告を通知する時間のリストです。
        /// </summary>
        private static readonly TimeSpan[] VisitingLimitAnnounceTimings = new TimeSpan[]
        {
            TimeSpan.FromMinutes(5),
            TimeSpan.FromMinutes(1),
        };

        /// <summary>
        /// 再ログインに失敗したことを表す例外です。
        /// </summary>
        public class ReloginFailedException : Exception
        {
            /// <summary>
            /// The message is left empty, so the cause of the failed login can only be read from
            /// InnerException.
            /// </summary>
            internal ReloginFailedException(Exception innerException) : base(string.Empty, innerException)
            {
            }
        }

        #endregion

        #region フィールド
        /// <summary>
        /// 滞在期限切れを通知するサブジェクトです。
        /// </summary>
        private readonly Subject<ColosseumInfo> _visitingHasExpired = new Subject<ColosseumInfo>();

        /// <summary>
        /// コロッセオ情報が変更されたときにブロックするオブジェクトです。
        /// </summary>
        private readonly CooperativeExclusiveBlock _changedColosseumInfoBlock = new CooperativeExclusiveBlock();

        /// <summary>
        /// 準備・同期の処理に使用するセマフォです。
        /// </summary>
        private readonly SemaphoreSlim _semaphore = new SemaphoreSlim(1);
        #endregion

        private ColosseumApi Api => Parent.Api;

        private string LoginToken => Parent.Login.LoginToken;

        /// <summary>
        /// コロッセオ世界から元のゲーム世界へ戻ります。
        /// </summary>
        /// <param name="ct">キャンセルを通知するオブジェクト。</param>
        /// <returns><see cref="bool"/> を結果として返すタスク。コロッセオ世界にいたときにだけ成功となります。</returns>
        public async Task<bool> ReturnFromColosseumAsync(CancellationToken ct)
        {
            // If cancellation is requested while the call is in flight, the request throws even
            // when a reply has already arrived, so no result is returned.
            var response = await Api.ReturnFromColosseumAsync(ct);
            ct.ThrowIfCancellationRequested();

            // The result is true only when the reply carries colosseum info.
            return response.ColosseumInfo != null;
        }

        public IObservable<ColosseumInfo> VisitingHasExpired => _visitingHasExpired;

        protected override void OnLoggedIn(GetLoginDataResponse loginData)
        {
            base.OnLoggedIn(loginData);
            var cts = new CancellationTokenSource();
            // The source is cancelled and disposed through Disposables, which stops every watcher
            // started below.
            Disposables.Add(Disposable.Create(() => { cts.Cancel(); cts.Dispose(); }));
            Disposables.Add(Parent.Repository.ColosseumInfo.Changed.Subscribe(x => OnChangedColosseumInfoAsync(x.Item, cts.Token).FireAndForget()));
            // The value already held at login is handled right away, in addition to the changes
            // reported through the subscription above.
            OnChangedColosseumInfoAsync(Parent.Repository.ColosseumInfo.Item, cts.Token).FireAndForget();
        }

        private SyncTime SyncTime => Parent.Repository.Time;

        private async Task OnChangedColosseumInfoAsync(ColosseumInfo colosseumInfo, CancellationToken outerCt)
        {
            // The tuple's disposable is released in the finally block, including on the early
            // return for null info.
            var (ct, disposable) = _changedColosseumInfoBlock.Enter(outerCt);
            try
            {
                // Null info means there is no stay to watch, so no watcher is started.
                if (colosseumInfo == null) { return; }

                // Task.WhenAll enumerates this local iterator, and enumerating it starts each
                // watcher. Both watchers then run concurrently on the block's token.
                IEnumerable<Task> CreateObservingTasks()
                {
                    yield return ObserveVisitingLimitAsync(colosseumInfo, ct);

                    // The announcement watcher is only started when a visiting limit date exists.
                    if (colosseumInfo.VisitingLimitDate.HasValue)
                    {
                        // NOTE: この実装では 1 分を切ってから更新されると見逃す。
                        yield return ObserveVisitingLimitAnnounceTimingAsync(colosseumInfo.VisitingLimitDate.Value, ct);
                    }
                }

                await Task.WhenAll(CreateObservingTasks());
            }
            finally
            {
                disposable?.Dispose();
            }
        }

        /// <summary>
        /// コロッセオ世界の滞在期限を監視します。
        /// </summary>
        /// <param name="colosseumInfo">監視するコロッセオ情報。</param>
        /// <param name="ct">キャンセルを通知するオブジェクト。</param>
        /// <returns>タスクを返します。</returns>
        private async Task ObserveVisitingLimitAsync(ColosseumInfo colosseumInfo, CancellationToken ct)
        {
            IExpiration expiration = colosseumInfo;
            // If the stay is eternal or has already expired, nothing is awaited and nothing is
            // emitted.
            if (!expiration.IsEternal() && !expiration.IsExpired(SyncTime))
            {
                await SyncTime.AwaitFor(expiration.ExpiredDate, ct);
                // The check means a wait that ends through cancellation never emits an expiry.
                if (!ct.IsCancellationRequested) { _visitingHasExpired.OnNext(colosseumInfo); }
            }
        }

        /// <summary>
        /// 滞在期限を通知する時間を監視します。
        /// </summary>
        /// <param name="visitingLimit">滞在期限。</param>
        /// <param name="ct">キャンセルを通知するオブジェクト。</param>
        /// <returns>タスクを返します。</returns>
        private async Task ObserveVisitingLimitAnnounceTimingAsync(DateTimeOffset visitingLimit, CancellationToken ct)
        {
            // Each call copies the static array into a new queue, so the shared timings are never
            // consumed.
            var queue = new Queue<TimeSpan>(VisitingLimitAnnounceTimings);
            while (!ct.IsCancellationRequested && (queue.Count > 0))
            {
                var timing = queue.Dequeue();
                var announceDate = visitingLimit - timing;
                // Timings already in the past are skipped. If the limit is three minutes away, the
                // five-minute notice is dropped and only the one-minute notice is sent.
                if (announceDate <= SyncTime.CurrentServerTime) { continue; }

                await SyncTime.AwaitFor(announceDate, ct);
                // Stops before notifying if the wait ended through cancellation.
                if (ct.IsCancellationRequested) { break; }

                Parent.Notification.EnqueueVisitingLimitForColosseumWorld(timing);
            }
        }

        /// <summary>
        /// コロッセオワールドの瞬間移動を非同期に準備します。
        /// </summary>
        /// <param name="ct">キャンセルを通知するオブジェクト。</param>
        /// <returns>
        /// <see cref="Task"/> を返します。<br />
        /// <see cref="Task"/> <c>&lt;</c><see cref="ColosseumInfo"/><c>&gt;</c> から戻されるコロッセオ情報か、
        /// <see cref="Task"/> とともに送出される例外をハンドルしてください。
        /// </returns>
        public async Task<ColosseumInfo> PrepareAsync(CancellationToken ct)
        {
            // WaitAsync is not given ct, so waiting for the semaphore cannot be cancelled. The
            // token is only checked once the semaphore has been entered.
            await _semaphore.WaitAsync();
            try
            {
                ct.ThrowIfCancellationRequested();
                // The logout happens before the server sync, so the sync request uses whatever
                // LoginToken is left after the logout.
                Parent.Login.Logout(true);

                var response = await Api.SynchronizeColosseumTeleportAsync(LoginToken, ct);
                return response.ColosseumInfo.Item;
            }
            finally
            {
                _semaphore.Release();
            }
        }

        /// <summary>
        /// コロッセオワールドの瞬間移動を非同期に同期します。
        /// </summary>
        /// <param name="ct">キャンセルを通知するオブジェクト。</param>
        /// <returns>
        /// <see cref="Task"/> を返します。<br />
        /// <see cref="Task"/> <c>&lt;</c><see cref="ColosseumInfo"/><c>&gt;</c> から戻されるコロッセオ情報か、
        /// <see cref="Task"/> とともに送出される例外をハンドルしてください。
        /// </returns>
        public async Task<ColosseumInfo> SynchronizeAsync(CancellationToken ct)
        {
            await _semaphore.WaitAsync();
            try
            {
                ct.ThrowIfCancellationRequested();

                // Identical to the request in PrepareAsync except that no logout happens first.
                var response = await Api.SynchronizeColosseumTeleportAsync(LoginToken, ct);
                return response.ColosseumInfo.Item;
            }
            finally
            {
                _semaphore.Release();
            }
        }

        /// <summary>
        /// コロッセオワールドの瞬間移動の処理が完了したので再ログインします。
        /// </summary>
        /// <param name="synchronizationContext">コロッセオの UI スレッドとして使用するコンテキスト。</param>
        /// <returns>タスクを返します。</returns>
        public
            Task
            FinalizeAsync
            (SynchronizationContext
            synchronizationContext)
            =>
            AwaitLogin(CancellationToken.None, synchronizationContext);

        /// <summary>
        /// コロッセオワールドの瞬間移動をキャンセルします。
        /// </summary>
        /// <param name="ct">キャンセルを通知するオブジェクト。</param>
        /// <param name="synchronizationContext">コロッセオの UI スレッドとして使用するコンテキスト。</param>
        /// <returns>タスクを返します。</returns>
        public async Task CancelAsync(CancellationToken ct, SynchronizationContext synchronizationContext)
        {
            await _semaphore.WaitAsync();
            try
            {
                ct.ThrowIfCancellationRequested();

                // The server cancellation comes first, and the semaphore stays held through the
                // re-login that follows.
                await Api.CancelColosseumTeleportAsync(LoginToken, ct);
                await AwaitLogin(ct, synchronizationContext);
            }
            finally
            {
                _semaphore.Release();
            }
        }

        /// <summary>
        /// コロッセオ用のログイン処理を行います。
        /// </summary>
        /// <param name="ct">キャンセルを通知するオブジェクト。</param>
        /// <param name="synchronizationContext">コロッセオの UI スレッドとして使用するコンテキスト。</param>
        /// <returns>タスクを返します。</returns>
        private async Task AwaitLogin(CancellationToken ct, SynchronizationContext synchronizationContext)
        {
            Exception exception = null;

            try
            {
                // Any exception here, including one caused by cancellation, is caught and rethrown
                // as ReloginFailedException, so callers never see a bare
                // OperationCanceledException from this path.
                await Parent.Login.AwaitLogin(ct, synchronizationContext, null, true);
            }
            catch (Exception e)
            {
                exception = e;
            }

            if (exception != null) { throw new ReloginFailedException(exception); }
        }
    }
}
