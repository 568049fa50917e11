/*
 * ReportInvitationMail is the invitation-mail report and adds a sender UserOutline, an
 * AllianceOutline and a language code to the shared report fields. It registers a 13-field child
 * layout in which 0 to 9 repeat the base and 10 to 12 are its own. Get and Set follow those same
 * indices. Injected repositories are stored and also passed down to the nested outlines. The
 * language code resolves to a LanguageMaster through the master repository.
 */
using GeneratedCommon.Dependency;

namespace Belsavio.DataModels
{
    using System;
    using GeneratedCommon;
    using GeneratedCommon.Reflection;

    public class ReportInvitationMail : Report, IReportMail, IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>
    {
		/// <summary>
		/// Returns the same object as UserOutline, not a copy.
		/// </summary>
		public UserOutline SendUserOutline => this.UserOutline;
		/// <summary>
		/// Always null, so IReportMail callers must not assume a recipient array.
		/// </summary>
		public UserOutline[] ReceiveUserOutlines => null;
		/// <summary>
		/// Because of this value, IsMail is true through ReportType.IsMail.
		/// </summary>
		public override ReportType Discriminator => ReportType.InvitationMail;
		public UserOutline           UserOutline     { get; set; }
		public AllianceOutline AllianceOutline { get; set; }

		public string LanguageCode { get; set; }

		public ReportInvitationMail() { }

		/// <summary>
		/// Sets the base properties directly instead of chaining to the base constructor. It clones
		/// ReportId and both outlines so the new report shares none of them.
		/// </summary>
		public ReportInvitationMail(
			ReportId reportId,
			int userId,
			string title,
			string subTitle,
			string body,
			int? bannerId,
			DateTimeOffset date,
			bool? isRead,
			bool? isProtected,
			bool? isReplied,
			UserOutline userOutline,
			AllianceOutline allianceOutline,
			string languageCode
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

			this.UserOutline          = userOutline?.DeepClone();
			this.AllianceOutline = allianceOutline?.DeepClone();
			this.LanguageCode = languageCode;
		}

		/// <summary>
		/// Goes through the main constructor, so the copy gets its own id and outlines.
		/// </summary>
		public ReportInvitationMail(ReportInvitationMail x) : this(x.ReportId, x.UserId, x.Title, x.SubTitle, x.Body, x.BannerId, x.Date, x.IsRead, x.IsProtected, x.IsReplied, x.UserOutline, x.AllianceOutline, x.LanguageCode) { }

		static ReportInvitationMail()
		{
			Func<object, IRecordAccessor> accessorFactory = null;
			// Indices 10 to 12 extend the base layout and must stay in step with Get and Set. New
			// is passed as the factory used to make empty instances.
			TypeRepository.Register(typeof(ReportInvitationMail), new MergedChildTypeInfo(
				typeof(ReportInvitationMail),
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
					new RecordFieldInfo(typeof(UserOutline), "user_outline", 10),
					new RecordFieldInfo(typeof(AllianceOutline), "alliance_outline", 11),
					new RecordFieldInfo(typeof(string), "language_code", 12)
				},
				-1090495113,
				new Func<object>(New),
				8,
				accessorFactory));
		}

		/// <summary>
		/// Gives an empty instance that is then filled through Set.
		/// </summary>
		private static ReportInvitationMail New() => new ReportInvitationMail();

		/// <summary>
		/// Index 10 and up returns the invitation-specific fields, and anything past 12 gives null.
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
				case 10: return this.UserOutline;
				case 11: return this.AllianceOutline;
				case 12: return this.LanguageCode;
				default: return null;
			}
		}

		/// <summary>
		/// Unlike the constructor, stored outlines are not cloned here, and unknown indices are
		/// ignored.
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
				case 10: this.UserOutline = (UserOutline)value; break;
				case 11: this.AllianceOutline = (AllianceOutline)value; break;
				case 12: this.LanguageCode = (string)value; break;
			}
		}

		/// <summary>
		/// Outlines are forwarded only when they are non-null at this moment. An outline assigned
		/// after this call does not get the repository.
		/// </summary>
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			if (this.UserOutline != null) GeneratedCommon.Dependency.DependentExtensions.SetRepository(this.UserOutline, repository);
			if (this.AllianceOutline != null) GeneratedCommon.Dependency.DependentExtensions.SetRepository(this.AllianceOutline, repository);
		}

		/// <summary>
		/// Throws NullReferenceException if the master repository has not been set.
		/// </summary>
		public LanguageMaster LanguageMaster => _masters.GetLanguage(LanguageCode);

		/// <summary>
		/// Only UserOutline gets the sync repository, and AllianceOutline is left as it was.
		/// </summary>
		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			_inventories = repository;
			if (this.UserOutline != null) GeneratedCommon.Dependency.DependentExtensions.SetRepository(this.UserOutline, repository);
		}
    }
}
