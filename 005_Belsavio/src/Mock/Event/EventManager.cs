/*
 * Builds an in-memory set of mock ranking events and war events for a simulated server, with all
 * dates taken from the local clock when they are created. The constructor snapshots alliance ids
 * and builds five event outlines. It wraps each outline in a detail holding fixed point
 * conditions, randomly drawn rewards and dummy rank lists. It then starts an unawaited delayed
 * task that gives event 5 a progress and pushes it into the sync difference buffer. Callers
 * compare the currently available outlines with the sync repository's outlines by id to find
 * events to add or remove. Update schedules come from outlines that are not yet available plus war
 * event start times.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using WelneLio.Inventories;
using Belsavio.DataModels;
using Belsavio.DataModels.Mock;
using Belsavio.Mock.Alliance;

namespace Belsavio.Mock.Event
{
    /// <summary>
    /// Details is filled once by Initialize during construction, and every lookup and the Outlines
    /// filter read that same list afterwards.
    /// </summary>
    class EventManager
    {
        readonly SyncRepository _sync;
        readonly MasterRepository _masters;
        readonly UserMock _userMock;
        /// <summary>
        /// Its war events are built in its constructor, so their times are fixed relative to the
        /// moment this EventManager is created.
        /// </summary>
        WarEventManager _warEventManager;
        /// <summary>
        /// A snapshot taken at construction; dummy ranks use only the first id, so an empty
        /// alliance list makes First throw when ranks are built.
        /// </summary>
        readonly int[] _allianceIds;
        readonly SyncDifferenceBuffer _syncDifferenceBuffer;
        
        /// <summary>
        /// Materialized to a List in Initialize, so each detail and its random rewards is created
        /// once rather than on every enumeration.
        /// </summary>
        IEnumerable<RankingEventDetail> Details { get; set; }

        /// <summary>
        /// Recomputed on every access by filtering against the current server time, so events
        /// appear and drop out as time passes without Details being rebuilt.
        /// </summary>
        public RankingEventOutline[] Outlines => Details.Select(x => x.Outline).AvailableEvents(_sync.Time.CurrentServerTime.LocalDateTime).ToArray();

        /// <summary>
        /// One generator shared by reward plans, dummy rank users and the delayed progress, so
        /// drawn values depend on the order of these calls.
        /// </summary>
        Random _random = new Random();

        public EventManager(SyncRepository sync, MasterRepository masters, UserMock userMock, AllianceManager allianceManager, SyncDifferenceBuffer syncDifferenceBuffer)
        {
            _sync = sync;
            _masters = masters;
            _userMock = userMock;
            _syncDifferenceBuffer = syncDifferenceBuffer;
            _allianceIds = allianceManager.List.Select(x => x.Outline.Id).ToArray();
            _warEventManager = new WarEventManager();
            
            // Must run before DelayUpdate, which searches Details for event 5.
            Initialize();

            DelayUpdate();
        }

        void DelayUpdate()
        {
            // First throws if id 5 is missing; CreateEventOutlines yields it on the loop's second
            // pass (i = 1 gives id 5).
            var targetEvent = Details.First(e => e.Outline.Id == 5);
            // The delay is the Seconds component of the gap between event 5's end and now; event 5
            // ends about 55 s after creation, so the progress lands roughly 55 s later. The task
            // is not awaited, so the constructor returns at once.
            Task.Delay(TimeSpan.FromSeconds((targetEvent.Outline.EndDate - DateTime.Now).Seconds)).Then(_ =>
            {
                // Replaces the null progress event 5 was created with by one holding two point
                // rewards, at thresholds 100 and 1000.
                targetEvent.Outline.Progress = CreateEventProgress(2, _masters, _random);
                // The outline was mutated in place, so it is also queued as a sync difference for
                // the change to reach synced state.
                ApplySyncDifference(targetEvent.Outline);
            }).FireAndForget();
        }

        void ApplySyncDifference(RankingEventOutline outline)
        {
            // Entries are keyed by the RankingEventOutlines property, so the buffer knows which
            // synced collection this outline belongs to.
            _syncDifferenceBuffer.Update(SyncRepositoryProperties.RankingEventOutlines, outline);
        }
        
        void Initialize()
        {
            var outlines = GeneratedCommon.Dependency.DependentExtensions.With(CreateEventOutlines(_masters), _sync);
            // Enumerating here evaluates CreateEventOutlines once, so every event date is fixed
            // from DateTime.Now at this moment.
            Details = outlines.Select(x => CreateEventDetail(x)).ToList();
        }

        /// <summary>
        /// Each call draws nine separate reward sets of four plans from the masters: four for point
        /// tiers and five for ranking tiers.
        /// </summary>
        RankingEventDetail CreateEventDetail(RankingEventOutline outline)
        {
            var pointAcquisitionConditions = new[]
                                             {
                                                 new PointAcquisitionCondition("ティア1の兵士を100体作ろう", 10000),
                                                 new PointAcquisitionCondition("レベル2のフィールドボスを攻撃しよう。", 50000),
                                                 new PointAcquisitionCondition("レベル3のフィールドボスに止めを刺そう", 200000),
                                             };

            // A factory rather than one list, so each tier below gets its own random draw.
            var createRewardPlans = new Func<IEnumerable<RewardPlan>>(() => _masters.CreateRewards(4, _random, true));
            var pointRankingRewards = new[]
                                      {
                                          new RankingEventPointReward(1000, createRewardPlans().ToArray()),
                                          new RankingEventPointReward(700, createRewardPlans().ToArray()),
                                          new RankingEventPointReward(500, createRewardPlans().ToArray()),
                                          new RankingEventPointReward(100, createRewardPlans().ToArray()),
                                      };

            var rankingRewards = new[]
                                 {
                                     new RankingEventRankingReward(1, 1, createRewardPlans().ToArray()),
                                     new RankingEventRankingReward(2, 2, createRewardPlans().ToArray()),
                                     new RankingEventRankingReward(3, 3, createRewardPlans().ToArray()),
                                     new RankingEventRankingReward(4, 99, createRewardPlans().ToArray()),
                                     new RankingEventRankingReward(100, 1000, createRewardPlans().ToArray()),
                                 };
            // Event 3 gets the tied rank list, in which all ten entries share rank 1; every other
            // event gets descending ranks.
            var ranks = outline.Id == 3 ? CreateDummyEventRanksType1().ToArray() : CreateDummyEventRanks().ToArray();
            // The player's own entry is fixed at rank 11 with 1000 points, one place below the ten
            // dummy entries, and is built from the sync user's item.
            var info = new RankingEventInfo(pointRankingRewards, rankingRewards, ranks, new RankingEventRank(11, new RankingEventRankRecordPoint(1000), _sync.User.Item.ToOutline()));
            
            return new RankingEventDetail(outline, "難易度", pointAcquisitionConditions, info, null);
        } 

        /// <summary>
        /// Static, and dates come from DateTime.Now on each call, so every call yields freshly
        /// dated outlines filtered at dateTime.
        /// </summary>
        public static IEnumerable<RankingEventOutline> CreateAvailableEventOutlines(MasterRepository masters, DateTime dateTime)
            => CreateEventOutlines(masters).AvailableEvents(dateTime);

        /// <summary>
        /// Yields five outlines. Id 1 runs from now for one hour, id 2 starts in two days, id 3
        /// started an hour ago and ends in an hour, and ids 4 and 5 open within the next minute.
        /// </summary>
        static IEnumerable<RankingEventOutline> CreateEventOutlines(MasterRepository masters)
        {
            // テスト用ダミー
            {
                const int id = 1;
                const EventCategory categoryId = EventCategory.Solo;
                const int mapId = 1;
                const string name = "隣人を殺れ！";
                const string leagueName = "りーぐねーむ";
                const string description = "せつめいぶん";
                var startDate = DateTime.Now;
                var endDate = DateTime.Now.AddHours(1);
                const int startPoint = 1000;
                const int userRank = 3987;
                var rankThresholds = new long[] { 1000, 10000, 100000 };
                yield return new RankingEventOutline(id, id, id, categoryId, null, RankingEventStartType.Immediate, mapId, name, leagueName, description, startDate, endDate, new RankingEventRankRecordPoint(startPoint), userRank, rankThresholds, null);
            }
            {
                const int id = 2;
                const EventCategory categoryId = EventCategory.Alliance;
                const int mapId = 1;
                const string name = "国を発展させろ！";
                const string leagueName = "りーぐねーむ";
                const string description = "せつめいぶん";
                var startDate = DateTime.Now.AddDays(2);
                var endDate = DateTime.Now.AddDays(6);
                const int startPoint = 1000;
                const int userRank = 15;
                var rankThresholds = new long[] { 10000, 50000, 200000, 5000000 };
                yield return new RankingEventOutline(id, id, id, categoryId, null, RankingEventStartType.Immediate, mapId, name, leagueName, description, startDate, endDate, new RankingEventRankRecordPoint(startPoint), userRank, rankThresholds, null);
            }

            {
                const int id = 3; 
                const EventCategory categoryId = EventCategory.Alliance;
                const int mapId = 1;
                const string name = "食料を奪い取れ！";
                const string leagueName = "りーぐねーむ";
                const string description = "せつめいぶん";
                var startDate = DateTime.Now.AddHours(-1);
                var endDate = DateTime.Now.AddHours(1);
                const int startPoint = 13500;
                const int userRank = 40;
                var rankThresholds = new long[] { 20, 3000, 5000, 40000, 100000, };
                yield return new RankingEventOutline(id, id, id, categoryId, null, RankingEventStartType.Immediate, mapId, name, leagueName, description, startDate, endDate, new RankingEventRankRecordPoint(startPoint), userRank, rankThresholds, null);
            }

            // Worked dates: i = 0 gives start now+10 s, open now+20 s, end now+35 s; i = 1 gives
            // now+30 s, now+40 s, now+55 s.
            for (var i = 0; i < 2; i++)
            {
                var startDate = DateTime.Now.AddSeconds(20 * i + 10);
                var id = 4 + i;
                // Id 4 is SoloHard and id 5 is Solo.
                var categoryId = id % 2 == 0 ? EventCategory.SoloHard : EventCategory.Solo;
                const int mapId = 1;
                var name = $"イベントスケジュール待ち:Id={id}";
                const string leagueName = "りーぐねーむ";
                const string description = "せつめいぶん";
                // The outline receives opentDate as its start, so startDate only serves to place
                // the open time 10 s after it.
                var opentDate = startDate.AddSeconds(10);
                var endDate = opentDate.AddSeconds(15);
                const int startPoint = 13500;
                const int userRank = 117;
                var rankThresholds = new long[] { 20, 3000, 5000, 40000, 100000 };
                // Stays null for id 4; id 5 gets a progress later from DelayUpdate.
                var progress = (RankingEventProgress)null;
                yield return new RankingEventOutline(id, id, id, categoryId, null, RankingEventStartType.Immediate, mapId, name, leagueName, description, opentDate, endDate, new RankingEventRankRecordPoint(startPoint), userRank, rankThresholds, progress);
            }
        }
        
        // テスト用ダミー
        IEnumerable<RankingEventRank> CreateDummyEventRanks()
        {
            // Ten entries with user ids 1000501 to 1000510 and rank i. Points fall by 10 per rank:
            // 10000, 9990, down to 9910. Every entry's alliance uses the first alliance id.
            for (var i = 1; i <= 10; i++)
            {
                var user = _userMock.CreateUser(1000500 + i, 500 + i, 1, i + "の人", null, null, null, null, null, _random.Next(2));
                var alliance = user.CreateAlliance(_allianceIds.First(), null,null, null,null, null,null);
                yield return new RankingEventRank(i, new RankingEventRankRecordPoint(10000 - (i - 1) * 10), alliance.ToOutline());
            }
        }
        
        /// <summary>
        /// Same users as CreateDummyEventRanks, but every entry has rank 1 and 100000 points,
        /// giving a full tie.
        /// </summary>
        IEnumerable<RankingEventRank> CreateDummyEventRanksType1()
        {
            for (var i = 1; i <= 10; i++)
            {
                var user = _userMock.CreateUser(1000500 + i, 500 + i, 1, i + "の人", null, null, null, null, null, _random.Next(2));
                var alliance = user.CreateAlliance(_allianceIds.First(), null,null, null,null, null,null);
                yield return new RankingEventRank(1, new RankingEventRankRecordPoint(100000), alliance.ToOutline());
            }
        }
        
        /// <summary>
        /// Throws when no detail has this id, whereas the two-argument overload returns null.
        /// </summary>
        public RankingEventDetail GetRankingEventDetail(int id) => Details.First(x => x.Outline.Id == id);

        public RankingEventDetail GetRankingEventDetail(int slotId, int eventId) => Details.FirstOrDefault(x => x.Outline.SlotId == slotId && x.Outline.EventId == eventId);

        public static RankingEventProgress CreateEventProgress(int pointRewardCount, MasterRepository masters, Random random)
        {
            // Next(100) > 50 holds for 51 to 99, so 49 of 100 outcomes get a ranking reward and
            // the rest get null. Next(1, 10) excludes 10, so each reward list has 1 to 9 plans.
            var rankingReward = random.Next(100) > 50 ? new RankingEventRankingReward(100, 1000 , masters.CreateRewards(random.Next(1, 10), random, true).ToArray()) : null;
            var pointRewards = Enumerable.Range(0, pointRewardCount).Select(x =>
                                                                            {
                                                                                // Thresholds grow tenfold per index: x = 0 gives
                                                                                // 100, x = 1 gives 1000, x = 2 gives 10000.
                                                                                return new RankingEventPointReward(100 * (int)Math.Pow(10, x), masters.CreateRewards(random.Next(1, 10), random, true).ToArray());
                                                                            }).ToArray();

            return new RankingEventProgress(rankingReward, pointRewards);
        }

        public IEnumerable<RankingEventOutline> GetUpdateRankingEvents()
        {
            // syncデータに含まれないイベントを取得する
            var syncOutlines = _sync.RankingEventOutlines.Items;
            var outlines = Outlines;
            // Except compares by id only and returns distinct results, so it yields available
            // events whose ids sync lacks, and an outline whose fields changed but whose id is
            // unchanged is not reported.
            return outlines.Except(syncOutlines, IdComparer<RankingEventOutline>.Instance).ToArray();
        }

        /// <summary>
        /// Returns events the sync data holds whose ids are no longer among the currently open events.
        /// </summary>
        public IEnumerable<RankingEventOutline> GetRemovingRankingEvents()
        {
            // syncデータに含まれるイベントを取得する
            var syncOutlines = _sync.RankingEventOutlines.Items;
            var outlines = Outlines;
            // Uses the same id-only comparison as GetUpdateRankingEvents, so the two results never
            // share an id.
            return syncOutlines.Except(outlines, IdComparer<RankingEventOutline>.Instance).ToArray();
        }
        
        /// <summary>
        /// Only outlines not available at dateTime are scheduled, each ReadyTimeSeconds before its
        /// start; a start at 12:00:00 gives a schedule at 11:59:00.
        /// </summary>
        public static UpdateScheduleInfo CreateUpdateScheduleInfo(IEnumerable<RankingEventOutline> outlines, DateTime dateTime) =>
            new UpdateScheduleInfo(CreateUpdateSchedules(outlines.NotAvailableEvents(dateTime)).ToArray());
        
        static IEnumerable<UpdateSchedule> CreateUpdateSchedules(IEnumerable<RankingEventOutline> outlines)
        {
            foreach (var outline in outlines)
            {
                yield return new UpdateScheduleRankingEvent(outline.StartDate - TimeSpan.FromSeconds(ReadyTimeSeconds));
            }

            // Builds a new set of war events from DateTime.Now at this call, not the instance's
            // stored ones, so these start times are relative to this call.
            var warEvents = WarEventManager.GetEventSchedules();
            for (int i = 0; i < warEvents.Length; i++)
            {
                var warEvent = warEvents[i];
                yield return warEvent;
            }
        }

        public WarEvent GetOpeningWarEventOrDefault()
        {
            // Checks the war events built at construction against the current server time.
            return _warEventManager.GetOpeningWarEventOrDefault(_sync.Time.CurrentServerTime.LocalDateTime);
        }

        /// <summary>
        /// The lead time in seconds by which each event's update schedule precedes its start.
        /// </summary>
        public static int ReadyTimeSeconds { get; } = 60;

        class WarEventManager
        {
            public WarEventManager()
            {
                WarEvents = CreateWarEvents();
            }

            public WarEvent[] WarEvents { get; }

            /// <summary>
            /// The date arguments of both events are offsets from one shared now, so the two events
            /// keep fixed spacing relative to each other.
            /// </summary>
            static WarEvent[] CreateWarEvents()
            {
                var now = DateTime.Now;
                return new WarEvent[]
                       {
                           new WarEventCrystalCastleDomination(1, now + TimeSpan.FromSeconds(100), now + TimeSpan.FromSeconds(80), true, null, null, 0, null, null, 0),
                           new WarEventCrystalCastleWishSelecting(2, now + TimeSpan.FromSeconds(40), now + TimeSpan.FromSeconds(60), true, null, null, 0),
                       };
            }
            
            /// <summary>
            /// Returns the first war event in array order that reports opening at now, or null when
            /// none does.
            /// </summary>
            public WarEvent GetOpeningWarEventOrDefault(DateTime now)
            {
                foreach (var warEvent in WarEvents)
                {
                    if (warEvent.IsOpening(now)) return warEvent;
                }

                return null;
            } 
            
            public static UpdateScheduleWarEvent[] GetEventSchedules() => CreateEventSchedules(CreateWarEvents());
            
            static UpdateScheduleWarEvent[] CreateEventSchedules(IEnumerable<WarEvent> warEvents)
            {
                // One schedule per war event, fired at that event's StartDate.
                return warEvents.Select(x => new UpdateScheduleWarEvent(x.StartDate)).ToArray();
            }
        }
    }
}
