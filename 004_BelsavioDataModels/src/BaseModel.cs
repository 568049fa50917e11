/*
 * Five record classes share one pattern. Each one registers a field schema with TypeRepository in
 * its static constructor. Each one also exposes its properties by position through
 * IRecordAccessor.Get and Set. The index in each RecordFieldInfo matches the case of the same
 * number in both switches, so a generic reader can build an empty object through the registered
 * New factory and fill it field by field. Each class also has a full-value constructor and a copy
 * constructor that forwards to it. Those constructors deep-clone elements of nested record arrays
 * and copy enum arrays with ToArray.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    /// <summary>
    /// Record for one soldier kind, with 22 indexed fields (0–21) covering stats, cost arrays,
    /// healing data, conditions, and strength and weakness type lists.
    /// </summary>
    public class SoldierMaster : IRecordAccessor, IIdentifiable
    {
        /// <summary>
        /// Explicit implementation, visible only through IIdentifiable, that converts the integer
        /// Id to Identity with an explicit cast, so a change to Id is seen here at once.
        /// </summary>
        Identity IIdentifiable.Id
        {
            get { return (Identity)Id; }
        }

        public int Id { get; set; }

        public string Name { get; set; }

        public int Tier { get; set; }

        public int ImageId { get; set; }

        public SoldierType Type { get; set; }

        public string Description { get; set; }

        public int AttackLevel { get; set; }

        public int DefenseLevel { get; set; }

        public int LifeLevel { get; set; }

        public int MarchSpeed { get; set; }

        public int HourlyOutgo { get; set; }

        public int Power { get; set; }

        public int Payload { get; set; }

        /// <summary>
        /// The array properties may be null. The full constructor leaves them null when given null,
        /// and a parameterless instance starts with them null.
        /// </summary>
        public ParameterIndexedValue[] Costs { get; set; }

        public ParameterIndexedValue[] HealingCosts { get; set; }

        public double HealingSeconds { get; set; }

        public ParameterIndexedValue[] LightModeHealingCosts { get; set; }

        public double LightModeHealingSeconds { get; set; }

        public int CreationSeconds { get; set; }

        public ConditionAbilityNode[] RequiredConditions { get; set; }

        public SoldierType[] Strengths { get; set; }

        public SoldierType[] Weaknesses { get; set; }

        /// <summary>
        /// Leaves every property at its default (zeros, nulls, default SoldierType); New relies on
        /// this for an empty record that Set fills afterwards.
        /// </summary>
        public SoldierMaster()
        {
        }

        /// <summary>
        /// Scalars are assigned directly. Each collection argument is copied into a new array only
        /// when it is not null, so a null argument leaves the property null rather than an empty
        /// array.
        /// </summary>
        public SoldierMaster
            (
            int id,
            string name,
            int tier,
            int imageId,
            SoldierType type,
            string description,
            int attackLevel,
            int defenseLevel,
            int lifeLevel,
            int marchSpeed,
            int hourlyOutgo,
            int power,
            int payload,
            IEnumerable<ParameterIndexedValue> costs,
            IEnumerable<ParameterIndexedValue> healingCosts,
            double healingSeconds,
            IEnumerable<ParameterIndexedValue> lightModeHealingCosts,
            double lightModeHealingSeconds,
            int creationSeconds,
            IEnumerable<ConditionAbilityNode> requiredConditions,
            IEnumerable<SoldierType> strengths,
            IEnumerable<SoldierType> weaknesses
            )
        {
            this.Id = id;
            this.Name = name;
            this.Tier = tier;
            this.ImageId = imageId;
            this.Type = type;
            this.Description = description;
            this.AttackLevel = attackLevel;
            this.DefenseLevel = defenseLevel;
            this.LifeLevel = lifeLevel;
            this.MarchSpeed = marchSpeed;
            this.HourlyOutgo = hourlyOutgo;
            this.Power = power;
            this.Payload = payload;
            if (costs != null)
            {
                // Each element is DeepCloned, so the new instance shares no ParameterIndexedValue
                // objects with the source sequence; the same holds for the three arrays below.
                this.Costs = costs.Select(a => a.DeepClone()).ToArray();
            }
            if (healingCosts != null)
            {
                this.HealingCosts = healingCosts.Select(a => a.DeepClone()).ToArray();
            }
            this.HealingSeconds = healingSeconds;
            if (lightModeHealingCosts != null)
            {
                this.LightModeHealingCosts = lightModeHealingCosts.Select(a => a.DeepClone()).ToArray();
            }
            this.LightModeHealingSeconds = lightModeHealingSeconds;
            this.CreationSeconds = creationSeconds;
            if (requiredConditions != null)
            {
                this.RequiredConditions = requiredConditions.Select(a => a.DeepClone()).ToArray();
            }
            if (strengths != null)
            {
                // SoldierType values are enums, so ToArray alone gives an independent array and no
                // per-element clone is needed.
                this.Strengths = strengths.ToArray();
            }
            if (weaknesses != null)
            {
                this.Weaknesses = weaknesses.ToArray();
            }
        }

        /// <summary>
        /// Copy constructor: passing x's arrays through the full constructor means the copy gets
        /// fresh arrays and cloned elements, while null arrays in x stay null in the copy.
        /// </summary>
        public SoldierMaster(SoldierMaster x)
            : this(
            x.Id,
            x.Name,
            x.Tier,
            x.ImageId,
            x.Type,
            x.Description,
            x.AttackLevel,
            x.DefenseLevel,
            x.LifeLevel,
            x.MarchSpeed,
            x.HourlyOutgo,
            x.Power,
            x.Payload,
            x.Costs,
            x.HealingCosts,
            x.HealingSeconds,
            x.LightModeHealingCosts,
            x.LightModeHealingSeconds,
            x.CreationSeconds,
            x.RequiredConditions,
            x.Strengths,
            x.Weaknesses
            )
        {
        }

        #region 定義
        /// <summary>
        /// The CLR runs this once, on the first instance creation or static member access; a bare
        /// typeof(SoldierMaster) does not trigger it, so the schema is registered only after the
        /// type has been touched.
        /// </summary>
        static SoldierMaster()
        {
            // The names are the snake_case field keys, and the third argument is the slot used by
            // Get and Set. Renumbering or reordering an entry without changing the matching switch
            // cases would read or write the wrong property.
            TypeRepository.Register(
                typeof(SoldierMaster),
                new ComplexTypeInfo(
                    typeof(SoldierMaster),
                    new[]
                    {
                        new RecordFieldInfo(typeof(int), "id", 0),
                        new RecordFieldInfo(typeof(string), "name", 1),
                        new RecordFieldInfo(typeof(int), "tier", 2),
                        new RecordFieldInfo(typeof(int), "image_id", 3),
                        new RecordFieldInfo(typeof(SoldierType), "type", 4),
                        new RecordFieldInfo(typeof(string), "description", 5),
                        new RecordFieldInfo(typeof(int), "attack_level", 6),
                        new RecordFieldInfo(typeof(int), "defense_level", 7),
                        new RecordFieldInfo(typeof(int), "life_level", 8),
                        new RecordFieldInfo(typeof(int), "march_speed", 9),
                        new RecordFieldInfo(typeof(int), "hourly_outgo", 10),
                        new RecordFieldInfo(typeof(int), "power", 11),
                        new RecordFieldInfo(typeof(int), "payload", 12),
                        new RecordFieldInfo(typeof(ParameterIndexedValue[]), "costs", 13),
                        new RecordFieldInfo(typeof(ParameterIndexedValue[]), "healing_costs", 14),
                        new RecordFieldInfo(typeof(double), "healing_seconds", 15),
                        new RecordFieldInfo(typeof(ParameterIndexedValue[]), "light_mode_healing_costs", 16),
                        new RecordFieldInfo(typeof(double), "light_mode_healing_seconds", 17),
                        new RecordFieldInfo(typeof(int), "creation_seconds", 18),
                        new RecordFieldInfo(typeof(ConditionAbilityNode[]), "required_conditions", 19),
                        new RecordFieldInfo(typeof(SoldierType[]), "strengths", 20),
                        new RecordFieldInfo(typeof(SoldierType[]), "weaknesses", 21)
                    },
                    -1341182231,
                    New,
                    null));
        }

        /// <summary>
        /// Handed to ComplexTypeInfo as the factory for a blank instance. It returns a new object
        /// on each call.
        /// </summary>
        private static SoldierMaster New()
        {
            return new SoldierMaster();
        }

        /// <summary>
        /// Positional read: value-type properties come back boxed, and arrays and strings come back
        /// as the same references the object holds.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Id;
                case 1: return Name;
                case 2: return Tier;
                case 3: return ImageId;
                case 4: return Type;
                case 5: return Description;
                case 6: return AttackLevel;
                case 7: return DefenseLevel;
                case 8: return LifeLevel;
                case 9: return MarchSpeed;
                case 10: return HourlyOutgo;
                case 11: return Power;
                case 12: return Payload;
                case 13: return Costs;
                case 14: return HealingCosts;
                case 15: return HealingSeconds;
                case 16: return LightModeHealingCosts;
                case 17: return LightModeHealingSeconds;
                case 18: return CreationSeconds;
                case 19: return RequiredConditions;
                case 20: return Strengths;
                case 21: return Weaknesses;
                // An index outside 0–21 yields null instead of throwing, which callers cannot tell
                // apart from a genuinely null string or array field.
                default: return null;
            }
        }

        /// <summary>
        /// Each cast is an unbox or reference cast to the exact property type. A boxed long for an
        /// int slot throws InvalidCastException, and null for an int, double or enum slot throws
        /// NullReferenceException; strings and arrays accept null.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Id = (int)value; break;
                case 1: Name = (string)value; break;
                case 2: Tier = (int)value; break;
                case 3: ImageId = (int)value; break;
                case 4: Type = (SoldierType)value; break;
                case 5: Description = (string)value; break;
                case 6: AttackLevel = (int)value; break;
                case 7: DefenseLevel = (int)value; break;
                case 8: LifeLevel = (int)value; break;
                case 9: MarchSpeed = (int)value; break;
                case 10: HourlyOutgo = (int)value; break;
                case 11: Power = (int)value; break;
                case 12: Payload = (int)value; break;
                // The array is stored by reference with no cloning, so later changes to the
                // caller's array show up in this record.
                case 13: Costs = (ParameterIndexedValue[])value; break;
                case 14: HealingCosts = (ParameterIndexedValue[])value; break;
                case 15: HealingSeconds = (double)value; break;
                case 16: LightModeHealingCosts = (ParameterIndexedValue[])value; break;
                case 17: LightModeHealingSeconds = (double)value; break;
                case 18: CreationSeconds = (int)value; break;
                case 19: RequiredConditions = (ConditionAbilityNode[])value; break;
                case 20: Strengths = (SoldierType[])value; break;
                // Any other index falls through the switch and the value is silently ignored.
                case 21: Weaknesses = (SoldierType[])value; break;
            }
        }
        #endregion
    }

    /// <summary>
    /// Record pairing a target SoldierType with an integer value, registered as a two-field schema
    /// with slots 0 and 1.
    /// </summary>
    public class SoldierStrength : IRecordAccessor
    {
        public SoldierType Target { get; set; }

        public int Value { get; set; }

        public SoldierStrength()
        {
        }

        public SoldierStrength(
            SoldierType target,
            int value)
        {
            this.Target = target;
            this.Value = value;
        }

        /// <summary>
        /// Copy constructor: both fields are value types, so the copy is fully independent.
        /// </summary>
        public SoldierStrength(SoldierStrength x)
            : this(x.Target, x.Value)
        {
        }

        #region 定義
        static SoldierStrength()
        {
            // Same registration pattern as SoldierMaster. The field order target (0) and value (1)
            // must match the Get and Set cases below.
            TypeRepository.Register(
                typeof(SoldierStrength),
                new ComplexTypeInfo(
                    typeof(SoldierStrength),
                    new[]
                    {
                        new RecordFieldInfo(typeof(SoldierType), "target", 0),
                        new RecordFieldInfo(typeof(int), "value", 1)
                    },
                    -1497244682,
                    New,
                    null));
        }

        private static SoldierStrength New()
        {
            return new SoldierStrength();
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Target;
                case 1: return Value;
                default: return null;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                // Unboxing needs a boxed SoldierType or a boxed value of its underlying type; null
                // throws.
                case 0: Target = (SoldierType)value; break;
                case 1: Value = (int)value; break;
            }
        }
        #endregion
    }

    /// <summary>
    /// Single-field record holding an integer stay_of_execution value at slot 0.
    /// </summary>
    public class StrongholdGradeMaster : IRecordAccessor
    {
        public int StayOfExecution { get; set; }

        public StrongholdGradeMaster()
        {
        }

        public StrongholdGradeMaster(int stayOfExecution)
        {
            this.StayOfExecution = stayOfExecution;
        }

        public StrongholdGradeMaster(StrongholdGradeMaster x)
            : this(x.StayOfExecution)
        {
        }

        #region 定義
        static StrongholdGradeMaster()
        {
            TypeRepository.Register(
                typeof(StrongholdGradeMaster),
                new ComplexTypeInfo(
                    typeof(StrongholdGradeMaster),
                    new[]
                    {
                        new RecordFieldInfo(typeof(int), "stay_of_execution", 0)
                    },
                    195635905,
                    New,
                    null));
        }

        private static StrongholdGradeMaster New()
        {
            return new StrongholdGradeMaster();
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                // There is no default branch: any index other than 0 leaves the switch and reaches
                // the return null after it, matching the default-null behavior of the other
                // records.
                case 0: return StayOfExecution;
            }
            return null;
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                // Indexes other than 0 are ignored, so writing slot 1 has no effect and raises no
                // error.
                case 0: StayOfExecution = (int)value; break;
            }
        }
        #endregion
    }

    /// <summary>
    /// Record holding a member count and an array of SummonBonusItem entries, registered with slots
    /// 0 and 1.
    /// </summary>
    public class SummonBonus : IRecordAccessor
    {
        public int MemberCount { get; set; }

        public SummonBonusItem[] Items { get; set; }

        public SummonBonus()
        {
        }

        /// <summary>
        /// Items are cloned one by one with DeepClone, so a SummonBonus built from another sequence
        /// does not share item objects with it. A null sequence leaves Items null.
        /// </summary>
        public SummonBonus(
            int memberCount,
            IEnumerable<SummonBonusItem> items)
        {
            this.MemberCount = memberCount;
            if (items != null)
            {
                this.Items = items.Select(a => a.DeepClone()).ToArray();
            }
        }

        /// <summary>
        /// Copy constructor: because x.Items goes through the cloning constructor, for example a
        /// source with three items gives a copy with three new, separately cloned items.
        /// </summary>
        public SummonBonus(SummonBonus x)
            : this(x.MemberCount, x.Items)
        {
        }

        #region 定義
        static SummonBonus()
        {
            TypeRepository.Register(
                typeof(SummonBonus),
                new ComplexTypeInfo(
                    typeof(SummonBonus),
                    new[]
                    {
                        new RecordFieldInfo(typeof(int), "member_count", 0),
                        new RecordFieldInfo(typeof(SummonBonusItem[]), "items", 1)
                    },
                    1207461854,
                    New,
                    null));
        }

        private static SummonBonus New()
        {
            return new SummonBonus();
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return MemberCount;
                // Returns the live array reference, so a caller that edits it edits this record's
                // items.
                case 1: return Items;
            }
            return null;
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: MemberCount = (int)value; break;
                // Stores the given array as-is, unlike the constructor, which clones each element.
                case 1: Items = (SummonBonusItem[])value; break;
            }
        }
        #endregion
    }

    /// <summary>
    /// Record of three integer fields, with slots 0–2 keyed lottery_reward_display_master_id,
    /// probability and lottery_count.
    /// </summary>
    public class SummonBonusItem : IRecordAccessor
    {
        public int LotteryRewardDisplayMasterId { get; set; }

        public int Probability { get; set; }

        public int LotteryCount { get; set; }

        public SummonBonusItem()
        {
        }

        public SummonBonusItem(
            int lotteryRewardDisplayMasterId,
            int probability,
            int lotteryCount)
        {
            this.LotteryRewardDisplayMasterId = lotteryRewardDisplayMasterId;
            this.Probability = probability;
            this.LotteryCount = lotteryCount;
        }

        /// <summary>
        /// Copy constructor: all three fields are ints, so copying by value gives an independent
        /// instance.
        /// </summary>
        public SummonBonusItem(SummonBonusItem x)
            : this(x.LotteryRewardDisplayMasterId, x.Probability, x.LotteryCount)
        {
        }

        #region 定義
        static SummonBonusItem()
        {
            // The field keys and slots registered here must stay in step with the three cases in
            // Get and Set below.
            TypeRepository.Register(
                typeof(SummonBonusItem),
                new ComplexTypeInfo(
                    typeof(SummonBonusItem),
                    new[]
                    {
                        new RecordFieldInfo(typeof(int), "lottery_reward_display_master_id", 0),
                        new RecordFieldInfo(typeof(int), "probability", 1),
                        new RecordFieldInfo(typeof(int), "lottery_count", 2)
                    },
                    606892655,
                    New,
                    null));
        }

        private static SummonBonusItem New()
        {
            return new SummonBonusItem();
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return LotteryRewardDisplayMasterId;
                case 1: return Probability;
                case 2: return LotteryCount;
                // An index above 2, or a negative one, returns null.
                default: return null;
            }
        }

        /// <summary>
        /// Each case unboxes to int, so null or a non-int boxed value throws, and an unknown index
        /// leaves the record unchanged.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: LotteryRewardDisplayMasterId = (int)value; break;
                case 1: Probability = (int)value; break;
                case 2: LotteryCount = (int)value; break;
            }
        }
        #endregion
    }
}
