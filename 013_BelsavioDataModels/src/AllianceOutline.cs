using System;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels {
    /// <summary>
    /// Alliance outline.
    /// </summary>
    public class AllianceOutline : ILevelParameter, IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository> {
        protected MasterRepository _masters;

        /// <summary>
        /// Cached on first read and never reset. Changing Exp or AllianceMasterId afterwards leaves
        /// Level and MaxMember stale.
        /// </summary>
        private AllianceLevelMaster _currentLevelMaster = null;
        private AllianceLevelMaster CurrentLevelMaster {
            get {
                if (_currentLevelMaster == null) {
                    // Picks the first level whose RequiredExp exceeds Exp. Example: thresholds 100
                    // and 300 with Exp 150 give the second level. The max level has no
                    // RequiredExp, so the fallback is the last entry. Assumes LevelMasters is
                    // sorted ascending and non-empty.
                    _currentLevelMaster =
                        AllianceMaster.LevelMasters.FirstOrDefault(x => x.RequiredExp.HasValue && x.RequiredExp.Value > Exp) ?? AllianceMaster.LevelMasters.Last();
                }
                return _currentLevelMaster;
            }
        }

        /// <summary>
        /// Identifier.
        /// </summary>
        public int Id => Summary.Id;
        /// <summary>
        /// Name.
        /// </summary>
        public string Name => Summary.Name ?? NameForCompatibility;
        /// <summary>
        /// Alliance tag.
        /// </summary>
        public string Tag => Summary.Tag;
        /// <summary>
        /// Identifier of icon image.
        /// </summary>
        public int IconImageId => Summary.IconImageId;
        /// <summary>
        /// Level.
        /// </summary>
        public int Level => CurrentLevelMaster.Level;
        /// <summary>
        /// Max level.
        /// </summary>
        public int MaxLevel => AllianceMaster.LevelMasters.Last().Level;
        /// <summary>
        /// Maximum member count.
        /// </summary>
        public int MaxMember => CurrentLevelMaster.MaxAllianceMembers;
        /// <summary>
        /// Indicate that the number of members has reached max.
        /// </summary>
        public bool IsFullMember =>
            MemberCount >= MaxMember;
        /// <summary>
        /// Indicate the alliance that is a single-person team.
        /// </summary>
        public bool IsLonely => MemberCount == 1;
        /// <summary>
        /// Next level required alliance exp.
        /// </summary>
        public long? NextExp => CurrentLevelMaster.RequiredExp;
        /// <summary>
        /// Current alliance level exp.
        /// </summary>
        public long CurrentLevelExp =>
            CurrentLevelMaster.CurrentLevelExp;

        /// <summary>
        /// Max alliance Exp.
        /// </summary>
        public long MaxLevelExp =>
            AllianceMaster.LevelMasters.Last().CurrentLevelExp;
        /// <summary>
        /// Help reward image id.
        /// </summary>
        public int HelpRewardImageId => CurrentLevelMaster.HelpRewardImageId;

        /// <summary>
        /// Summary.
        /// </summary>
        public AllianceSummary Summary { get; set; }

        /// <summary>
        /// Identifier of alliance master.
        /// </summary>
        public int AllianceMasterId { get; set; }

        /// <summary>
        /// Name for compatibility.
        /// </summary>
        /// <remarks>
        /// Use a "Name" instead of this.
        /// </remarks>
        public string NameForCompatibility { get; set; }

        /// <summary>
        /// Recruitment comment.
        /// </summary>
        public string RecruitmentComment { get; set; }

        /// <summary>
        /// Alliance exp.
        /// </summary>
        public long Exp { get; set; }

        /// <summary>
        /// Number of user those belong to in the alliance.
        /// </summary>
        public int MemberCount { get; set; }

        /// <summary>
        /// Alliance power.
        /// </summary>
        public long Power { get; set; }
        /// <summary>
        /// Alliance memorial title.
        /// </summary>
        public MemorialTitleOutline MemorialTitle { get; set; }
        /// <summary>
        /// Indicate whether you need the approval of manager.
        /// True means that the approval of manager is necessary,
        /// otherwise, no approval of the manager, it can be immediately join.
        /// </summary>
        public bool? RequiresApproval { get; set; }
        /// <summary>
        /// Language code.
        /// </summary>
        public string LanguageCode { get; set; }

        public AllianceOutline() {
        }

        public AllianceOutline(AllianceSummary summary, int allianceMasterId, string nameForCompatibility, string recruitmentComment, long exp, int memberCount, long power, MemorialTitleOutline memorialTitle, bool? requiresApproval, string languageCode) {
            Summary = summary;
            AllianceMasterId = allianceMasterId;
            NameForCompatibility = nameForCompatibility;
            RecruitmentComment = recruitmentComment;
            Exp = exp;
            MemberCount = memberCount;
            Power = power;
            MemorialTitle = memorialTitle;
            RequiresApproval = requiresApproval;
            LanguageCode = languageCode;
        }

        /// <summary>
        /// Field 2 is serialized as "name" but maps to NameForCompatibility. Keep the index order
        /// in step with Get and Set.
        /// </summary>
        static AllianceOutline() {
            var fields = new[] {
                new RecordFieldInfo(typeof(AllianceSummary), "summary", 0, false),
                new RecordFieldInfo(typeof(int), "alliance_master_id", 1, true),
                new RecordFieldInfo(typeof(string), "name", 2, false),
                new RecordFieldInfo(typeof(string), "recruitment_comment", 3, false),
                new RecordFieldInfo(typeof(long), "exp", 4, true),
                new RecordFieldInfo(typeof(int), "member_count", 5, true),
                new RecordFieldInfo(typeof(long), "power", 6, true),
                new RecordFieldInfo(typeof(MemorialTitleOutline), "memorial_title", 7, false),
                new RecordFieldInfo(typeof(bool?), "requires_approval", 8, true),
                new RecordFieldInfo(typeof(string), "language_code", 9, false),
            };
            TypeRepository.Register(typeof(AllianceOutline),
                new ComplexTypeInfo(typeof(AllianceOutline), fields, -1942915229, () => new AllianceOutline(), (Func<object, IRecordAccessor>)null));
        }

        object IRecordAccessor.Get(int index) {
            switch (index) {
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
                default: return null;
            }
        }

        /// <summary>
        /// Numeric access covers only fields 1, 4, 5, 6 and 8. Other indexes return the default
        /// Number.
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index) {
            switch (index) {
                case 1: return (Number)AllianceMasterId;
                case 4: return (Number)Exp;
                case 5: return (Number)MemberCount;
                case 6: return (Number)Power;
                case 8: return (Number)RequiresApproval;
                default: return default(Number);
            }
        }

        void IRecordAccessor.Set(int index, object value) {
            switch (index) {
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

        void IRecordNumberAccessor.SetNumber(int index, Number value) {
            switch (index) {
                case 1: AllianceMasterId = (int)value; break;
                case 4: Exp = (long)value; break;
                case 5: MemberCount = (int)value; break;
                case 6: Power = (long)value; break;
                case 8: RequiresApproval = (bool?)value; break;
            }
        }

        private MasterRepository MasterRepository => _masters;

        /// <summary>
        /// Only stored, not passed to Summary or MemorialTitle.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository) {
            _masters = repository;
        }

        /// <summary>
        /// Alliance master.
        /// </summary>
        public AllianceMaster AllianceMaster => MasterRepository.GetAlliance(AllianceMasterId);

        /// <summary>
        /// Language master.
        /// </summary>
        public LanguageMaster LanguageMaster => MasterRepository.GetLanguage(LanguageCode);

        /// <summary>
        /// Whether the alliance dominates the crystal castle; null when not told.
        /// </summary>
        public bool? CrystalCastleDominated { get; set; }
    }
}
