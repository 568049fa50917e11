/*
 * Models a report that adds a dark crystal quantity, a UserOutline and a ValiantOutline to the
 * report fields inherited from Report. The static constructor registers thirteen fields in order,
 * with New as the factory. Get and Set follow those indexes: 0 to 9 for the shared report fields
 * and 10 to 12 for the ones declared here. Both SetRepository methods store the repository in the
 * inherited field and pass it on to the two outlines.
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
    /// Value armor sealed report.
    /// </summary>
    public class ReportOpponentValiantSealed : Report, IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>
    {
        /// <summary>
        /// Fixed at OpponentValiantSealed for this subclass of Report.
        /// </summary>
        public override ReportType Discriminator
        {
            get { return ReportType.OpponentValiantSealed; }
        }

        /// <summary>
        /// Inner accessors.
        /// </summary>
        static ReportOpponentValiantSealed()
        {
            // Indexes 0 to 9 list the same report fields, in the same order, as ReportGeneral.
            // This type adds dark_crystal_quantity, user_outline and valiant_outline at 10 to 12.
            TypeRepository.Register(
                typeof(ReportOpponentValiantSealed),
                new MergedChildTypeInfo(
                    typeof(ReportOpponentValiantSealed),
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
                        new RecordFieldInfo(typeof(int), "dark_crystal_quantity", 10),
                        new RecordFieldInfo(typeof(UserOutline), "user_outline", 11),
                        new RecordFieldInfo(typeof(ValiantOutline), "valiant_outline", 12)
                    },
                    471220136,
                    new Func<object>(New),
                    9,
                    null
                )
            );
        }

        private static ReportOpponentValiantSealed New()
        {
            return new ReportOpponentValiantSealed();
        }
        /// <summary>
        /// Returns boxed values in registration order; an unknown index returns null.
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
                case 10: return this.DarkCrystalQuantity;
                case 11: return this.UserOutline;
                case 12: return this.ValiantOutline;
                default: return null;
            }
        }
        /// <summary>
        /// A null for UserId at 1, Date at 6 or DarkCrystalQuantity at 10 throws on unboxing, while
        /// the nullable banner and flag fields accept null. Indexes outside 0 to 12 are ignored.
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
                case 10: this.DarkCrystalQuantity = (int)value; break;
                case 11: this.UserOutline = (UserOutline)value; break;
                case 12: this.ValiantOutline = (ValiantOutline)value; break;
            }
        }

        /// <summary>
        /// Dark crystals quantity.
        /// </summary>
        public int DarkCrystalQuantity { get; set; }
        public UserOutline UserOutline { get; set; }
        /// <summary>
        /// Internal, unlike the other properties here, so code outside this assembly reaches it
        /// only by index 12 through IRecordAccessor.
        /// </summary>
        internal ValiantOutline ValiantOutline { get; set; }

        public ReportOpponentValiantSealed()
        {
        }

        /// <summary>
        /// ReportId, UserOutline and ValiantOutline are deep-cloned when non-null; everything else,
        /// including DarkCrystalQuantity, is assigned directly.
        /// </summary>
        public ReportOpponentValiantSealed(ReportId reportId, int userId, string title, string subTitle, string body, N bannerId, DateTimeOffset date, N6 isRead, N6 isProtected, N6 isReplied, int darkCrystalQuantity, UserOutline userOutline, ValiantOutline valiantOutline)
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
            DarkCrystalQuantity = darkCrystalQuantity;
            if (userOutline != null) this.UserOutline = userOutline.DeepClone();
            if (valiantOutline != null) this.ValiantOutline = valiantOutline.DeepClone();
        }

        /// <summary>
        /// Chains to the full constructor, so the copy holds its own clones of the three nested
        /// objects; passing null for x throws NullReferenceException.
        /// </summary>
        public ReportOpponentValiantSealed(ReportOpponentValiantSealed x) : this(x.ReportId, x.UserId, x.Title, x.SubTitle, x.Body, x.BannerId, x.Date, x.IsRead, x.IsProtected, x.IsReplied, x.DarkCrystalQuantity, x.UserOutline, x.ValiantOutline)
        {
        }

        /// <summary>
        /// Sets _masters, which is declared on Report, then passes the repository to each outline
        /// that is not null; ReportId receives none.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (this.UserOutline != null) this.UserOutline.SetRepository(repository);
            if (this.ValiantOutline != null) this.ValiantOutline.SetRepository(repository);
        }
        /// <summary>
        /// Same steps for the sync repository, which is stored in _inventories.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            if (this.UserOutline != null) this.UserOutline.SetRepository(repository);
            if (this.ValiantOutline != null) this.ValiantOutline.SetRepository(repository);
        }
    }
}
