/*
 * Describes a trigger condition on a hero status: a required HeroStatusType plus two optional
 * ratios, one for battle and one for boss. The static constructor registers four fields in the
 * order exists, status_type, battle_increments_ratio, boss_increments_ratio, and the Get and Set
 * switches use those same indices 0 to 3. Deserialization goes through New, which calls the
 * parameterless constructor, and then fills each field with Set.
 */
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    [DiscriminatedType(DramaTriggerConditionType.HeroStatusType)]
    public class DramaTriggerConditionHeroStatusType : DramaTriggerCondition, IRecordAccessor
    {
        public override DramaTriggerConditionType Discriminator => DramaTriggerConditionType.HeroStatusType;

        public HeroStatusType StatusType { get; set; }

        /// <summary>
        /// Null means no battle ratio was given; it can be absent independently of
        /// BossIncrementsRatio.
        /// </summary>
        public int? BattleIncrementsRatio { get; set; }

        public int? BossIncrementsRatio { get; set; }

        public DramaTriggerConditionHeroStatusType()
        { // DO NOT USE! This constructor can use only when data is deserialized.
        }
        
        public DramaTriggerConditionHeroStatusType(bool exists, HeroStatusType statusType, int? battleIncrementsRatio, int? bossIncrementsRatio)
        {
            Exists = exists;
            StatusType = statusType;
            BattleIncrementsRatio = battleIncrementsRatio;
            BossIncrementsRatio = bossIncrementsRatio;
        }

        /// <summary>
        /// Every property is copied by value, so the new condition is independent of x.
        /// </summary>
        public DramaTriggerConditionHeroStatusType(DramaTriggerConditionHeroStatusType x) : this(x.Exists, x.StatusType, x.BattleIncrementsRatio, x.BossIncrementsRatio)
        {
        }

        static DramaTriggerConditionHeroStatusType()
        {
            var fields = new[]
            {
                new RecordFieldInfo(typeof(bool), "exists", 0),
                new RecordFieldInfo(typeof(HeroStatusType), "status_type", 1),
                new RecordFieldInfo(typeof(int?), "battle_increments_ratio", 2),
                new RecordFieldInfo(typeof(int?), "boss_increments_ratio", 3),
            };
            TypeRepository.Register(typeof(DramaTriggerConditionHeroStatusType),
                new MergedChildTypeInfo(typeof(DramaTriggerConditionHeroStatusType), fields, -277536454, New, 6, null));
        }

        private static DramaTriggerConditionHeroStatusType New() => new DramaTriggerConditionHeroStatusType();

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Exists;
                case 1: return StatusType;
                case 2: return BattleIncrementsRatio;
                case 3: return BossIncrementsRatio;
                default: return null;
            }
        }

        /// <summary>
        /// Cases 2 and 3 accept null, since casting null to int? gives null and clears the ratio,
        /// whereas case 0 throws on null because a bool cannot be unboxed from it.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Exists = (bool)value; break;
                case 1: StatusType = (HeroStatusType)value; break;
                case 2: BattleIncrementsRatio = (int?)value; break;
                case 3: BossIncrementsRatio = (int?)value; break;
            }
        }
    }
}
