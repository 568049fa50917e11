/*
 * Keeps a logged-in client's ranking-event and war-event listings current and wraps the event
 * APIs. On login, two background loops start; each waits until the earliest unexpired event or
 * update schedule falls due, then asks the server for fresh data. Each loop restarts whenever its
 * inventory's Changed stream fires, and each restart cancels the run before it through the shared
 * CancellationTokenSource fields. War-event refreshes retry with a growing, jittered delay until
 * the instance ids change. Logging out or CancelUpdateEvents cancels both loops.
 */
using GeneratedCommon.Tasks;
using Belsavio.DataModels;
using WelneLio;
using WelneLio.Inventories;
using System;
using System.Linq;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Belsavio.Models
{
    public class EventModel : ChildModelBase
    {
        /// <summary>
        /// Built on first read of EventChanged and then reused, so every caller gets the same
        /// merged stream.
        /// </summary>
        private IObservable<Null> _eventChanged;
        /// <summary>
        /// Holds the source for the ranking loop that is running now. Each UpdateRankingEventAsync
        /// call replaces it after cancelling the previous one, so only the newest loop keeps
        /// running.
        /// </summary>
        private CancellationTokenSource _updateRankingEventCts;
        private CancellationTokenSource _updateWarEventCts;

        EventRepository Repository
            => Parent.Repository.EventRepository;

        SyncTime SyncTime
            => Parent.Repository.Time;

        // マスターデータ
        public MasterRepository Masters
            => Parent.Masters;

        public EquipmentRepository EquipmentRepository
            => Parent.Repository.EquipmentRepository;

        public WelneLio.Inventories.INotifyItemChangedInventory<RankingEventOutline> RankingEventOutlines
            => Repository.RankingEventOutlines;

        public WelneLio.Inventories.INotifyItemChangedInventory<WarEvent> WarEvents
            => Repository.WarEvents;

        public INotifyItemChangedItem<WorldAbility> WorldAbility
            => Parent.Repository.WorldAbility;

        INotifyItemChangedItem<UpdateScheduleInfo> UpdateScheduleInfo
            => Parent.Repository.UpdateScheduleInfo;

        public IObservable<Null> EventChanged
        {
            get
            {
                // Merges both inventories' Changed streams into one signal that carries no
                // payload, so a change to either list fires it.
                return _eventChanged = _eventChanged ?? Observable.Merge
                (
                    RankingEventOutlines.Changed.Select(_ => default(Null)),
                    WarEvents.Changed.Select(_ => default(Null))
                );
            }
        }

        #region Life cycle

        /// <summary>
        /// Both loops start at once, and the subscriptions restart them on each later change. A
        /// restarted loop then recomputes its earliest schedule from the updated items rather than
        /// keeping to one computed earlier.
        /// </summary>
        protected override void OnLoggedIn(GetLoginDataResponse loginData)
        {
            // ランキング開催情報のリアルタイム更新を開始
            UpdateRankingEventAsync().FireAndForget();

            // 戦イベント開催情報のリアルタイム更新を開始
            UpdateWarEventAsync().FireAndForget();

            // 各種Event情報が更新されたらランキング開催情報を更新
            Disposables.Add
            (
                RankingEventOutlines.Changed
                    .Subscribe(_ => UpdateRankingEventAsync().FireAndForget())
            );

            // 各種Event情報が更新されたら戦イベント開催情報を更新
            Disposables.Add
            (
                WarEvents.Changed
                    .Subscribe(_ => UpdateWarEventAsync().FireAndForget())
            );
        }

        /// <summary>
        /// Cancelling only stops the loops at their next token check or await; the Changed
        /// subscriptions are not removed here.
        /// </summary>
        protected override void OnLoggingOut()
        {
            _updateRankingEventCts?.Cancel();
            _updateWarEventCts?.Cancel();
        }

        #endregion
        #region Outline <Everything>

        /// <summary>
        /// Keeps every outline whose status is anything but Closed, including ones not yet open.
        /// </summary>
        public RankingEventOutline[] GetRankingEventOutlinesWithoutClosed()
            => RankingEventOutlines.Items
                .Where(x => x.EventStatus != EventStatus.Closed).ToArray();

        /// <summary>
        /// Both filters must match, so only Closed outlines of the given category are returned.
        /// </summary>
        public RankingEventOutline[] GetClosedRankingEventOutlinesBy(EventCategory category)
            => RankingEventOutlines.Items
                .Where(x => x.Category == category)
                .Where(x => x.EventStatus == EventStatus.Closed).ToArray();

        #endregion

        #region API

        IRankingEventApi Api
            => Parent.Api;

        IWarEventApi WarEventApi
            => Parent.Api;

        /// <summary>
        /// Unlike the two properties above, this needs an explicit cast, which throws
        /// InvalidCastException if Parent.Api does not implement ITimeAttackEventApi.
        /// </summary>
        ITimeAttackEventApi TimeAttackEventApi
            => (ITimeAttackEventApi)Parent.Api;


        public Task<GetRankingEventDetailResponse> GetRankingEventDetailAsync(int id, CancellationToken ct)
            => Api.GetRankingEventDetailAsync(id, ct);

        public Task ReadRankingEventProgressAsync(int id, int? milestoneIndex, bool readRanking, CancellationToken ct)
            => Api.ReadRankingEventProgressAsync(id, milestoneIndex, readRanking, ct);

        /// <summary>
        /// On success the response is passed through Resolve before the caller receives it, so
        /// banners and the top announcement's read flag are already applied.
        /// </summary>
        public Task<GetRankingEventOutlinesResponse> GetRankingEventOutlinesAsync(CancellationToken ct)
            => Api.GetRankingEventOutlinesAsync(ct)
                .OnSuccess(res =>
                {
                    Resolve(res);
                    return res;
                });
        
        /// <summary>
        /// The response is changed in place: IsRead on the top announcement outline is overwritten
        /// with the client's own record for that id.
        /// </summary>
        public void Resolve(GetRankingEventOutlinesResponse res)
        {
            // アプリ内お知らせ
            Parent.Announcement.Resolve(res.Banners);

            // トップアナウンスはクライアントで既読状態を再現する
            if (res.TopAnnouncementInfo == null)
                return;

            var id = res.TopAnnouncementInfo.Outline.Id;
            res.TopAnnouncementInfo.Outline.IsRead = Parent.Announcement.IsRead(id);
        }

        public Task<RankingEventPlan> GetRankingEventPlanAsync(int slotId, int eventId, int leagueId, CancellationToken ct)
            => Api.GetRankingEventPlanAsync(slotId, eventId, leagueId, ct)
                .OnSuccess(x => x.Detail);

        public Task<TimeAttackEvent> GetTimeAttackEventAsync(int rankingEventSlotId, int rankingEventEventId, CancellationToken ct)
            => TimeAttackEventApi
                .GetTimeAttackEventAsync(rankingEventSlotId, rankingEventEventId)
                .OnSuccess(r => r.TimeAttackEvent);

        public Task<FieldDetailFieldBoss> SummonTimeAttackFieldBossAsync(int rankingEventSlotId, int rankingEventEventId, CancellationToken ct)
            => TimeAttackEventApi
                .SummonTimeAttackFieldBossAsync(rankingEventSlotId, rankingEventEventId)
                .OnSuccess(r => r.FieldBoss);

        #endregion
        #region Event status update

        /// <summary>
        /// Same effect as logging out, exposed for other models. A later change notification can
        /// still start the loops again.
        /// </summary>
        internal void CancelUpdateEvents()
        {
            _updateRankingEventCts?.Cancel();
            _updateWarEventCts?.Cancel();
        }

        /// <summary>
        /// Mixes event outlines and scheduled update times into one IExpiration sequence.
        /// EmptyIfNull lets either source be missing, and the earliest one not yet expired by the
        /// synced clock is chosen. A null result means nothing is left to wait for.
        /// </summary>
        IExpiration GetEarliestRankingEventScheduleWithoutExpired()
        {
            var outlines = RankingEventOutlines.Items?.Cast<IExpiration>();
            var schedules = UpdateScheduleInfo.Item?.GetEventUpdateSchedulesBy(UpdateScheduleType.RankingEvent)
                .Cast<IExpiration>();

            return outlines.EmptyIfNull()
                .Concat(schedules.EmptyIfNull())
                .GetEarliestWithoutExpired(SyncTime);
        }

        /// <summary>
        /// FireAndForget is used by callers, so this method is never awaited. A null schedule or a
        /// cancelled token ends the loop.
        /// </summary>
        async Task UpdateRankingEventAsync()
        {
            // 前回の更新処理をキャンセル
            _updateRankingEventCts?.Cancel();

            // 今回の更新用にトークンを用意
            _updateRankingEventCts = new CancellationTokenSource();
            var ct = _updateRankingEventCts.Token;

            IExpiration nextEventSchedule = null;

            // ランキング開催情報が自動更新される処理
            while ((nextEventSchedule = GetEarliestRankingEventScheduleWithoutExpired()) != null && !ct.IsCancellationRequested)
            {
                // スケジュールの期限を待つ
                await nextEventSchedule.AwaitExpiredDate(SyncTime, ct);

                // 「アプリを起動していて」 キャンセルされていない場合、
                // 自動更新スケジュールの時刻になったらランキング開催情報取得APIを呼ぶ
                if (ct.IsCancellationRequested)
                    break;

                // ランキング開催情報を取得する
                await Api.UpdateRankingEventsAsync(ct);
            }
        }

        IExpiration GetEarliestWarEventScheduleWithoutExpired()
        {
            var warEvents = WarEvents.Items.Cast<IExpiration>();
            var schedules = Parent.Repository.UpdateScheduleInfo.Item?.GetEventUpdateSchedulesBy(UpdateScheduleType.WarEvent)
                .Cast<IExpiration>();

            return warEvents.EmptyIfNull()
                .Concat(schedules.EmptyIfNull())
                .GetEarliestWithoutExpired(SyncTime);
        }

        async Task UpdateWarEventAsync()
        {
            // 前回の更新処理をキャンセル
            _updateWarEventCts?.Cancel();

            // 今回の更新用にトークンを用意
            _updateWarEventCts = new CancellationTokenSource();
            var ct = _updateWarEventCts.Token;

            IExpiration nextEventSchedule = null;

            // 戦イベント開催情報が自動更新される処理
            while ((nextEventSchedule = GetEarliestWarEventScheduleWithoutExpired()) != null && !ct.IsCancellationRequested)
            {
                // スケジュールの期限を待つ
                await nextEventSchedule.AwaitExpiredDate(SyncTime, ct);

                // 「アプリを起動していて」 キャンセルされていない場合、
                // 自動更新スケジュールの時刻になったら戦イベント開催情報取得APIを呼ぶ
                if (ct.IsCancellationRequested)
                    break;

                // 戦イベント開催情報を取得する
                await UpdateWarEventWithRetryAsync(ct);
            }
        }

        /// <summary>
        /// SequenceEqual compares in order, so [1,2] against [2,1] counts as updated, as does any
        /// change in length.
        /// </summary>
        bool IsEventUpdated(int[] previousWarEventInstanceIds, int[] currentWarEventInstanceIds)
        {
            var isUpdated = !Enumerable.SequenceEqual(previousWarEventInstanceIds, currentWarEventInstanceIds);

            return isUpdated;
        }

        /// <summary>
        /// A call that succeeds but leaves the instance ids unchanged is treated like a failure and
        /// retried, since the server may not have switched events yet.
        /// </summary>
        async Task UpdateWarEventWithRetryAsync(CancellationToken ct)
        {
            var previousWarEventInstanceIds = WarEvents.GetItems(0).Select(e => e.Id).ToArray();

            var retryCounter = 0;
            var retryLimit = 5;
            var delaySec = 0d;
            var random = new Random();

            Exception exception = null;
            do
            {
                try
                {
                    await WarEventApi.UpdateWarEventAsync(ct);

                    // Only a change in the ids ends the loop early; with identical ids the code
                    // falls through to the retry path.
                    var currentWarEventInstanceIds = WarEvents.GetItems(0).Select(e => e.Id).ToArray();
                    if (IsEventUpdated(previousWarEventInstanceIds, currentWarEventInstanceIds))
                    {
                        break;
                    }
                }
                catch(Exception e)
                {
                    exception = e;
                }

                if(ct.IsCancellationRequested)
                    break;

                // The counter is checked before it grows, so up to seven calls run with six delays
                // between them. Trace: the first call runs at 0, fails, and the counter becomes 1.
                // After the sixth failure it becomes 6, and the seventh failure hits 6 > 5.
                if (retryCounter > retryLimit)
                {
                    // Only an exception from the last attempt is rethrown, because earlier ones
                    // are cleared after each delay. If the last call succeeded without a change, a
                    // full synchronize runs instead.
                    if (exception != null)
                        throw exception;

                    await Parent.SynchronizeAsync(false);

                    break;
                }

                ++retryCounter;
                // Wait n seconds plus jitter under n seconds, in hundredths. For n=3: (300 +
                // Next(300)) / 100 gives 3.00 to 5.99 seconds.
                delaySec = (100 * retryCounter + random.Next(100 * retryCounter)) / 100d;
                // The delay is given no token, so cancellation is noticed only once it ends, at
                // the loop condition.
                await Task.Delay(TimeSpan.FromSeconds(delaySec));
                // Cleared so that a later attempt which succeeds without changes is not mistaken
                // for a failure at the limit.
                exception = null;
            }
            while (ct.IsCancellationRequested == false);
        }

        #endregion

        /// <summary>
        /// Returns null when no visible war event exists; otherwise it uses the first visible one
        /// from GetItems(0).
        /// </summary>
        public string GetFieldBgmName()
        {
            // フィールドに表示する戦イベント開催情報は1つのみ。
            var warEventOutline = WarEvents
                .GetItems(0)
                .Where(e => e.IsVisible)
                .FirstOrDefault();

            return warEventOutline == null ? null : warEventOutline.FieldBgmName;
        }

        /// <summary>
        /// One entry per war event in the inventory, in item order, with duplicates kept.
        /// </summary>
        public WarEventType[] GetOpeningWarEventTypes()
        {
            return WarEvents.Items
                .Select(e => e.Discriminator)
                .ToArray();
        }
    }
}
