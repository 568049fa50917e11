/*
 * Represents one report variant that adds a map position, an NPC empire display id, reward plans
 * and ranking entries to the shared Report fields. Registration through MergedChildTypeInfo lists
 * fifteen indexed fields: 0 to 9 are the common report fields and 10 to 14 belong to this type.
 * The explicit accessors map those indexes onto properties in both directions. The two
 * SetRepository implementations store the injected repository and push it down into nested
 * objects, and NpcEmpireDisplayMaster resolves the display id against master data on demand.
 */
#pragma warning disable 1591
#region

using System;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio.Inventories;

#endregion

namespace Belsavio.DataModels {
public class ReportAttackNpcRankingReward: Report, IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository> {
	/// <summary>
	/// Constant for this subclass, overriding the base Report member.
	/// </summary>
	public override ReportType Discriminator { get { return ReportType.AttackNpcRankingReward; } }
	public GlobalPosition Position { get; set; }
	public int NpcEmpireDisplayId { get; set; }
	public RewardPlan[] Items { get; set; }
	public Ranking MyRanking { get; set; }
	public Ranking[] Rankings { get; set; }
	public ReportAttackNpcRankingReward() {
	}
	/// <summary>
	/// Assigns the inherited Report properties first, then the five fields of this type; the arrays
	/// are stored by reference as given.
	/// </summary>
	public ReportAttackNpcRankingReward(ReportId reportId, int userId, string title, string subTitle, string body, int? bannerId, DateTimeOffset date, bool? isRead, bool? isProtected, bool? isReplied, GlobalPosition position, int npcEmpireDisplayId, RewardPlan[] items, Ranking myRanking, Ranking[] rankings) {
		ReportId = reportId;
		UserId = userId;
		Title = title;
		SubTitle = subTitle;
		Body = body;
		BannerId = bannerId;
		Date = date;
		IsRead = isRead;
		IsProtected = isProtected;
		IsReplied = isReplied;
		Position = position;
		NpcEmpireDisplayId = npcEmpireDisplayId;
		Items = items;
		MyRanking = myRanking;
		Rankings = rankings;
	}
	
	/// <summary>
	/// The registered factory calls the parameterless constructor, so that constructor must remain.
	/// Indexes 0 to 9 match those in ReportGeneral, and moving any index here means changing every
	/// switch below to match.
	/// </summary>
	static ReportAttackNpcRankingReward() {
		TypeRepository.Register(typeof(ReportAttackNpcRankingReward), new MergedChildTypeInfo(typeof(ReportAttackNpcRankingReward), new [] {
			new RecordFieldInfo(typeof(ReportId), "report_id", 0, false),
			new RecordFieldInfo(typeof(int), "user_id", 1, true),
			new RecordFieldInfo(typeof(string), "title", 2, false),
			new RecordFieldInfo(typeof(string), "sub_title", 3, false),
			new RecordFieldInfo(typeof(string), "body", 4, false),
			new RecordFieldInfo(typeof(int?), "banner_id", 5, true),
			new RecordFieldInfo(typeof(DateTimeOffset), "date", 6, false),
			new RecordFieldInfo(typeof(bool?), "is_read", 7, true),
			new RecordFieldInfo(typeof(bool?), "is_protected", 8, true),
			new RecordFieldInfo(typeof(bool?), "is_replied", 9, true),
			new RecordFieldInfo(typeof(GlobalPosition), "position", 10, false),
			new RecordFieldInfo(typeof(int), "npc_empire_display_id", 11, true),
			new RecordFieldInfo(typeof(RewardPlan[]), "items", 12, false),
			new RecordFieldInfo(typeof(Ranking), "my_ranking", 13, false),
			new RecordFieldInfo(typeof(Ranking[]), "rankings", 14, false),
		}, -327037823, () => new ReportAttackNpcRankingReward(), 14));
	}
	
	object IRecordAccessor.Get(int index) {
		switch (index) {
		case 0:return ReportId;
		case 1:return UserId;
		case 2:return Title;
		case 3:return SubTitle;
		case 4:return Body;
		case 5:return BannerId;
		case 6:return Date;
		case 7:return IsRead;
		case 8:return IsProtected;
		case 9:return IsReplied;
		case 10:return Position;
		case 11:return NpcEmpireDisplayId;
		case 12:return Items;
		case 13:return MyRanking;
		case 14:return Rankings;
		}
		return null;
	}
	
	/// <summary>
	/// Serves exactly the indexes registered with true, namely 1, 5, 7, 8, 9 and 11; every other
	/// index returns default.
	/// </summary>
	Number IRecordNumberAccessor.GetNumber(int index) {
		switch (index) {
		case 1:return UserId;
		case 5:return BannerId;
		case 7:return IsRead;
		case 8:return IsProtected;
		case 9:return IsReplied;
		case 11:return NpcEmpireDisplayId;
		}
		return default;
	}
	/// <summary>
	/// For the nullable fields a null value stores null, while a null for UserId or
	/// NpcEmpireDisplayId throws on unboxing; unmatched indexes are ignored.
	/// </summary>
	void IRecordAccessor.Set(int index, object value) {
		switch (index) {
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
		case 11: NpcEmpireDisplayId = (int)value; break;
		case 12: Items = (RewardPlan[])value; break;
		case 13: MyRanking = (Ranking)value; break;
		case 14: Rankings = (Ranking[])value; break;
		}
	}
	void IRecordNumberAccessor.SetNumber(int index, Number value) {
		switch (index) {
		case 1: UserId = (int)value; break;
		case 5: BannerId = (int?)value; break;
		case 7: IsRead = (bool?)value; break;
		case 8: IsProtected = (bool?)value; break;
		case 9: IsReplied = (bool?)value; break;
		case 11: NpcEmpireDisplayId = (int)value; break;
		}
	}
	/// <summary>
	/// Items is not given the sync repository, only the master one below, and null children are
	/// skipped.
	/// </summary>
	void IDependent<SyncRepository>.SetRepository(SyncRepository repository) {
		_inventories = repository;
		if (MyRanking != null) MyRanking.SetRepository(repository);
		if (Rankings != null) Rankings.SetRepository(repository);
	}
	/// <summary>
	/// Stores the repository before forwarding it to Items, MyRanking and Rankings, and skips each
	/// of them when it is null.
	/// </summary>
	void IDependent<MasterRepository>.SetRepository(MasterRepository repository) {
		_masters = repository;
		if (Items != null) Items.SetRepository(repository);
		if (MyRanking != null) MyRanking.SetRepository(repository);
		if (Rankings != null) Rankings.SetRepository(repository);
	}
	/// <summary>
	/// Looked up on every read from NpcEmpireDisplayId with nothing cached here, so changing the id
	/// changes the result.
	/// </summary>
	public NpcEmpireDisplayMaster NpcEmpireDisplayMaster { get { return MasterRepository.GetNpcEmpireDisplay(NpcEmpireDisplayId); } }
}
}

#pragma warning restore 1591
