#if !BAKING
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using GraphTool;
#endif
namespace Belsavio.DataModels {
  /// <summary>
  /// 報告書査
  /// </summary>
  [EquatableByValues]
  public abstract partial class Report : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository> {


    #region repositories

    protected SyncRepository _inventories;

    protected MasterRepository _masters;

    protected MasterRepository MasterRepository { get { return _masters; } }

    #endregion


    /// <summary>
    /// メールかどうか
    /// </summary>
    [JsonNotMappedAttribute]
    public virtual bool IsMail { get { return ReportMailExtentions.IsMail(Discriminator); } }


    public ReportOutline ToOutline() => new ReportOutline() {
      Title = Title,
      SubTitle = SubTitle,
      BannerId = BannerId,
      Body = Body,
      Date = Date,
      IsProtected = IsProtected,
      IsRead = IsRead,
      IsReplied = IsReplied,
      ReportId = this.ReportId,
      ReportType = (int)this.Discriminator,
    }.With(_inventories);

    public virtual ReportType Discriminator { get { return ReportType.Outline; } }
  }

  [EquatableByValues, MessagePackObject, GraphColorAttribute(140, 160, 148)]
  public partial class ReportOutline : Report, IRecordAccessor, IRecordNumberAccessor {
  
    /// <summary>
    /// メールかどうか
    /// </summary>
    [JsonNotMappedAttribute]
    public override bool IsMail { get { return ReportMailExtentions.IsMail((ReportType)this.ReportType); } }


    [GraphNodeAttribute("自動生成TL3を追加", GraphOperation.Auto)]
    public override ReportType Discriminator { get { return Belsavio.DataModels.ReportType.Outline; } }
  }
}


#if !BAKING
namespace Belsavio.DataModels {
  partial class ReportOutline {
    public int ReportType { get; set; }

    [DebuggerStepThrough] public ReportOutline() { }
    [DebuggerStepThrough] public ReportOutline(ReportId reportId, int userId, string title, string subTitle, string body, int? bannerId, System.DateTimeOffset date, bool? isRead, bool? isProtected, bool? isReplied, int reportType) { this.ReportId = reportId; this.UserId = userId; this.Title = title; this.SubTitle = subTitle; this.Body = body; this.BannerId = bannerId; this.Date = date; this.IsRead = isRead; this.IsProtected = isProtected; this.IsReplied = isReplied; this.ReportType = reportType; }
    static ReportOutline() { TypeRepository.Register(typeof(ReportOutline), new MergedChildTypeInfo(typeof(ReportOutline), new[] { new RecordFieldInfo(typeof(ReportId), "report_id", 0, false), new RecordFieldInfo(typeof(int), "user_id", 1, true), new RecordFieldInfo(typeof(string), "title", 2, false), new RecordFieldInfo(typeof(string), "sub_title", 3, false), new RecordFieldInfo(typeof(string), "body", 4, false), new RecordFieldInfo(typeof(int?), "banner_id", 5, true), new RecordFieldInfo(typeof(System.DateTimeOffset), "date", 6, false), new RecordFieldInfo(typeof(bool?), "is_read", 7, true), new RecordFieldInfo(typeof(bool?), "is_protected", 8, true), new RecordFieldInfo(typeof(bool?), "is_replied", 9, true), new RecordFieldInfo(typeof(int), "report_type", 10, true), }, -2054926343, () => new ReportOutline(), (int?)1, null)); }

    global::System.Object global::GeneratedCommon.Reflection.IRecordAccessor.Get(int index) {
      switch (index) {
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
      }
      return null;
    }

    Number global::GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index) {
      switch (index) {
        case 1: return (Number)this.UserId;
        case 5: return (Number)this.BannerId;
        case 7: return (Number)this.IsRead;
        case 8: return (Number)this.IsProtected;
        case 9: return (Number)this.IsReplied;
        case 10: return (Number)this.ReportType;
      }
      return default(Number);
    }

    void global::GeneratedCommon.Reflection.IRecordAccessor.Set(int index, System.Object value) {
      switch (index) {
        case 0: this.ReportId = (ReportId)value; break;
        case 1: this.UserId = (int)value; break;
        case 2: this.Title = (string)value; break;
        case 3: this.SubTitle = (string)value; break;
        case 4: this.Body = (string)value; break;
        case 5: this.BannerId = (int?)value; break;
        case 6: this.Date = (System.DateTimeOffset)value; break;
        case 7: this.IsRead = (bool?)value; break;
        case 8: this.IsProtected = (bool?)value; break;
        case 9: this.IsReplied = (bool?)value; break;
        case 10: this.ReportType = (int)value; break;
      }
    }

    void global::GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, Number value) {
      switch (index) {
        case 1: this.UserId = (int)value; break;
        case 5: this.BannerId = (int?)value; break;
        case 7: this.IsRead = (bool?)value; break;
        case 8: this.IsProtected = (bool?)value; break;
        case 9: this.IsReplied = (bool?)value; break;
        case 10: this.ReportType = (int)value; break;
      }
    }

  }
}

namespace Belsavio.DataModels {
  partial class Report : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository> {
    public ReportId ReportId { get; set; }
    public int UserId { get; set; }
    public string Title { get; set; }
    public string SubTitle { get; set; }
    public string Body { get; set; }
    public int? BannerId { get; set; }
    public System.DateTimeOffset Date { get; set; }
    public bool? IsRead { get; set; }
    public bool? IsProtected { get; set; }
    public bool? IsReplied { get; set; }

