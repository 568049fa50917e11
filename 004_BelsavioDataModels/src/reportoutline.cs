/*
 * ReportOutline is the summary form of any report. Its Discriminator is always Outline, while the
 * int ReportType keeps the source report's real type. Report.ToOutline builds these, and
 * Report.New falls back to this class. Its static constructor registers an 11-field layout, with
 * report_type at index 10, which Get and Set follow.
 */
using GeneratedCommon.Dependency;

namespace Belsavio.DataModels
{
    using System;
    using GeneratedCommon.Reflection;

    public class ReportOutline : Report, IRecordAccessor
    {
        /// <summary>
        /// Reads the stored ReportType instead of the Discriminator. ReportType =
        /// (int)ReportType.Mail gives true, while a plain outline of a battle report gives false.
        /// </summary>
        public override bool IsMail => ((ReportType)this.ReportType).IsMail();
		public override ReportType Discriminator => Belsavio.DataModels.ReportType.Outline;
		/// <summary>
		/// Holds the source report's type as an int. It is cast to the enum without a range check,
		/// so a value outside the enum just gives IsMail false.
		/// </summary>
		public int ReportType { get; set; }

		public ReportOutline() { }

		/// <summary>
		/// Like the other subclasses, it sets the base properties itself and clones only ReportId.
		/// </summary>
		public ReportOutline(
			ReportId reportId,
			int userId,
			string title,
			string subTitle,
			string body,
			int? bannerId,
			System.DateTimeOffset date,
			bool? isRead,
			bool? isProtected,
			bool? isReplied,
			int reportType
		)
		{
			this.ReportId = reportId?.DeepClone();
			this.UserId = userId;
			this.Title = title;
			this.SubTitle = subTitle;
			this.Body = body;
			this.BannerId = bannerId;
			this.Date = date;
			this.IsRead = isRead;
			this.IsProtected = isProtected;
			this.IsReplied = isReplied;

			this.ReportType = reportType;
		}

        /// <summary>
        /// The copy goes through the main constructor, so ReportId is cloned and ReportType is
        /// copied.
        /// </summary>
        public ReportOutline(ReportOutline x) : this(x.ReportId, x.UserId, x.Title, x.SubTitle, x.Body, x.BannerId, x.Date, x.IsRead, x.IsProtected, x.IsReplied, x.ReportType) { }

		static ReportOutline()
		{
			Func<object, IRecordAccessor> accessorFactory = null;
			// The layout adds report_type at index 10 after the ten base fields, and New serves as
			// the instance factory.
			TypeRepository.Register(typeof(ReportOutline), new MergedChildTypeInfo(
				typeof(ReportOutline),
				new[]
				{
					new RecordFieldInfo(typeof(ReportId), "report_id", 0),
					new RecordFieldInfo(typeof(int), "user_id", 1),
					new RecordFieldInfo(typeof(string), "title", 2),
					new RecordFieldInfo(typeof(string), "sub_title", 3),
					new RecordFieldInfo(typeof(string), "body", 4),
					new RecordFieldInfo(typeof(int?), "banner_id", 5),
					new RecordFieldInfo(typeof(DateTimeOffset), "date", 6),
					new RecordFieldInfo(typeof(bool?), "is_read", 7),
					new RecordFieldInfo(typeof(bool?), "is_protected", 8),
					new RecordFieldInfo(typeof(bool?), "is_replied", 9),
					new RecordFieldInfo(typeof(int), "report_type", 10)
				},
				586114476,
				new Func<object>(New),
				1,
				accessorFactory));
		}

		/// <summary>
		/// Gives an empty outline for filling through Set.
		/// </summary>
		private static ReportOutline New() => new ReportOutline();

		/// <summary>
		/// Index 10 returns the boxed ReportType int, and any index past 10 gives null.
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
				case 10: return this.ReportType;
				default: return null;
			}
		}

		/// <summary>
		/// Index 10 needs a boxed int, and a null or another type throws on the cast. Unknown
		/// indices are ignored.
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
				case 5: this.BannerId = (int?)value; break;
				case 6: this.Date = (DateTimeOffset)value; break;
				case 7: this.IsRead = (bool?)value; break;
				case 8: this.IsProtected = (bool?)value; break;
				case 9: this.IsReplied = (bool?)value; break;
				case 10: this.ReportType = (int)value; break;
			}
		}
	}
}
