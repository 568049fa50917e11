/*
 * Represents a ranking-event report: the shared report fields plus a RankingEventOutline,
 * registered as a child type of the merged report hierarchy. Record code creates it through New
 * and fills it by index via Set. It then injects the master and sync repositories, which are also
 * passed on to the outline. Description and LeagueName read straight through to the outline.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels {
	public class ReportRankingEvent :Report, IDependent<MasterRepository>, IDependent<SyncRepository>, IRecordAccessor {
		/// <summary>
		/// Throws when Outline is null, as does LeagueName.
		/// </summary>
		public string Description { get { return Outline.Description; } }
		public string LeagueName { get { return Outline.LeagueName; } }
		public override ReportType Discriminator { get { return ReportType.RankingEvent; } }
		public RankingEventOutline Outline { get; set; }
		public ReportRankingEvent() { }
		/// <summary>
		/// ReportId and Outline pass through DeepClone when non-null, while the other arguments are
		/// assigned as given. The copy constructor reuses this path.
		/// </summary>
		public ReportRankingEvent(ReportId reportId, int userId, string title, string subTitle, string body, int? bannerId, DateTimeOffset date, bool? isRead, bool? isProtected, bool? isReplied, RankingEventOutline outline) { if (reportId != null) this.ReportId = reportId.DeepClone( ); this.UserId = userId; this.Title = title; this.SubTitle = subTitle; this.Body = body; this.BannerId = bannerId; this.Date = date; this.IsRead = isRead; this.IsProtected = isProtected; this.IsReplied = isReplied; if (outline != null) this.Outline = outline.DeepClone( ); }
		public ReportRankingEvent(ReportRankingEvent x) : this(x.ReportId, x.UserId, x.Title, x.SubTitle, x.Body, x.BannerId, x.Date, x.IsRead, x.IsProtected, x.IsReplied, x.Outline) { }
		/// <summary>
		/// Each name and index here must match the cases in Get and Set, with index 10 being the
		/// outline.
		/// </summary>
		static ReportRankingEvent( ) { TypeRepository.Register(typeof(ReportRankingEvent), new MergedChildTypeInfo(typeof(ReportRankingEvent), new[] { new RecordFieldInfo(typeof(ReportId), "report_id", 0), new RecordFieldInfo(typeof(int), "user_id", 1), new RecordFieldInfo(typeof(string), "title", 2), new RecordFieldInfo(typeof(string), "sub_title", 3), new RecordFieldInfo(typeof(string), "body", 4), new RecordFieldInfo(typeof(int?), "banner_id", 5), new RecordFieldInfo(typeof(DateTimeOffset), "date", 6), new RecordFieldInfo(typeof(bool?), "is_read", 7), new RecordFieldInfo(typeof(bool?), "is_protected", 8), new RecordFieldInfo(typeof(bool?), "is_replied", 9), new RecordFieldInfo(typeof(RankingEventOutline), "outline", 10) }, 1720820791, New, 7)); }
		private static ReportRankingEvent New() { return new ReportRankingEvent( ); }
		/// <summary>
		/// Unknown indices return null, and Set ignores them.
		/// </summary>
		object IRecordAccessor.Get(int index) { switch (index) { case 0: return this.ReportId; case 1: return this.UserId; case 2: return this.Title; case 3: return this.SubTitle; case 4: return this.Body; case 5: return this.BannerId; case 6: return this.Date; case 7: return this.IsRead; case 8: return this.IsProtected; case 9: return this.IsReplied; case 10: return this.Outline; default: return null; } }
		void IRecordAccessor.Set(int index, object value) { switch (index) { case 0: this.ReportId = (ReportId)value; break; case 1: this.UserId = (int)value; break; case 2: this.Title = (string)value; break; case 3: this.SubTitle = (string)value; break; case 4: this.Body = (string)value; break; case 5: this.BannerId = (int?)value; break; case 6: this.Date = (DateTimeOffset)value; break; case 7: this.IsRead = (bool?)value; break; case 8: this.IsProtected = (bool?)value; break; case 9: this.IsReplied = (bool?)value; break; case 10: this.Outline = (RankingEventOutline)value; break; } }
		/// <summary>
		/// Forwarding reaches only an outline already assigned, so Outline must be set before the
		/// repositories are injected. An outline assigned later gets no repository from these
		/// calls.
		/// </summary>
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository) { _masters = repository; if (Outline != null) Outline.SetRepository(repository); }
		void IDependent<SyncRepository>.SetRepository(SyncRepository repository) { _inventories = repository; if (Outline != null) Outline.SetRepository(repository); }
	}
}