    [DebuggerStepThrough] public Report() { }
    [DebuggerStepThrough] public Report(ReportId reportId, int userId, string title, string subTitle, string body, int? bannerId, System.DateTimeOffset date, bool? isRead, bool? isProtected, bool? isReplied) { this.ReportId = reportId; this.UserId = userId; this.Title = title; this.SubTitle = subTitle; this.Body = body; this.BannerId = bannerId; this.Date = date; this.IsRead = isRead; this.IsProtected = isProtected; this.IsReplied = isReplied; }
    [DebuggerStepThrough] public static Report New(ReportType disc) { switch (disc) { case ReportType.Outline: return new ReportOutline(); case ReportType.Collection: return new ReportCollection(); case ReportType.Scout: return new ReportScout(); case ReportType.Battle: return new ReportBattle(); case ReportType.FieldBoss: return new ReportFieldBoss(); case ReportType.Mail: return new ReportMail(); case ReportType.RankingEvent: return new ReportRankingEvent(); case ReportType.InvitationMail: return new ReportInvitationMail(); case ReportType.OpponentValiantSealed: return new ReportOpponentValiantSealed(); case ReportType.OwnValiantSealed: return new ReportOwnValiantSealed(); case ReportType.General: return new ReportGeneral(); case ReportType.Expedition: return new ReportExpedition(); case ReportType.ScoutNpc: return new ReportScoutNpc(); case ReportType.AttackNpcRankingReward: return new ReportAttackNpcRankingReward(); } return new ReportOutline(); }
    static Report() { var t_ = typeof(Report); var childTypes = new[] { typeof(ReportOutline), typeof(ReportCollection), typeof(ReportScout), typeof(ReportBattle), typeof(ReportFieldBoss), typeof(ReportMail), typeof(ReportRankingEvent), typeof(ReportInvitationMail), typeof(ReportOpponentValiantSealed), typeof(ReportOwnValiantSealed), typeof(ReportGeneral), typeof(ReportExpedition), typeof(ReportScoutNpc), typeof(ReportAttackNpcRankingReward), }; TypeRepository.Register(t_, new MergedBaseTypeInfo(typeof(Report), new[] { new RecordFieldInfo(typeof(ReportId), "report_id", 0, false), new RecordFieldInfo(typeof(int), "user_id", 1, true), new RecordFieldInfo(typeof(string), "title", 2, false), new RecordFieldInfo(typeof(string), "sub_title", 3, false), new RecordFieldInfo(typeof(string), "body", 4, false), new RecordFieldInfo(typeof(int?), "banner_id", 5, true), new RecordFieldInfo(typeof(System.DateTimeOffset), "date", 6, false), new RecordFieldInfo(typeof(bool?), "is_read", 7, true), new RecordFieldInfo(typeof(bool?), "is_protected", 8, true), new RecordFieldInfo(typeof(bool?), "is_replied", 9, true), }, 455612641, childTypes, null)); }

    object IRecordAccessor.Get(int index) {
      switch (index) {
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
      }
      return null;
    }

    Number IRecordNumberAccessor.GetNumber(int index) {
      switch (index) {
        case 1: return (Number)this.UserId;
        case 5: return (Number)this.BannerId;
        case 7: return (Number)this.IsRead;
        case 8: return (Number)this.IsProtected;
        case 9: return (Number)this.IsReplied;
      }
      return default(Number);
    }

    void IRecordAccessor.Set(int index, object value) {
      switch (index) {
        case 0: this.ReportId = (ReportId)value; break;
        case 1: this.UserId = (int)value; break;
        case 2: this.Title = (string)value; break;
        case 3: this.SubTitle = (string)value; break;
        case 4: this.Body = (string)value; break;
        case 5: this.BannerId = (int?)value; break;
        case 6: this.Date = (System.DateTimeOffset)value; break;
        case 7: this.IsRead = (bool?)value; break;
        case 8: this.IsProtected = (bool?)value; break;
        case 9: this.IsReplied = (bool?)value; break;
      }
    }

    void IRecordNumberAccessor.SetNumber(int index, Number value) {
      switch (index) {
        case 1: this.UserId = (int)value; break;
        case 5: this.BannerId = (int?)value; break;
        case 7: this.IsRead = (bool?)value; break;
        case 8: this.IsProtected = (bool?)value; break;
        case 9: this.IsReplied = (bool?)value; break;
      }
    }
    void  IDependent<SyncRepository>.SetRepository(SyncRepository  repository) { _inventories = repository; }
    void  IDependent<MasterRepository>.SetRepository(MasterRepository  repository) { _masters = repository; }
  }

  /// <summary>
  /// 報告書抽象メール用extension
  /// </summary>
  public static class ReportMailExtentions {
    /// <summary>
    /// IReportMailをReportにキャストして返す
    /// </summary>
    /// <param name="m">[m] メール</param>
    public static Report GetReport(this IReportMail m) => (Report)m;

    /// <summary>
    /// メールかどうか
    /// </summary>
    /// <param name="type">[m] type</param>
    public static bool IsMail(this ReportType type) => (type == ReportType.Mail || type == ReportType.InvitationMail);
  }

  public static class ReportExtensions {
    public static IEnumerable<ReportOutline> ToOutlines(this IEnumerable<Report> reports) => reports.Select(x => x.ToOutline());
  }
}
#endif
