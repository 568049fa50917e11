/*
 * Holds the schedule, rank record and point milestones of one ranking event, and derives
 * time-based state from the server clock. Status and the remaining times all read the clock
 * through the injected SyncRepository, so that repository must be set before any of them is used.
 * Milestone progress is worked out by Record from RequiredPoints, and the progress value is cached
 * after its first read. Sixteen fields are registered with TypeRepository, and the integer and
 * enum fields are also reachable through the Number accessors. For IExpiration, the outline
 * expires one second after EndDate.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using WelneLio;
using WelneLio.Inventories;

using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Serialization;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    /// <summary>
    /// ランキングイベント概要
    /// </summary>
    public class RankingEventOutline: IExpiration, IRecordAccessor, IRecordNumberAccessor, IIdentifiable, IDependent<SyncRepository>, IDependent<MasterRepository>
    {
        #region 時間関係
        /// <summary>
        /// _inventories is dereferenced directly, so reading this before the SyncRepository is
        /// injected throws a NullReferenceException.
        /// </summary>
        private SyncTime Time => _inventories.Time;
        /// <summary>
        /// 開始までの残り時間
        /// </summary>
        public TimeSpan RemainderStartTime => StartDate - Time.CurrentServerTime;
        /// <summary>
        /// 期限までの時間
        /// </summary>
        public TimeSpan RemainderTime => EndDate - Time.CurrentServerTime;
        /// <summary>
        /// 指定ステータスの残り時間を取得します。
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        public TimeSpan GetRemainderTime(EventStatus status)
        {
            // Preinitiation returns the time left until the start. Open, Closed and any other
            // status return the time until the end, which goes negative after the event ends.
            // Example: with an end of 12:00 and a current time of 13:00, a Closed event gives
            // minus one hour.
            switch (status)
            {
                case EventStatus.Preinitiation: // 開始前である我
                    return RemainderStartTime;
                case EventStatus.Open: // 開催中。
                default:
                    return RemainderTime;
            }
        }
        /// <summary>
        /// 適応した項目を取得します。
        /// </summary>
        /// <returns></returns>
        public TimeSpan GetAvailableRemainderTime() => GetRemainderTime(EventStatus);
        #endregion
        #region 進捗値関係

        /// <summary>
        /// 目標値(積み重ね割合)を取得します。
        /// </summary>
        public IEnumerable<float> RequiredProgressValue
        {
            get
            {
                if (RequiredPoints == null || !RequiredPoints.Any()) return Enumerable.Empty<float>();
                // Builds evenly spaced cumulative fractions, one per milestone, regardless of the
                // point values themselves. For example, four milestones give 0.25, 0.5, 0.75 and
                // 1.0.
                var max = RequiredPoints.Length;
                // ToArray makes the sequence concrete, so each read of the property builds a new
                // array.
                return Enumerable.Range(0, max).Select(i => (float)(i + 1) / max).ToArray();
            }
        }
        /// <summary>
        /// Filled on the first read of ProgressValue and never cleared in this class. Later changes
        /// to Record or RequiredPoints are therefore not reflected in the cached value.
        /// </summary>
        private float? _progressValue;
        /// <summary>
        /// 進捗値を取得します。
        /// </summary>
        public float ProgressValue => _progressValue ?? (_progressValue = GetProgressValue()).Value;
        /// <summary>
        /// Record is dereferenced directly, so a null Record throws on the first read of
        /// ProgressValue.
        /// </summary>
        private float GetProgressValue() => Record.GetProgressValue(RequiredPoints);
        #endregion

        /// <summary>
        /// イベント開催の状態を取得します。
        /// </summary>
        public EventStatus EventStatus
        {
            get
            {
                // StartDate is inclusive and EndDate is exclusive. At exactly StartDate the status
                // is Open, and at exactly EndDate it is Closed.
                var now = Time.CurrentServerTime;
                if (now < StartDate) return EventStatus.Preinitiation;
                else if (now >= EndDate) return EventStatus.Closed;
                else return EventStatus.Open;
            }
        }
        /// <summary>
        /// インベントリから削除するタイミングを取得する。
        /// </summary>
        DateTimeOffset IExpiration.ExpiredDate => EndDate + TimeSpan.FromSeconds(1);

        /// <summary>
        /// 最後に完了したマイルストーン番号を取得します。
        /// </summary>
        public int? CompletedMilestoneIndex => Record.GetCompletedMilestoneIndex(RequiredPoints);

        /// <summary>
        /// スコア記録のレコードの種類(DBで使用するフィールド)についての情報を取得する。
        /// </summary>
        public RankingEventRankRecordType RecordType => Record.Discriminator;

        /// <summary>
        /// Also serves, through ToIdentity, as the IIdentifiable identity.
        /// </summary>
        public int Id { get; set; }

        public int SlotId { get; set; }

        public int EventId { get; set; }

        public EventCategory Category { get; set; }

        public RankingEventType? EventType { get; set; }

        public RankingEventStartType StartType { get; set; }

        public int ImageId { get; set; }

        public string Name { get; set; }

        public string LeagueName { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// Compared with the server time by EventStatus and by the remainder properties.
        /// </summary>
        public DateTimeOffset StartDate { get; set; }

        public DateTimeOffset EndDate { get; set; }

        public RankingEventRankRecord Record { get; set; }

        public int? MyRank { get; set; }

        /// <summary>
        /// The milestone thresholds. Their count drives RequiredProgressValue, and the thresholds
        /// go to Record for the progress value and the completed-milestone index.
        /// </summary>
        public long[] RequiredPoints { get; set; }

        public RankingEventProgress Progress { get; set; }

        public RankingEventOutline()
        {
        }

        public RankingEventOutline(int id, int slotId, int eventId, EventCategory category, RankingEventType? eventType, RankingEventStartType startType, int imageId, string name, string leagueName, string description, DateTimeOffset startDate, DateTimeOffset endDate, RankingEventRankRecord record, int? myRank, long[] requiredPoints, RankingEventProgress progress)
        {
            Id = id;
            SlotId = slotId;
            EventId = eventId;
            Category = category;
            EventType = eventType;
            StartType = startType;
            ImageId = imageId;
            Name = name;
            LeagueName = leagueName;
            Description = description;
            StartDate = startDate;
            EndDate = endDate;
            Record = record;
            MyRank = myRank;
            RequiredPoints = requiredPoints;
            Progress = progress;
        }

        static RankingEventOutline()
        {
            // The fields whose last flag is true (0 to 6, and 13) are exactly the ones GetNumber
            // and SetNumber handle. The index order must stay in step with every accessor switch.
            TypeRepository.Register(typeof(RankingEventOutline), new ComplexTypeInfo(typeof(RankingEventOutline), new[]
            {
                new RecordFieldInfo(typeof(int), "id", 0, true),
                new RecordFieldInfo(typeof(int), "slot_id", 1, true),
                new RecordFieldInfo(typeof(int), "event_id", 2, true),
                new RecordFieldInfo(typeof(EventCategory), "category", 3, true),
                new RecordFieldInfo(typeof(RankingEventType?), "event_type", 4, true),
                new RecordFieldInfo(typeof(RankingEventStartType), "start_type", 5, true),
                new RecordFieldInfo(typeof(int), "image_id", 6, true),
                new RecordFieldInfo(typeof(string), "name", 7, false),
                new RecordFieldInfo(typeof(string), "league_name", 8, false),
                new RecordFieldInfo(typeof(string), "description", 9, false),
                new RecordFieldInfo(typeof(DateTimeOffset), "start_date", 10, false),
                new RecordFieldInfo(typeof(DateTimeOffset), "end_date", 11, false),
                new RecordFieldInfo(typeof(RankingEventRankRecord), "record", 12, false),
                new RecordFieldInfo(typeof(int?), "my_rank", 13, true),
                new RecordFieldInfo(typeof(long[]), "required_points", 14, false),
                new RecordFieldInfo(typeof(RankingEventProgress), "progress", 15, false),
            }, 1122600645, () => new RankingEventOutline(), null));
        }

        #region IRecordAccessor

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Id;
                case 1: return SlotId;
                case 2: return EventId;
                case 3: return Category;
                case 4: return EventType;
                case 5: return StartType;
                case 6: return ImageId;
                case 7: return Name;
                case 8: return LeagueName;
                case 9: return Description;
                case 10: return StartDate;
                case 11: return EndDate;
                case 12: return Record;
                case 13: return MyRank;
                case 14: return RequiredPoints;
                case 15: return Progress;
                // An unknown index returns null.
                default: return null;
            }
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0: return (Number)Id;
                case 1: return (Number)SlotId;
                case 2: return (Number)EventId;
                // Enums are converted through int to fit into Number.
                case 3: return (Number)(int)Category;
                // The nullable enum goes through int?, so Number's nullable conversion is the one
                // used.
                case 4: return (Number)(int?)EventType;
                case 5: return (Number)(int)StartType;
                case 6: return (Number)ImageId;
                case 13: return (Number)MyRank;
                // Text, dates, arrays and objects are not numeric and yield the default Number.
                default: return default(Number);
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Id = (int)value; break;
                case 1: SlotId = (int)value; break;
                case 2: EventId = (int)value; break;
                case 3: Category = (EventCategory)value; break;
                case 4: EventType = (RankingEventType?)value; break;
                case 5: StartType = (RankingEventStartType)value; break;
                case 6: ImageId = (int)value; break;
                case 7: Name = (string)value; break;
                case 8: LeagueName = (string)value; break;
                case 9: Description = (string)value; break;
                case 10: StartDate = (DateTimeOffset)value; break;
                case 11: EndDate = (DateTimeOffset)value; break;
                case 12: Record = (RankingEventRankRecord)value; break;
                case 13: MyRank = (int?)value; break;
                case 14: RequiredPoints = (long[])value; break;
                case 15: Progress = (RankingEventProgress)value; break;
            }
        }

        /// <summary>
        /// The inverse of GetNumber, covering the same indexes. Any other index is ignored.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0: Id = (int)value; break;
                case 1: SlotId = (int)value; break;
                case 2: EventId = (int)value; break;
                // The enum is cast back from int with no check that the value is a defined member.
                case 3: Category = (EventCategory)(int)value; break;
                case 4: EventType = (RankingEventType?)(int?)value; break;
                case 5: StartType = (RankingEventStartType)(int)value; break;
                case 6: ImageId = (int)value; break;
                case 13: MyRank = (int?)value; break;
            }
        }

        #endregion

        #region IDependent

        protected SyncRepository _inventories;
        private SyncRepository SyncRepository => _inventories;

        protected MasterRepository _masters;
        private MasterRepository MasterRepository => _masters;

        /// <summary>
        /// Only stored here. Time reads this field, so the call must come before any time-based
        /// member is used.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
        }

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            // Progress receives the master data only if it is already assigned; the SyncRepository
            // above is not forwarded to any child.
            if (Progress != null ) Progress.SetRepository(repository);
        }

        #endregion

        #region IIdentifiable
        // RankingEventOutline 単独で取得することはないと思われるため、RankingEventId
        Identity IIdentifiable.Id => Id.ToIdentity();
        #endregion

        /// <summary>
        /// The player's point in this event, as the record's milestones count it.
        /// </summary>
        public int Point => (int)Record.MilestonePoint;
    }
}
