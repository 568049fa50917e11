/*
 * Report is the abstract base for report list items and holds the ten fields every report shares.
 * New(ReportType) turns a discriminator into an empty concrete subclass. The static constructor
 * registers the field layout with TypeRepository, with names and indices 0 to 9. The indexed Get
 * and Set below follow that same layout, so a record can be read or filled by position. Master and
 * sync repositories are injected through the IDependent interfaces. ToOutline later uses the sync
 * repository.
 */
using GeneratedCommon.Dependency;

namespace Belsavio.DataModels
{
    using System;
    using GeneratedCommon;
    using GeneratedCommon.Reflection;

    /// <summary>
    /// <para>レポートリストのアイテム</para>
    /// <para>一部フィールドが存在しないケースあり</para>
    /// </summary>
    public abstract class Report : IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>
    {
        /// <summary>
        /// Filled by IDependent&lt;MasterRepository&gt;.SetRepository and null until that call.
        /// </summary>
        protected MasterRepository _masters;
        /// <summary>
        /// Filled by IDependent&lt;SyncRepository&gt;.SetRepository and handed to With in
        /// ToOutline, so it is null there unless that dependency was set first.
        /// </summary>
        protected SyncRepository _inventories;

        /// <summary>
        /// Follows the runtime Discriminator, so it is true only for subclasses reporting Mail or
        /// InvitationMail. ReportOutline overrides it because its own Discriminator is always
        /// Outline.
        /// </summary>
        public virtual bool IsMail => this.Discriminator.IsMail();
        /// <summary>
        /// Copies the shared display fields into a new ReportOutline and stores the source's
        /// Discriminator as an int. For example, an invitation mail gives ReportType =
        /// (int)ReportType.InvitationMail, so the outline's IsMail stays true. UserId is not copied
        /// and stays 0 on the outline.
        /// </summary>
        public ReportOutline ToOutline() => new ReportOutline
        {
            Title = this.Title,
            SubTitle = this.SubTitle,
            BannerId = this.BannerId,
            Body = this.Body,
            Date = this.Date,
            IsProtected = this.IsProtected,
            IsRead = this.IsRead,
            IsReplied = this.IsReplied,
            ReportId = this.ReportId,
            ReportType = (int)this.Discriminator
        }.With(_inventories);

		/// <summary>
		/// The base returns the enum's zero value, and each shown subclass overrides it with its
		/// own type.
		/// </summary>
		public virtual ReportType Discriminator => default(ReportType);
		public ReportId ReportId { get; set; }
		public int UserId { get; set; }

		/// <summary>
		/// タイトル
		/// </summary>
		public string Title { get; set; }

		/// <summary>
		/// サブタイトル
		/// </summary>
		public string SubTitle { get; set; }

		/// <summary>
		/// 本文
		/// </summary>
		public string Body { get; set; }

		/// <summary>
		/// お知らせ等バナー用絵IDレポートタイプがお知らせの場合に限りレポートのバナー絵として使用される
		/// </summary>
		public int? BannerId { get; set; }
		public DateTimeOffset Date { get; set; }

		/// <summary>
		/// 詳細閲覧済みフラグ。
		/// </summary>
		public bool? IsRead { get; set; }
		public bool? IsProtected { get; set; }
		public bool? IsReplied { get; set; }
		/// <summary>
		/// Outline and any value not listed both yield a ReportOutline, so this method never
		/// returns null.
		/// </summary>
		public static Report New(ReportType disc)
		{
			switch (disc)
			{
				case ReportType.Outline: return new ReportOutline();
				case ReportType.Collection: return new ReportCollection();
				case ReportType.Scout: return new ReportScout();
				case ReportType.Battle: return new ReportBattle();
				case ReportType.FieldBoss: return new ReportFieldBoss();
				case ReportType.Mail: return new ReportMail();
				case ReportType.RankingEvent: return new ReportRankingEvent();
				case ReportType.InvitationMail: return new ReportInvitationMail();
				case ReportType.OpponentValiantSealed: return new ReportOpponentValiantSealed();
				case ReportType.OwnValiantSealed: return new ReportOwnValiantSealed();
                case ReportType.General: return new ReportGeneral();
            }
            return new ReportOutline();
		}
		public Report()
		{
		}

		public Report(
			ReportId reportId,
			int userId,
			string title,
			string subTitle,
			string body,
			int? bannerId,
			DateTimeOffset date,
			bool? isRead,
			bool? isProtected,
			bool? isReplied
		)
		{
			// The clone keeps this report from sharing the caller's ReportId instance, and a null
			// id stays null.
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
		}

		public Report(Report x) : this(x.ReportId, x.UserId, x.Title, x.SubTitle, x.Body, x.BannerId, x.Date, x.IsRead, x.IsProtected, x.IsReplied) { }

		static Report()
		{
			Func<object, IRecordAccessor> accessorFactory = null;
			// The field names and indices here must match the Get and Set switches. The subtype
			// list names the same eleven classes that New(ReportType) can create.
			TypeRepository.Register(typeof(Report), new MergedBaseTypeInfo(
				typeof(Report),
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
					new RecordFieldInfo(typeof(bool?), "is_replied", 9)
				},
				-903181104,
				new[]
				{
					typeof(ReportOutline),
					typeof(ReportCollection),
					typeof(ReportScout),
					typeof(ReportBattle),
					typeof(ReportFieldBoss),
					typeof(ReportMail),
					typeof(ReportRankingEvent),
					typeof(ReportInvitationMail),
					typeof(ReportOpponentValiantSealed),
					typeof(ReportOwnValiantSealed),
					typeof(ReportGeneral)
				},
				accessorFactory));
		}

		/// <summary>
		/// Returns null because the abstract Report cannot be instantiated.
		/// </summary>
		private static Report New() => null;

		/// <summary>
		/// Indices follow the registered layout and value-type fields come back boxed. Any index
		/// outside 0 to 9 gives null.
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
				default: return null;
			}
		}

		/// <summary>
		/// Casting a value of the wrong type throws InvalidCastException, and a null for index 1 or
		/// 6 fails on unboxing. An unknown index is silently ignored.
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
			}
		}

		/// <summary>
		/// Subclasses with nested models re-implement this method to pass the repository on.
		/// </summary>
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
		}

		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			_inventories = repository;
		}
	}
}
