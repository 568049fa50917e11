/*
 * Lightweight alliance record used for comparing alliances, registered as ten indexed fields read
 * and written through IRecordAccessor. Level, member cap, exp thresholds and help reward image are
 * not stored but derived from the alliance master's level table against Exp, which needs a
 * MasterRepository injected first. The chosen level row is cached on first use.
 */
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	/// <summary>
	/// 複数人数を比較する用の軽量部分クラス
	/// </summary>
	public class AllianceOutline
		: ILevelParameter
		, IRecordAccessor
		, IDependent<MasterRepository>
	{
		protected MasterRepository _masters;
		
		/// <summary>
		/// Filled on the first read of CurrentLevelMaster and kept for this instance's lifetime;
		/// later changes to Exp or the repository do not refresh it.
		/// </summary>
		private AllianceLevelMaster _currentLevelMaster = null;

		private AllianceLevelMaster CurrentLevelMaster
		{
			get
			{
				if (_currentLevelMaster == null)
				{
					// Picks the first row whose RequiredExp exceeds Exp. With thresholds 100, 300,
					// null and Exp 150 it picks the 300 row; Exp 100 also gives the 300 row, since
					// 100 is not above 100.
					var levelMaster =
						AllianceMaster.LevelMasters.FirstOrDefault(x => x.RequiredExp.HasValue &&
						                                                x.RequiredExp.Value > Exp);
					// When no threshold is above Exp, as with Exp 500 in that table, the last row
					// is used; an empty level table makes Last throw.
					if (levelMaster == null) levelMaster = AllianceMaster.LevelMasters.Last();
					_currentLevelMaster = levelMaster;
				}

				return _currentLevelMaster;
			}
		}
		
		// convert 
		public int Id => Summary.Id;
		/// <summary>
		/// Prefers the summary's name and falls back to the serialized name field, which is stored
		/// in NameForCompatibility.
		/// </summary>
		public string Name => Summary.Name ?? NameForCompatibility;
		public string Tag => Summary.Tag;
		public int IconImageId => Summary.IconImageId;
		public int Level => CurrentLevelMaster.Level;
		public int MaxLevel => AllianceMaster.LevelMasters.Last().Level;
		public int MaxMember => CurrentLevelMaster.MaxAllianceMembers;
		/// <summary>
		/// Full once MemberCount reaches the current level's cap, and also when it is above it.
		/// </summary>
		public bool IsFullMember => MemberCount >= MaxMember;
		public bool IsLonely => MemberCount == 1;
		/// <summary>
		/// Null when the current row has no RequiredExp, as for the last-row fallback in the
		/// example table.
		/// </summary>
		public long? NextExp => CurrentLevelMaster.RequiredExp;
		public long CurrentLevelExp => CurrentLevelMaster.CurrentLevelExp;
		/// <summary>
		/// Starting exp of the last level, as set by Resolve.
		/// </summary>
		public long MaxLevelExp => AllianceMaster.LevelMasters.Last().CurrentLevelExp;
		public int HelpRewardImageId => CurrentLevelMaster.HelpRewardImageId;
		
		
		/// <summary>
		/// 連合ロゴ
		/// </summary>
		public AllianceSummary Summary { get; set; }
		/// <summary>
		/// 連合マスタID
		/// </summary>
		public int AllianceMasterId { get; set; }
		/// <summary>
		/// 旧通信との互換クライアントサイド用
		/// </summary>
		public string NameForCompatibility { get; set; }
		/// <summary>
		/// 説明
		/// </summary>
		public string RecruitmentComment { get; set; }
		/// <summary>
		/// 現在の経験値
		/// </summary>
		public long Exp { get; set; }
		/// <summary>
		/// 所属国民数
		/// </summary>
		public int MemberCount { get; set; }
		/// <summary>
		/// 戦争力
		/// </summary>
		public long Power { get; set; }
		/// <summary>
		/// 記念称号
		/// </summary>
		public MemorialTitleOutline MemorialTitle { get; set; }
		/// <summary>
		/// 参加申請が必要であるか
		/// </summary>
		public bool? RequiresApproval { get; set; }
		/// <summary>
		/// 連合が使用するメインの言語
		/// </summary>
		public string LanguageCode { get; set; }

public AllianceOutline()
		{
		}
		/// <summary>
		/// Summary and MemorialTitle are deep-cloned when given; nulls leave them null.
		/// </summary>
		public AllianceOutline(AllianceSummary summary, int allianceMasterId, string nameForCompatibility, string recruitmentComment, long exp, int memberCount, long power, MemorialTitleOutline memorialTitle, bool? requiresApproval, string languageCode)
		{
			if (summary != null)
				Summary = summary.DeepClone();
			AllianceMasterId = allianceMasterId;
			NameForCompatibility = nameForCompatibility;
			RecruitmentComment = recruitmentComment;
			Exp = exp;
			MemberCount = memberCount;
			Power = power;
			if (memorialTitle != null)
				MemorialTitle = memorialTitle.DeepClone();
			RequiresApproval = requiresApproval;
			LanguageCode = languageCode;
		}
		public AllianceOutline(AllianceOutline x) : this(x.Summary, x.AllianceMasterId, x.NameForCompatibility, x.RecruitmentComment, x.Exp, x.MemberCount, x.Power, x.MemorialTitle, x.RequiresApproval, x.LanguageCode)
		{
		}

		static AllianceOutline()
		{
			// The serialized field named name, index 2, maps to NameForCompatibility, not to
			// Summary; indexes here must match Get and Set.
			TypeRepository.Register(typeof(AllianceOutline), new ComplexTypeInfo(typeof(AllianceOutline), new []{new RecordFieldInfo(typeof (AllianceSummary), "summary", 0), new RecordFieldInfo(typeof (int), "alliance_master_id", 1), new RecordFieldInfo(typeof (string), "name", 2), new RecordFieldInfo(typeof (string), "recruitment_comment", 3), new RecordFieldInfo(typeof (long), "exp", 4), new RecordFieldInfo(typeof (int), "member_count", 5), new RecordFieldInfo(typeof (long), "power", 6), new RecordFieldInfo(typeof (MemorialTitleOutline), "memorial_title", 7), new RecordFieldInfo(typeof (bool?), "requires_approval", 8), new RecordFieldInfo(typeof (string), "language_code", 9)}, 1755780139, New));
		}
		private static AllianceOutline New() => new AllianceOutline();

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return Summary;
				case 1: return AllianceMasterId;
				case 2: return NameForCompatibility;
				case 3: return RecruitmentComment;
				case 4: return Exp;
				case 5: return MemberCount;
				case 6: return Power;
				case 7: return MemorialTitle;
				case 8: return RequiresApproval;
				case 9: return LanguageCode;
			}

			return null;
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: Summary = (AllianceSummary)value; break;
				case 1: AllianceMasterId = (int)value; break;
				case 2: NameForCompatibility = (string)value; break;
				case 3: RecruitmentComment = (string)value; break;
				case 4: Exp = (long)value; break;
				case 5: MemberCount = (int)value; break;
				case 6: Power = (long)value; break;
				case 7: MemorialTitle = (MemorialTitleOutline)value; break;
				case 8: RequiresApproval = (bool?)value; break;
				case 9: LanguageCode = (string)value; break;
			}
		}

		void IDependent<MasterRepository>.SetRepository(MasterRepository repository) => _masters = repository;

		/// <summary>
		/// Both lookups throw NullReferenceException until a master repository is injected.
		/// </summary>
		public AllianceMaster AllianceMaster => _masters.GetAlliance(AllianceMasterId);
		public LanguageMaster LanguageMaster => _masters.GetLanguage(LanguageCode);
	}
}
