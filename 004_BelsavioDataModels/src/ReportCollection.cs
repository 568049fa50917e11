/*
 * Models a collection report: the common report fields plus the position, gathered resources and
 * rewards. The static constructor registers field names and indices with TypeRepository, and Get
 * and Set translate the same indices to properties. The value constructor deep-copies every
 * reference-typed input. Only the master repository is taken, and only Rewards is handed it.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using System;

namespace Belsavio.DataModels
{
    public class ReportCollection : Report, IPositionalReport, IRecordAccessor, IDependent<MasterRepository>
    {
        /// <summary>
        /// Overrides the report discriminator, so code holding a Report can recognise this one as a
        /// collection report.
        /// </summary>
        public override ReportType Discriminator { get { return ReportType.Collection; } }
        public GlobalPosition Position { get; set; }
        public ParameterIndexedValue[] Resources { get; set; }
        public RewardPlan[] Rewards { get; set; }
        static ReportCollection()
        {
            // Indices 0 to 9 are the common report fields and 10 to 12 the collection fields. They
            // must match the cases in Get and Set one for one.
            TypeRepository.Register
                ( typeof(ReportCollection)
                , new MergedChildTypeInfo
                    ( typeof(ReportCollection)
                    , new RecordFieldInfo[]{new RecordFieldInfo(typeof(ReportId), @"report_id", 0), new RecordFieldInfo(typeof(int), @"user_id", 1), new RecordFieldInfo(typeof(string), @"title", 2), new RecordFieldInfo(typeof(string), @"sub_title", 3), new RecordFieldInfo(typeof(string), @"body", 4), new RecordFieldInfo(typeof(int?), @"banner_id", 5), new RecordFieldInfo(typeof(DateTimeOffset), @"date", 6), new RecordFieldInfo(typeof(bool?), @"is_read", 7), new RecordFieldInfo(typeof(bool?), @"is_protected", 8), new RecordFieldInfo(typeof(bool?), @"is_replied", 9), new RecordFieldInfo(typeof(GlobalPosition), @"position", 10), new RecordFieldInfo(typeof(ParameterIndexedValue[]), @"resources", 11), new RecordFieldInfo(typeof(RewardPlan[]), @"rewards", 12)}
                    , -428900858
                    , New
                    , (int?)2
                    , null
                    )
                );
        }
        private static ReportCollection New() => new ReportCollection();
        /// <summary>
        /// Indices outside 0 to 12 return null.
        /// </summary>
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
        /// Wrong value types throw on the cast, and index 1 rejects null when unboxing to int.
        /// Unknown indices are ignored.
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
        public ReportCollection() : base()
        {
        }
        /// <summary>
        /// Non-null ReportId and Position are deep-cloned, while scalar and string values are
        /// stored as is.
        /// </summary>
        public ReportCollection(ReportId reportId, int userId, string title, string subTitle, string body, int? bannerId, DateTimeOffset date, bool? isRead, bool? isProtected, bool? isReplied, GlobalPosition position, System.Collections.Generic.IEnumerable<ParameterIndexedValue> resources, System.Collections.Generic.IEnumerable<RewardPlan> rewards) : base()
        {
            if (reportId != null) this.ReportId = reportId.DeepClone();
            this.UserId = userId;
            this.Title = title;
            this.SubTitle = subTitle;
            this.Body = body;
            this.BannerId = bannerId;
            this.Date = date;
            this.IsRead = isRead;
            this.IsProtected = isProtected;
            this.IsReplied = isReplied;
            if (position != null) this.Position = position.DeepClone();
            // Both arrays are rebuilt from deep-cloned elements, so the report owns them. A null
            // sequence leaves the property null, while an empty one gives an empty array.
            if (resources != null)
            {
                this.Resources = ((ParameterIndexedValue[])(System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(resources, a => a.DeepClone()))));
            }
            if (rewards != null)
            {
                this.Rewards = ((RewardPlan[])(System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(rewards, a => a.DeepClone()))));
            }
        }

        /// <summary>
        /// Reuses the value constructor, so the copy is deep and shares no arrays or nested objects
        /// with x.
        /// </summary>
        public ReportCollection(ReportCollection x) : this(x.ReportId, x.UserId, x.Title, x.SubTitle, x.Body, x.BannerId, x.Date, x.IsRead, x.IsProtected, x.IsReplied, x.Position, x.Resources, x.Rewards)
        {
        }
        /// <summary>
        /// Unlike the battle report, no sync repository is taken here, and Position and Resources
        /// are given no repository.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (Rewards != null) Rewards.SetRepository(repository);
        }
    }
}
