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
  /// NPC索敵結果
  /// </summary>
  [EquatableByValues, MessagePackObject, GraphColorAttribute(30, 30, 30), ChildClass(typeof(ReportOutline))]
  public partial class ReportScoutNpc : Report, IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository> {
    /// <summary>
    /// 防御側勇士情報
    /// </summary>
    public ValiantInfo DefenseValiantInfo => this.ValiantInfos?.FirstOrDefault();


    public IEnumerable<AbilityDisplay> GetAbilityDisplays() => AbilityDisplay.Create(this.NpcEmpireAbilities.EmptyIfNull(), _masters);

    [GraphNodeAttribute("自動生成BTL3を追加", GraphOperation.Auto)]
    public override ReportType Discriminator { get { return ReportType.ScoutNpc; } }
  }
}


#if !BAKING
namespace Belsavio.DataModels {
  partial class ReportScoutNpc : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository> {
    public GlobalPosition Position { get; set; }
    public bool IsSuccess { get; set; }
    public ParameterIndexedValue[] Resources { get; set; }
    public Soldier[] Soldiers { get; set; }
    internal ValiantInfo[] ValiantInfos { get; set; }
    public AbilityIndexedValue[] NpcEmpireAbilities { get; set; }
    public ScoutAbility ScoutAbility { get; set; }
    public NpcUser OpponentNpc { get; set; }

    [DebuggerStepThrough] public ReportScoutNpc() { }
    [DebuggerStepThrough] public ReportScoutNpc(ReportId reportId, int userId, string title, string subTitle, string body, int? bannerId, System.DateTimeOffset date, bool? isRead, bool? isProtected, bool? isReplied, GlobalPosition position, bool isSuccess, ParameterIndexedValue[] resources, Soldier[] soldiers, ValiantInfo[] valiantInfos, AbilityIndexedValue[] npcEmpireAbilities, ScoutAbility scoutAbility, NpcUser opponentNpc) { this.ReportId = reportId; this.UserId = userId; this.Title = title; this.SubTitle = subTitle; this.Body = body; this.BannerId = bannerId; this.Date = date; this.IsRead = isRead; this.IsProtected = isProtected; this.IsReplied = isReplied; this.Position = position; this.IsSuccess = isSuccess; this.Resources = resources; this.Soldiers = soldiers; this.ValiantInfos = valiantInfos; this.NpcEmpireAbilities = npcEmpireAbilities; this.ScoutAbility = scoutAbility; this.OpponentNpc = opponentNpc; }
    static ReportScoutNpc() { TypeRepository.Register(typeof(ReportScoutNpc), new MergedChildTypeInfo(typeof(ReportScoutNpc), new[] { new RecordFieldInfo(typeof(ReportId), "report_id", 0, false), new RecordFieldInfo(typeof(int), "user_id", 1, true), new RecordFieldInfo(typeof(string), "title", 2, false), new RecordFieldInfo(typeof(string), "sub_title", 3, false), new RecordFieldInfo(typeof(string), "body", 4, false), new RecordFieldInfo(typeof(int?), "banner_id", 5, true), new RecordFieldInfo(typeof(System.DateTimeOffset), "date", 6, false), new RecordFieldInfo(typeof(bool?), "is_read", 7, true), new RecordFieldInfo(typeof(bool?), "is_protected", 8, true), new RecordFieldInfo(typeof(bool?), "is_replied", 9, true), new RecordFieldInfo(typeof(GlobalPosition), "position", 10, false), new RecordFieldInfo(typeof(bool), "is_success", 11, true), new RecordFieldInfo(typeof(ParameterIndexedValue[]), "resources", 12, false), new RecordFieldInfo(typeof(Soldier[]), "soldiers", 13, false), new RecordFieldInfo(typeof(ValiantInfo[]), "valiant_infos", 14, false), new RecordFieldInfo(typeof(AbilityIndexedValue[]), "npc_empire_abilities", 15, false), new RecordFieldInfo(typeof(ScoutAbility), "scout_ability", 16, true), new RecordFieldInfo(typeof(NpcUser), "opponent_npc", 17, false), }, 988476105, () => new ReportScoutNpc(), (int?)13, null)); }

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
        case 10: return this.Position;
        case 11: return this.IsSuccess;
        case 12: return this.Resources;
        case 13: return this.Soldiers;
        case 14: return this.ValiantInfos;
        case 15: return this.NpcEmpireAbilities;
        case 16: return this.ScoutAbility;
        case 17: return this.OpponentNpc;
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
        case 11: return (Number)this.IsSuccess;
        case 16: return (Number)(int)this.ScoutAbility;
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
        case 10: this.Position = (GlobalPosition)value; break;
        case 11: this.IsSuccess = (bool)value; break;
        case 12: this.Resources = (ParameterIndexedValue[])value; break;
        case 13: this.Soldiers = (Soldier[])value; break;
        case 14: this.ValiantInfos = (ValiantInfo[])value; break;
        case 15: this.NpcEmpireAbilities = (AbilityIndexedValue[])value; break;
        case 16: this.ScoutAbility = (ScoutAbility)value; break;
        case 17: this.OpponentNpc = (NpcUser)value; break;
      }
    }

    void IRecordNumberAccessor.SetNumber(int index, Number value) {
      switch (index) {
        case 1: this.UserId = (int)value; break;
        case 5: this.BannerId = (int?)value; break;
        case 7: this.IsRead = (bool?)value; break;
        case 8: this.IsProtected = (bool?)value; break;
        case 9: this.IsReplied = (bool?)value; break;
        case 11: this.IsSuccess = (bool)value; break;
        case 16: this.ScoutAbility = (ScoutAbility)(int)value; break;
      }
    }
    void  IDependent<SyncRepository>.SetRepository(SyncRepository  repository) { _inventories = repository; Soldiers?.SetRepository(repository); }
    void  IDependent<MasterRepository>.SetRepository(MasterRepository  repository) { _masters = repository; Soldiers?.SetRepository(repository); ValiantInfos?.SetRepository(repository); NpcEmpireAbilities?.SetRepository(repository); OpponentNpc?.SetRepository(repository); }
  }}
#endif
