/*
 * Describes one ranking event's schedule, milestone points, record and progress, and answers
 * time-based questions against the server clock. Times come from the SyncRepository injected
 * through SetRepository, so RemainderStartTime, RemainderTime, EventStatus and everything built on
 * them need that call first. The progress value, milestone index and record type delegate to
 * Record, which must be non-null. Index-based access and the static registration expose the same
 * fourteen fields in the same order.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    /// <summary> ランキングイベントの情報。 </summary>
    public class RankingEventOutline : IExpiration, global::GeneratedCommon.Reflection.IRecordAccessor, global::WelneLio.Inventories.IIdentifiable, global::GeneratedCommon.IDependent<MasterRepository>, global::GeneratedCommon.IDependent<SyncRepository>
    {
        /// <summary>
        /// Cache for ProgressValue: it is filled on first read and never cleared, so later changes
        /// to Record or RequiredPoints are not reflected.
        /// </summary>
        private float? _progressValue;

        protected MasterRepository _masters;

        protected SyncRepository _inventories;

        /// <summary> ID </summary>
        public int Id { get; set; }

        /// <summary> スロットID </summary>
        public int SlotId { get; set; }

        /// <summary> イベントID </summary>
        public int EventId { get; set; }

        /// <summary> 種別 </summary>
        public EventCategory Category { get; set; }

        /// <summary> （フレーム、UI表示などの）画像ID。 </summary>
        public int ImageId { get; set; }

        /// <summary> イベント名 </summary>
        public string Name { get; set; }

        public string LeagueName { get; set; }

        /// <summary> 説明 </summary>
        public string Description { get; set; }

        /// <summary> 開始日 </summary>
        public DateTimeOffset StartDate { get; set; }

        /// <summary> 終了日 </summary>
        public DateTimeOffset EndDate { get; set; }

        /// <summary> ランキング記録タイプ </summary>
        public RankingEventRankRecord Record { get; set; }

        /// <summary> 自身の順位 </summary>
        public int? MyRank { get; set; }

        /// <summary> マイルストーン獲得ポイント。順番是非依存。 </summary>
        public long[] RequiredPoints { get; set; }

        /// <summary> 進行状況 </summary>
        public RankingEventProgress Progress { get; set; }

        public RankingEventOutline()
        {
        }

        public RankingEventOutline(int id, int slotId, int eventId, EventCategory category, int imageId, string name, string leagueName, string description, DateTimeOffset startDate, DateTimeOffset endDate, RankingEventRankRecord record, int? myRank, IEnumerable<long> requiredPoints, RankingEventProgress progress)
        {
            Id = id;
            SlotId = slotId;
            EventId = eventId;
            Category = category;
            ImageId = imageId;
            Name = name;
            LeagueName = leagueName;
            Description = description;
            StartDate = startDate;
            EndDate = endDate;
            // Record and Progress are deep-cloned and RequiredPoints is copied into a new array,
            // so the outline owns its own copies. Other values are assigned as given.
            if (record != null) Record = ClonerExtensions.DeepClone(record);
            MyRank = myRank;
            if (requiredPoints != null) RequiredPoints = requiredPoints.ToArray();
            if (progress != null) Progress = ClonerExtensions.DeepClone(progress);
        }

        /// <summary>
        /// Passes every property to the main constructor, giving a deep copy.
        /// </summary>
        public RankingEventOutline(RankingEventOutline x)
            : this(x.Id, x.SlotId, x.EventId, x.Category, x.ImageId, x.Name, x.LeagueName, x.Description, x.StartDate, x.EndDate, x.Record, x.MyRank, x.RequiredPoints, x.Progress)
        {
        }

        static RankingEventOutline()
        {
            var fields = new[]
            {
                new RecordFieldInfo(typeof(int), "id", 0),
                new RecordFieldInfo(typeof(int), "slot_id", 1),
                new RecordFieldInfo(typeof(int), "event_id", 2),
                new RecordFieldInfo(typeof(EventCategory), "category", 3),
                new RecordFieldInfo(typeof(int), "image_id", 4),
                new RecordFieldInfo(typeof(string), "name", 5),
                new RecordFieldInfo(typeof(string), "league_name", 6),
                new RecordFieldInfo(typeof(string), "description", 7),
                new RecordFieldInfo(typeof(DateTimeOffset), "start_date", 8),
                new RecordFieldInfo(typeof(DateTimeOffset), "end_date", 9),
                new RecordFieldInfo(typeof(RankingEventRankRecord), "record", 10),
                new RecordFieldInfo(typeof(int?), "my_rank", 11),
                new RecordFieldInfo(typeof(long[]), "required_points", 12),
                new RecordFieldInfo(typeof(RankingEventProgress), "progress", 13),
            };
            // Indices 0 to 13 must stay in step with the Get and Set switches.
            TypeRepository.Register(typeof(RankingEventOutline), new ComplexTypeInfo(typeof(RankingEventOutline), fields, -1137997826, New, null));
        }

        private static RankingEventOutline New()
        {
            return new RankingEventOutline();
        }

        object global::GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Id;
                case 1: return SlotId;
                case 2: return EventId;
                case 3: return Category;
                case 4: return ImageId;
                case 5: return Name;
                case 6: return LeagueName;
                case 7: return Description;
                case 8: return StartDate;
                case 9: return EndDate;
                case 10: return Record;
                case 11: return MyRank;
                case 12: return RequiredPoints;
                case 13: return Progress;
                // Unknown indices read as null, and Set ignores them.
                default: return null;
            }
        }

        void global::GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Id = (int)value; break;
                case 1: SlotId = (int)value; break;
                case 2: EventId = (int)value; break;
                case 3: Category = (EventCategory)value; break;
                case 4: ImageId = (int)value; break;
                case 5: Name = (string)value; break;
                case 6: LeagueName = (string)value; break;
                case 7: Description = (string)value; break;
                case 8: StartDate = (DateTimeOffset)value; break;
                case 9: EndDate = (DateTimeOffset)value; break;
                case 10: Record = (RankingEventRankRecord)value; break;
                case 11: MyRank = (int?)value; break;
                case 12: RequiredPoints = (long[])value; break;
                case 13: Progress = (RankingEventProgress)value; break;
            }
        }

        Identity global::WelneLio.Inventories.IIdentifiable.Id
        {
            get { return (Identity)Id; }
        }

        void global::GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            // Only Progress is passed the master repository from here.
            if (Progress != null) DependentExtensions.SetRepository<MasterRepository>(Progress, repository);
        }

        void global::GeneratedCommon.IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            // Stored for Time; nothing is passed on to child objects.
            _inventories = repository;
        }

        /// <summary> 同期情報 </summary>
        private SyncTime Time { get { return _inventories.Time; } }

        /// <summary> 有効開始まで何秒足りないか </summary>
        public TimeSpan RemainderStartTime { get { return StartDate - Time.CurrentServerTime; } }

        /// <summary> 終了まで何秒足りないか </summary>
        public TimeSpan RemainderTime { get { return EndDate - Time.CurrentServerTime; } }

        /// <summary>
        /// Before the start, this is the time left until StartDate. For Open and any other status
        /// it is the time left until EndDate, which goes negative once the event has closed.
        /// </summary>
        public TimeSpan GetRemainderTime(EventStatus status)
        {
            switch (status)
            {
                case EventStatus.Preinitiation: return RemainderStartTime;
                case EventStatus.Open: return RemainderTime;
                default: return RemainderTime;
            }
        }

        public TimeSpan GetAvailableRemainderTime()
        {
            // Uses the status computed from the current server time, so the span points to
            // whichever boundary matters right now. After the end, the span is negative.
            return GetRemainderTime(EventStatus);
        }

        public IEnumerable<float> RequiredProgressValue
        {
            get
            {
                // A null or empty milestone list produces no values.
                if (RequiredPoints == null || !RequiredPoints.Any())
                    return Enumerable.Empty<float>();
                var max = RequiredPoints.Length;
                // Gives evenly spaced fractions that depend only on the milestone count: four
                // milestones yield 0.25, 0.5, 0.75 and 1.0, whatever their point values. ToArray
                // fixes the sequence so it is not recomputed on each enumeration.
                return Enumerable.Range(0, max).Select(i => (float)(i + 1) / max).ToArray();
            }
        }

        /// <summary> 順位決定条件の基準値に対するユーザー数値実績値 </summary>
        public float ProgressValue
        {
            // The assignment inside the parentheses stores the computed value and .Value unwraps
            // it. After that, the cached value is returned directly.
            get { return _progressValue ?? (_progressValue = GetProgressValue()).Value; }
        }

        private float GetProgressValue()
        {
            // Delegates to the record, passing the milestone points; Record must be non-null.
            return Record.GetProgressValue(RequiredPoints);
        }

        /// <summary> 特定のユーザーにとってのイベント状態 </summary>
        public EventStatus EventStatus
        {
            get
            {
                // Reads the server time once, so both comparisons use the same instant.
                var t = Time.CurrentServerTime;
                // Start is inclusive and end is exclusive: at exactly StartDate the event is Open,
                // and at exactly EndDate it is Closed.
                if (t < StartDate) return EventStatus.Preinitiation;
                if (t >= EndDate) return EventStatus.Closed;
                return EventStatus.Open;
            }
        }

        DateTimeOffset IExpiration.ExpiredDate
        {
            // Reports expiry one second past EndDate, which is later than the moment EventStatus
            // turns Closed.
            get { return EndDate + TimeSpan.FromSeconds(1); }
        }

        /// <summary> 現在の順位は何番目のマイルストーンに引っかかるか。0番時は-1。 </summary>
        public int? CompletedMilestoneIndex
        {
            // Delegates the milestone lookup to Record with the milestone points; Record must be
            // non-null.
            get { return Record.GetCompletedMilestoneIndex(RequiredPoints); }
        }

        /// <summary> ランキングレコードのタイプを返します。 </summary>
        public RankingEventRankRecordType RecordType
        {
            // The record's discriminator identifies its concrete record type.
            get { return Record.Discriminator; }
        }
    }
}
