/*
 * Alliance settings stored as one kind of SmallMaster, whose Discriminator is fixed to
 * SmallMasterType.Alliance. It holds a daily support-ticket cap, optional reset times, level and
 * authority tables, and the minimum stronghold grade needed to create an alliance. It registers
 * through MergedChildTypeInfo so record code can create it with New and reach six fields by index,
 * where index 0 is the Id member it inherits. The constructors deep-clone every array element; Set
 * stores the arrays exactly as passed.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using System;
using System.Linq;
using System.Collections.Generic;

namespace Belsavio.DataModels
{
    /// <summary>
    /// アライアンスの設定
    /// </summary>
    public class SmallMasterAlliance : SmallMaster, IRecordAccessor
    {
        /// <summary>
        /// 小規模なマスタの種類
        /// </summary>
        public override SmallMasterType Discriminator
        {
            // Returns a constant, so every instance reports Alliance regardless of its field
            // values.
            get { return SmallMasterType.Alliance; }
        }

        /// <summary>
        /// 1日あたりの支援チケットの最大回収可能数
        /// </summary>
        public int MaxSupportCount { get; set; }
        /// <summary>
        /// 贈与リセット時刻（日本標準時で記述）
        /// </summary>
        public TimeOfDay[] ResetTimes { get; set; }
        /// <summary>
        /// アライアンスのレベルの設定
        /// </summary>
        public AllianceLevelMaster[] LevelMasters { get; set; }
        /// <summary>
        /// アライアンスメンバーの権限
        /// </summary>
        public AllianceAuthorityMaster[] AuthorityMasters { get; set; }
        /// <summary>
        /// アライアンスを作成するのに必要な要塞のグレードの最低値
        /// </summary>
        public int StrongholdGradeForCreation { get; set; }

        public SmallMasterAlliance()
        {
        }

        public SmallMasterAlliance(int id, int maxSupportCount, IEnumerable<TimeOfDay> resetTimes, IEnumerable<AllianceLevelMaster> levelMasters, IEnumerable<AllianceAuthorityMaster> authorityMasters, int strongholdGradeForCreation)
        {
            // Level and authority tables are required. Reset times are optional: a null resetTimes
            // leaves ResetTimes null rather than empty.
            if (levelMasters == null) throw new ArgumentNullException("levelMasters");
            if (authorityMasters == null) throw new ArgumentNullException("authorityMasters");
            Id = id;
            MaxSupportCount = maxSupportCount;
            // Each element of the three sequences is cloned with DeepClone into a new array, so
            // the instance shares no element objects with the caller.
            if (resetTimes != null) ResetTimes = resetTimes.Select(a => a.DeepClone()).ToArray();
            LevelMasters = levelMasters.Select(a => a.DeepClone()).ToArray();
            AuthorityMasters = authorityMasters.Select(a => a.DeepClone()).ToArray();
            StrongholdGradeForCreation = strongholdGradeForCreation;
        }

        /// <summary>
        /// Chains to the full constructor, so a copy deep-clones every array and keeps a null
        /// ResetTimes null. A source with a null LevelMasters or AuthorityMasters throws
        /// ArgumentNullException.
        /// </summary>
        public SmallMasterAlliance(SmallMasterAlliance x) : this(x.Id, x.MaxSupportCount, x.ResetTimes, x.LevelMasters, x.AuthorityMasters, x.StrongholdGradeForCreation)
        {
        }

        static SmallMasterAlliance()
        {
            // The order of this field list, from id at 0 to stronghold_grade_for_creation at 5,
            // must match the case numbers in Get and Set.
            TypeRepository.Register(typeof(SmallMasterAlliance),
                                    new MergedChildTypeInfo(typeof(SmallMasterAlliance),
                                                            new[]
                                                            {
                                                                new RecordFieldInfo(typeof(int), "id", 0),
                                                                new RecordFieldInfo(typeof(int), "max_support_count", 1),
                                                                new RecordFieldInfo(typeof(TimeOfDay[]), "reset_times", 2),
                                                                new RecordFieldInfo(typeof(AllianceLevelMaster[]), "level_masters", 3),
                                                                new RecordFieldInfo(typeof(AllianceAuthorityMaster[]), "authority_masters", 4),
                                                                new RecordFieldInfo(typeof(int), "stronghold_grade_for_creation", 5),
                                                            },
                                                            954730591,
                                                            New,
                                                            5,
                                                            null));
        }

        private static SmallMasterAlliance New()
        {
            return new SmallMasterAlliance();
        }

        object IRecordAccessor.Get(int index)
        {
            // Returns the array references directly, not clones. Indices outside 0 to 5 give null.
            switch (index)
            {
                case 0:
                    return Id;
                case 1:
                    return MaxSupportCount;
                case 2:
                    return ResetTimes;
                case 3:
                    return LevelMasters;
                case 4:
                    return AuthorityMasters;
                case 5:
                    return StrongholdGradeForCreation;
                default:
                    return null;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            // Integer indices unbox their value, so a null there throws. Array indices accept null
            // and store it. Unknown indices change nothing.
            switch (index)
            {
                case 0:
                    Id = (int)value;
                    break;
                case 1:
                    MaxSupportCount = (int)value;
                    break;
                case 2:
                    ResetTimes = (TimeOfDay[])value;
                    break;
                case 3:
                    LevelMasters = (AllianceLevelMaster[])value;
                    break;
                case 4:
                    AuthorityMasters = (AllianceAuthorityMaster[])value;
                    break;
                case 5:
                    StrongholdGradeForCreation = (int)value;
                    break;
            }
        }
    }
}
