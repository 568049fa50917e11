/*
 * Describes one alliance level from master data: the exp needed to pass it, the member cap and a
 * help reward image. Only those three fields are registered and moved through the record
 * accessors. Level and CurrentLevelExp are not serialized and stay 0 until Resolve fills them.
 * AllianceOutline picks a level by comparing its Exp with RequiredExp, then reads Level and
 * CurrentLevelExp, so those values depend on Resolve having run.
 */
using System;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels {
    /// <summary>
    /// Master of a alliance level.
    /// </summary>
    /// <remarks>
    /// Maximum level alliance doesn't have a 'RequiredExp'.
    /// </remarks>
    public class AllianceLevelMaster : IRecordAccessor, IRecordNumberAccessor {
        /// <summary>
        /// Takes the level number and the master of the level below. With levels requiring 100 and
        /// 250 exp, level 1 (prev null) gets CurrentLevelExp 0 and level 2 gets 100. A prev whose
        /// RequiredExp is null also gives 0.
        /// </summary>
        internal void Resolve(int level, AllianceLevelMaster prev) {
            Level = level;
            CurrentLevelExp = prev?.RequiredExp ?? 0;
        }

        /// <summary>
        /// This Alliance Level.
        /// </summary>
        public int Level { get; private set; }
        /// <summary>
        /// Current level alliance exp.
        /// </summary>
        public long CurrentLevelExp { get; private set; }
        /// <summary>
        /// Next level required alliance exp.
        /// </summary>
        public long? RequiredExp { get; set; }
        /// <summary>
        /// Maximum member count of this alliance leveled as LevelMaster.Level.
        /// </summary>
        public int MaxAllianceMembers { get; set; }
        /// <summary>
        /// Help reward image id.
        /// </summary>
        public int HelpRewardImageId { get; set; }

        public AllianceLevelMaster() {
        }

        public AllianceLevelMaster(long? requiredExp, int maxAllianceMembers, int helpRewardImageId) {
            RequiredExp = requiredExp;
            MaxAllianceMembers = maxAllianceMembers;
            HelpRewardImageId = helpRewardImageId;
        }

        /// <summary>
        /// Every field is flagged true and every index is handled by GetNumber and SetNumber,
        /// unlike the classes holding strings or objects.
        /// </summary>
        static AllianceLevelMaster() {
            var fields = new[] {
                new RecordFieldInfo(typeof(long?), "required_exp", 0, true),
                new RecordFieldInfo(typeof(int), "max_alliance_members", 1, true),
                new RecordFieldInfo(typeof(int), "help_reward_image_id", 2, true),
            };
            TypeRepository.Register(typeof(AllianceLevelMaster),
                new ComplexTypeInfo(typeof(AllianceLevelMaster), fields, 56102437, () => new AllianceLevelMaster(), (Func<object, IRecordAccessor>)null));
        }

        object IRecordAccessor.Get(int index) {
            switch (index) {
                case 0: return RequiredExp;
                case 1: return MaxAllianceMembers;
                case 2: return HelpRewardImageId;
                default: return null;
            }
        }

        Number IRecordNumberAccessor.GetNumber(int index) {
            switch (index) {
                case 0: return (Number)RequiredExp;
                case 1: return (Number)MaxAllianceMembers;
                case 2: return (Number)HelpRewardImageId;
                default: return default(Number);
            }
        }

        void IRecordAccessor.Set(int index, object value) {
            switch (index) {
                // A null or boxed long is accepted, but a boxed int throws InvalidCastException
                // because unboxing needs the exact type.
                case 0: RequiredExp = (long?)value; break;
                case 1: MaxAllianceMembers = (int)value; break;
                case 2: HelpRewardImageId = (int)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value) {
            switch (index) {
                case 0: RequiredExp = (long?)value; break;
                case 1: MaxAllianceMembers = (int)value; break;
                case 2: HelpRewardImageId = (int)value; break;
            }
        }
    }
}
