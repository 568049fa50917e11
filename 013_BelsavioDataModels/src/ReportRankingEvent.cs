/*
 * Represents a ranking-event report as a record with eleven indexed fields: the ten common Report
 * fields plus one RankingEventOutline. A static constructor registers the field table with the
 * type repository. The explicit accessor methods read and write fields by the same indexes, with a
 * separate numeric path for the int and nullable fields. Repository injection stores both
 * repositories in inherited fields and forwards each one to the outline when an outline is set.
 */
using System;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio.Inventories;
using GeneratedCommon;

namespace Belsavio.DataModels
{
    public class ReportRankingEvent : Report, IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>
    {
        /// <summary>
        /// Both pass-throughs read Outline directly, so Outline must be assigned before either is
        /// read, or a NullReferenceException follows.
        /// </summary>
        public string Description => Outline.Description;
        public string LeagueName => Outline.LeagueName;

        public override ReportType Discriminator => ReportType.RankingEvent;
        public RankingEventOutline Outline { get; set; }

        /// <summary>
        /// Used as the factory in the registration, so an empty instance can be created and then
        /// populated through Set.
        /// </summary>
        public ReportRankingEvent()
        {
        }

        /// <summary>
        /// Stores each argument as given; if outline is null, Description and LeagueName throw
        /// until an outline is set.
        /// </summary>
        public ReportRankingEvent(ReportId reportId, int userId, string title, string subTitle, string body, int? bannerId, DateTimeOffset date, bool? isRead, bool? isProtected, bool? isReplied, RankingEventOutline outline)
        {
            ReportId = reportId;
            UserId = userId;
            Title = title;
            SubTitle = subTitle;
            Body = body;
            BannerId = bannerId;
            Date = date;
            IsRead = isRead;
            IsProtected = isProtected;
            IsReplied = isReplied;
            Outline = outline;
        }

        static ReportRankingEvent()
        {
            // Field indexes here must match the switch cases below, and the true flag marks the
            // int, int? and bool? fields, which are the only ones GetNumber and SetNumber handle.
            TypeRepository.Register(typeof(ReportRankingEvent), new MergedChildTypeInfo(typeof(ReportRankingEvent), new RecordFieldInfo[]
            {
                new RecordFieldInfo(typeof(ReportId), "report_id", 0, false),
                new RecordFieldInfo(typeof(int), "user_id", 1, true),
                new RecordFieldInfo(typeof(string), "title", 2, false),
                new RecordFieldInfo(typeof(string), "sub_title", 3, false),
                new RecordFieldInfo(typeof(string), "body", 4, false),
                new RecordFieldInfo(typeof(int?), "banner_id", 5, true),
                new RecordFieldInfo(typeof(DateTimeOffset), "date", 6, false),
                new RecordFieldInfo(typeof(bool?), "is_read", 7, true),
                new RecordFieldInfo(typeof(bool?), "is_protected", 8, true),
                new RecordFieldInfo(typeof(bool?), "is_replied", 9, true),
                new RecordFieldInfo(typeof(RankingEventOutline), "outline", 10, false),
            }, 2108478689, () => new ReportRankingEvent(), 7, null));
        }

        object IRecordAccessor.Get(int index)
        {
            // Index 10 returns the outline object itself, and unknown indexes return null.
            switch (index)
            {
                case 0: return ReportId;
                case 1: return UserId;
                case 2: return Title;
                case 3: return SubTitle;
                case 4: return Body;
                case 5: return BannerId;
                case 6: return Date;
                case 7: return IsRead;
                case 8: return IsProtected;
                case 9: return IsReplied;
                case 10: return Outline;
                default: return null;
            }
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            // Non-numeric indexes, including the outline, return default(Number).
            switch (index)
            {
                case 1: return (Number)UserId;
                case 5: return (Number)BannerId;
                case 7: return (Number)IsRead;
                case 8: return (Number)IsProtected;
                case 9: return (Number)IsReplied;
                default: return default(Number);
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            // A value of the wrong type throws InvalidCastException, and indexes beyond 10 are
            // ignored.
            switch (index)
            {
                case 0: ReportId = (ReportId)value; break;
                case 1: UserId = (int)value; break;
                case 2: Title = (string)value; break;
                case 3: SubTitle = (string)value; break;
                case 4: Body = (string)value; break;
                case 5: BannerId = (int?)value; break;
                case 6: Date = (DateTimeOffset)value; break;
                case 7: IsRead = (bool?)value; break;
                case 8: IsProtected = (bool?)value; break;
                case 9: IsReplied = (bool?)value; break;
                case 10: Outline = (RankingEventOutline)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            // Accepts only the five numeric indexes and ignores the rest.
            switch (index)
            {
                case 1: UserId = (int)value; break;
                case 5: BannerId = (int?)value; break;
                case 7: IsRead = (bool?)value; break;
                case 8: IsProtected = (bool?)value; break;
                case 9: IsReplied = (bool?)value; break;
            }
        }

        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            // The outline receives the repository only if it is already set when this is called.
            _inventories = repository;
            if (Outline != null) GeneratedCommon.Dependency.DependentExtensions.SetRepository<SyncRepository>(Outline, repository);
        }

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            // Same rule as the sync overload: an outline assigned later is not wired.
            _masters = repository;
            if (Outline != null) GeneratedCommon.Dependency.DependentExtensions.SetRepository<MasterRepository>(Outline, repository);
        }
    }
}
