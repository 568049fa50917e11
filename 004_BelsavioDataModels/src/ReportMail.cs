/*
 * A mail report: on top of the Report base data (id, owner, title, body, date and read, protected
 * and replied flags) it carries a sender outline, receiver outlines and a language code. The
 * static constructor registers thirteen fields as a merged child type, and Get/Set use the same
 * indices 0–12, including the base-class members. Both SetRepository methods store the repository
 * in the inherited field and pass it on to the sender and receiver outlines. LanguageMaster reads
 * through _masters, so the master repository must be set first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
	public class ReportMail : Report, IReportMail, IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>
	{
		public UserOutline SendUserOutline { get; set; }
		public UserOutline[] ReceiveUserOutlines { get; set; }

		/// <summary>
		/// Mail reports carry no alliance; this is always null.
		/// </summary>
		public AllianceOutline AllianceOutline => null;
		public string LanguageCode { get; set; }

		/// <summary>
		/// Marks this Report subclass as a mail report.
		/// </summary>
		public override ReportType Discriminator => ReportType.Mail;

		public ReportMail()
		{
		}

		public ReportMail(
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
			UserOutline sendUserOutline,
			IEnumerable<UserOutline> receiveUserOutlines,
			string languageCode)
		{
			// Reference members are deep-cloned only when non-null; strings, flags and the date
			// are copied as they are.
			if (reportId != null)
				ReportId = reportId.DeepClone();
			UserId = userId;
			Title = title;
			SubTitle = subTitle;
			Body = body;
			BannerId = bannerId;
			Date = date;
			IsRead = isRead;
			IsProtected = isProtected;
			IsReplied = isReplied;
			if (sendUserOutline != null)
				SendUserOutline = sendUserOutline.DeepClone();
			if (receiveUserOutlines != null)
				ReceiveUserOutlines = receiveUserOutlines.Select(a => a.DeepClone()).ToArray();
			LanguageCode = languageCode;
		}

		/// <summary>
		/// The main constructor does the cloning of the source's id and outlines.
		/// </summary>
		public ReportMail(ReportMail x) : this(
			x.ReportId,
			x.UserId,
			x.Title,
			x.SubTitle,
			x.Body,
			x.BannerId,
			x.Date,
			x.IsRead,
			x.IsProtected,
			x.IsReplied,
			x.SendUserOutline,
			x.ReceiveUserOutlines,
			x.LanguageCode)
		{
		}

		static ReportMail()
		{
			TypeRepository.Register(typeof(ReportMail), new MergedChildTypeInfo(typeof(ReportMail), new[]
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
				new RecordFieldInfo(typeof(UserOutline), "send_user_outline", 10),
				new RecordFieldInfo(typeof(UserOutline[]), "receive_user_outlines", 11),
				new RecordFieldInfo(typeof(string), "language_code", 12),
			}, 1359737976, New, (int?)6, (Func<object, IRecordAccessor>)null));
		}

		private static ReportMail New() => new ReportMail();

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				// Indices 0–9 read members inherited from Report; 10–12 are this class's own.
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
				case 10: return SendUserOutline;
				case 11: return ReceiveUserOutlines;
				case 12: return LanguageCode;
				default: return null;
			}
		}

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
				// The date is not nullable, so a null value here throws.
				case 6: Date = (DateTimeOffset)value; break;
				case 7: IsRead = (bool?)value; break;
				case 8: IsProtected = (bool?)value; break;
				case 9: IsReplied = (bool?)value; break;
				case 10: SendUserOutline = (UserOutline)value; break;
				case 11: ReceiveUserOutlines = (UserOutline[])value; break;
				case 12: LanguageCode = (string)value; break;
			}
		}

		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			// Outlines assigned after this call do not receive the repository.
			if (SendUserOutline != null)
				SendUserOutline.SetRepository(repository);
			if (ReceiveUserOutlines != null)
				ReceiveUserOutlines.SetRepository(repository);
		}

		/// <summary>
		/// Throws if the master repository has not been set yet.
		/// </summary>
		public LanguageMaster LanguageMaster => _masters.GetLanguage(LanguageCode);

		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			// The sync repository goes to the same outlines as the master one, under the same null
			// checks.
			_inventories = repository;
			if (SendUserOutline != null)
				SendUserOutline.SetRepository(repository);
			if (ReceiveUserOutlines != null)
				ReceiveUserOutlines.SetRepository(repository);
		}
	}
}
