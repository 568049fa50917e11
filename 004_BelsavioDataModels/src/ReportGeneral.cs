/*
 * Models a general report. It carries the report fields inherited from Report, namely id, user,
 * title texts, body, banner, date and the read, protected and replied flags, plus an optional page
 * button. The static constructor registers eleven fields with TypeRepository in a fixed order,
 * with New as the factory, and IRecordAccessor.Get and Set use that same order, 0 to 10. The copy
 * constructor goes through the full constructor, so ReportId and PageButton are deep-cloned while
 * the other values are copied as they stand.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;
using N = System.Nullable<int>;
using N6 = System.Nullable<bool>;

namespace Belsavio.DataModels
{
    /// <summary>
    /// General report.
    /// </summary>
    public class ReportGeneral : Report, IRecordAccessor
    {
        /// <summary>
        /// Fixed at General for this subclass of Report.
        /// </summary>
        public override ReportType Discriminator
        {
            get { return ReportType.General; }
        }

        /// <summary>
        /// Inner accessors.
        /// </summary>
        static ReportGeneral()
        {
            // Field names and indexes here must stay in step with the switch cases in Get and Set.
            // For example, "banner_id" at 5 is BannerId, a nullable int, and "page_button" at 10
            // is the only field this class declares.
            TypeRepository.Register(
                typeof(ReportGeneral),
                new MergedChildTypeInfo(
                    typeof(ReportGeneral),
                    new[] {
                        new RecordFieldInfo(typeof(ReportId), "report_id", 0),
                        new RecordFieldInfo(typeof(int), "user_id", 1),
                        new RecordFieldInfo(typeof(string), "title", 2),
                        new RecordFieldInfo(typeof(string), "sub_title", 3),
                        new RecordFieldInfo(typeof(string), "body", 4),
                        new RecordFieldInfo(typeof(N), "banner_id", 5),
                        new RecordFieldInfo(typeof(DateTimeOffset), "date", 6),
                        new RecordFieldInfo(typeof(N6), "is_read", 7),
                        new RecordFieldInfo(typeof(N6), "is_protected", 8),
                        new RecordFieldInfo(typeof(N6), "is_replied", 9),
                        new RecordFieldInfo(typeof(DocumentItemPageButton), "page_button", 10)
                    },
                    -1405908431,
                    new Func<object>(New),
                    11,
                    null
                )
            );
        }

        private static ReportGeneral New()
        {
            return new ReportGeneral();
        }
        /// <summary>
        /// Returns each value boxed; an unknown index returns null.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return this.ReportId;
                case 1: return this.UserId;
                case 2: return this.Title;
                case 3: return this.SubTitle;
                case 4: return this.Body;
                case 5: return this.BannerId;
                case 6: return this.Date;
                case 7: return this.IsRead;
                case 8: return this.IsProtected;
                case 9: return this.IsReplied;
                case 10: return this.PageButton;
                default: return null;
            }
        }
        /// <summary>
        /// A null for UserId at 1 or Date at 6 throws on unboxing, while the nullable fields at 5
        /// and 7 to 9 accept null. Indexes outside 0 to 10 are ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: this.ReportId = (ReportId)value; break;
                case 1: this.UserId = (int)value; break;
                case 2: this.Title = (string)value; break;
                case 3: this.SubTitle = (string)value; break;
                case 4: this.Body = (string)value; break;
                case 5: this.BannerId = (N)value; break;
                case 6: this.Date = (DateTimeOffset)value; break;
                case 7: this.IsRead = (N6)value; break;
                case 8: this.IsProtected = (N6)value; break;
                case 9: this.IsReplied = (N6)value; break;
                case 10: this.PageButton = (DocumentItemPageButton)value; break;
            }
        }

        /// <summary>
        /// Optional property for button on page.
        /// </summary>
        public DocumentItemPageButton PageButton { get; set; }

        public ReportGeneral()
        {
        }

        /// <summary>
        /// ReportId and PageButton are deep-cloned, and only when they are non-null; the strings
        /// and the value fields are assigned directly.
        /// </summary>
        public ReportGeneral(ReportId reportId, int userId, string title, string subTitle, string body, N bannerId, DateTimeOffset date, N6 isRead, N6 isProtected, N6 isReplied, DocumentItemPageButton pageButton)
        {
            if (reportId != null) this.ReportId = reportId.DeepClone();
            UserId = userId;
            Title = title;
            SubTitle = subTitle;
            Body = body;
            BannerId = bannerId;
            Date = date;
            IsRead = isRead;
            IsProtected = isProtected;
            IsReplied = isReplied;
            if (pageButton != null) this.PageButton = pageButton.DeepClone();
        }

        /// <summary>
        /// Reads every property of x, so passing null throws NullReferenceException.
        /// </summary>
        public ReportGeneral(ReportGeneral x) : this(x.ReportId, x.UserId, x.Title, x.SubTitle, x.Body, x.BannerId, x.Date, x.IsRead, x.IsProtected, x.IsReplied, x.PageButton)
        {
        }
    }
}
