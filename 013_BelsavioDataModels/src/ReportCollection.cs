/*
 * Models a collection report: the common report fields from the Report base plus a map position,
 * the resources involved and the rewards. The static constructor registers thirteen fields with
 * TypeRepository, the base fields at indices 0–9 and this type's own at 10–12, and Get/Set use
 * exactly that numbering. GetNumber and SetNumber cover only the numeric and boolean fields at
 * indices 1, 5, 7, 8 and 9, so any other index yields default(Number) or is ignored. Only the
 * rewards take part in repository injection; the position and resources are not passed the
 * repository.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using System;

namespace Belsavio.DataModels
{
    public class ReportCollection : Report, IPositionalReport, IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
    {
        #region Property
        public override ReportType Discriminator => ReportType.Collection;

        public GlobalPosition Position { get; set; }
        public ParameterIndexedValue[] Resources { get; set; }
        public RewardPlan[] Rewards { get; set; }
        #endregion

        public ReportCollection()
        {
        }

        /// <summary>
        /// Fills both the inherited report fields and the three collection fields in one step, in
        /// the same order as the registered field table.
        /// </summary>
        public ReportCollection(ReportId reportId, int userId, string title, string subTitle, string body, int? bannerId, DateTimeOffset date, bool? isRead, bool? isProtected, bool? isReplied, GlobalPosition position, ParameterIndexedValue[] resources, RewardPlan[] rewards)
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
            Position = position;
            Resources = resources;
            Rewards = rewards;
        }

        static ReportCollection()
        {
            var fields = new[]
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
                new RecordFieldInfo(typeof(GlobalPosition), "position", 10, false),
                new RecordFieldInfo(typeof(ParameterIndexedValue[]), "resources", 11, false),
                new RecordFieldInfo(typeof(RewardPlan[]), "rewards", 12, false),
            };
            // Registered with a parameterless factory, so readers build an empty report and then
            // populate it index by index through Set.
            TypeRepository.Register(typeof(ReportCollection),
                new MergedChildTypeInfo(typeof(ReportCollection), fields, 47838680, () => new ReportCollection(), 2, (Func<object, IRecordAccessor>)null));
        }

        object IRecordAccessor.Get(int index)
        {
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
                case 10: return Position;
                case 11: return Resources;
                case 12: return Rewards;
                default: return null;
            }
        }

        /// <summary>
        /// Indices 0, 2–4, 6 and 10–12 hold ids, strings, a date or objects, so they fall through
        /// to default(Number).
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 1: return (Number)UserId;
                case 5: return (Number)BannerId;
                // Nullable booleans travel as Number values here, and SetNumber casts them back to
                // bool?.
                case 7: return (Number)IsRead;
                case 8: return (Number)IsProtected;
                case 9: return (Number)IsReplied;
                default: return default(Number);
            }
        }

        /// <summary>
        /// Slots 1 and 6 unbox to int and DateTimeOffset and throw on null; slots 5 and 7–9 unbox
        /// to nullable types and accept null; unknown indices are ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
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
                case 10: Position = (GlobalPosition)value; break;
                case 11: Resources = (ParameterIndexedValue[])value; break;
                case 12: Rewards = (RewardPlan[])value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 1: UserId = (int)value; break;
                case 5: BannerId = (int?)value; break;
                case 7: IsRead = (bool?)value; break;
                case 8: IsProtected = (bool?)value; break;
                case 9: IsReplied = (bool?)value; break;
            }
        }

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            // The Rewards array is passed to DependentExtensions only if it is already set; an
            // array assigned after this call is not given the repository.
            if (Rewards != null) DependentExtensions.SetRepository<RewardPlan, MasterRepository>(Rewards, repository);
        }
    }
}
