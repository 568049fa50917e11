/*
 * Holds one soldier definition: identity, tier, image, SoldierType, combat levels, speed, upkeep,
 * power, payload, cost and healing lists, timings, required conditions, and the types it is strong
 * or weak against. Generic record code reads and writes all 22 properties by the indices 0 to 21
 * fixed in the static constructor's registration. The numeric subset, flagged true there, is also
 * reachable through GetNumber and SetNumber. The object can be looked up by identity through
 * IIdentifiable. After loading, SetRepository must be called to hand a MasterRepository to the
 * record and to its RequiredConditions.
 */
using System;
using System.Linq;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio.Inventories;

// THIS IS GENERATED CODE from Table 'SoldierMaster'.

namespace Belsavio.DataModels
{
    /// <summary>
    /// Reached in two ways: directly through its public properties, and through the explicit
    /// interface members below, which only resolve when the object is referenced as
    /// IRecordAccessor, IRecordNumberAccessor, IIdentifiable or IDependent.
    /// </summary>
    public class SoldierMaster:global::GeneratedCommon.Reflection.IRecordAccessor, global::GeneratedCommon.Reflection.IRecordNumberAccessor, global::WelneLio.Inventories.IIdentifiable, global::GeneratedCommon.IDependent<Belsavio.DataModels.MasterRepository>
    {
        public int Id { get; set; }        
        public string Name { get; set; }        
        public int Tier { get; set; }        
        public int ImageId { get; set; }        
        public global::Belsavio.DataModels.SoldierType Type { get; set; }        
        public string Description { get; set; }        
        public int AttackLevel { get; set; }        
        public int DefenseLevel { get; set; }        
        public int LifeLevel { get; set; }        
        public int MarchSpeed { get; set; }        
        public int HourlyOutgo { get; set; }        
        public int Power { get; set; }        
        public int Payload { get; set; }        
        /// <summary>
        /// Costs, HealingCosts and LightModeHealingCosts are arrays that may be null; they have no
        /// numeric index and travel only through Get and Set.
        /// </summary>
        public global::Belsavio.DataModels.ParameterIndexedValue[] Costs { get; set; }        
        public global::Belsavio.DataModels.ParameterIndexedValue[] HealingCosts { get; set; }        
        /// <summary>
        /// The two healing durations are doubles, while CreationSeconds is an int; keep the casts
        /// in Set and SetNumber matching these types.
        /// </summary>
        public double HealingSeconds { get; set; }        
        public global::Belsavio.DataModels.ParameterIndexedValue[] LightModeHealingCosts { get; set; }        
        public double LightModeHealingSeconds { get; set; }        
        public int CreationSeconds { get; set; }        
        /// <summary>
        /// This is the only array that SetRepository forwards the repository to.
        /// </summary>
        public global::Belsavio.DataModels.ConditionAbilityNode[] RequiredConditions { get; set; }        
        public global::Belsavio.DataModels.SoldierType[] Strengths { get; set; }        
        public global::Belsavio.DataModels.SoldierType[] Weaknesses { get; set; }        
        /// <summary>
        /// The registration factory uses this constructor and leaves every array null until Set
        /// fills it.
        /// </summary>
        public SoldierMaster() {}
        /// <summary>
        /// The parameters follow the same order as the indices 0 to 21, which makes it easier to
        /// check against the registration.
        /// </summary>
        public SoldierMaster(int id, string name, int tier, int imageId, global::Belsavio.DataModels.SoldierType type, string description, int attackLevel, int defenseLevel, int lifeLevel, int marchSpeed, int hourlyOutgo, int power, int payload, global::Belsavio.DataModels.ParameterIndexedValue[] costs, global::Belsavio.DataModels.ParameterIndexedValue[] healingCosts, double healingSeconds, global::Belsavio.DataModels.ParameterIndexedValue[] lightModeHealingCosts, double lightModeHealingSeconds, int creationSeconds, global::Belsavio.DataModels.ConditionAbilityNode[] requiredConditions, global::Belsavio.DataModels.SoldierType[] strengths, global::Belsavio.DataModels.SoldierType[] weaknesses)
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
            this.Costs = costs;
            this.HealingCosts = healingCosts;
            this.HealingSeconds = healingSeconds;
            this.LightModeHealingCosts = lightModeHealingCosts;
            this.LightModeHealingSeconds = lightModeHealingSeconds;
            this.CreationSeconds = creationSeconds;
            this.RequiredConditions = requiredConditions;
            this.Strengths = strengths;
            this.Weaknesses = weaknesses;
        }
        static SoldierMaster()
        {
            // The indices in this array are the same ones used by the four switches below. The
            // true flag marks exactly the int, enum and double fields (0, 2 to 4, 6 to 12, 15, 17
            // and 18), and those are the cases that GetNumber and SetNumber handle. Adding a field
            // means adding it here, in the constructor and in each switch that fits its type, with
            // the next free index.
            global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(Belsavio.DataModels.SoldierMaster), new global::GeneratedCommon.Reflection.ComplexTypeInfo(typeof(Belsavio.DataModels.SoldierMaster), new global::GeneratedCommon.Reflection.RecordFieldInfo[] { new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "id", 0, true), new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(string), "name", 1, false), new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "tier", 2, true), new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "image_id", 3, true), new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::Belsavio.DataModels.SoldierType), "type", 4, true), new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(string), "description", 5, false), new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "attack_level", 6, true), new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "defense_level", 7, true), new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "life_level", 8, true), new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "march_speed", 9, true), new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "hourly_outgo", 10, true), new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "power", 11, true), new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "payload", 12, true), new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::Belsavio.DataModels.ParameterIndexedValue[]), "costs", 13, false), new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::Belsavio.DataModels.ParameterIndexedValue[]), "healing_costs", 14, false), new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(double), "healing_seconds", 15, true), new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::Belsavio.DataModels.ParameterIndexedValue[]), "light_mode_healing_costs", 16, false), new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(double), "light_mode_healing_seconds", 17, true), new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "creation_seconds", 18, true), new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::Belsavio.DataModels.ConditionAbilityNode[]), "required_conditions", 19, false), new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::Belsavio.DataModels.SoldierType[]), "strengths", 20, false), new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::Belsavio.DataModels.SoldierType[]), "weaknesses", 21, false) }, -1022595280, () => new Belsavio.DataModels.SoldierMaster()));
            
        }
        /// <summary>
        /// Value-type properties come back boxed, so reading index 0 for an Id of 42 yields a boxed
        /// int 42, not a Number.
        /// </summary>
        object global::GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return this.Id;
                case 1:
                    return this.Name;
                case 2:
                    return this.Tier;
                case 3:
                    return this.ImageId;
                case 4:
                    return this.Type;
                case 5:
                    return this.Description;
                case 6:
                    return this.AttackLevel;
                case 7:
                    return this.DefenseLevel;
                case 8:
                    return this.LifeLevel;
                case 9:
                    return this.MarchSpeed;
                case 10:
                    return this.HourlyOutgo;
                case 11:
                    return this.Power;
                case 12:
                    return this.Payload;
                case 13:
                    return this.Costs;
                case 14:
                    return this.HealingCosts;
                case 15:
                    return this.HealingSeconds;
                case 16:
                    return this.LightModeHealingCosts;
                case 17:
                    return this.LightModeHealingSeconds;
                case 18:
                    return this.CreationSeconds;
                case 19:
                    return this.RequiredConditions;
                case 20:
                    return this.Strengths;
                case 21:
                    return this.Weaknesses;
            }
            // Any index outside 0 to 21 returns null, and so does an array or string field that
            // holds null.
            return null;
        }
        /// <summary>
        /// Only the flagged numeric fields have cases here. For example, GetNumber(1) skips the
        /// Name field and returns the default Number, while Get(1) would return the name.
        /// </summary>
        global::GeneratedCommon.Serialization.Number global::GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0:
                    return (global::GeneratedCommon.Serialization.Number)this.Id;
                case 2:
                    return (global::GeneratedCommon.Serialization.Number)this.Tier;
                case 3:
                    return (global::GeneratedCommon.Serialization.Number)this.ImageId;
                case 4:
                    // The enum is widened to its int value before conversion, the same as in
                    // SocialAccount.
                    return (global::GeneratedCommon.Serialization.Number)(int)this.Type;
                case 6:
                    return (global::GeneratedCommon.Serialization.Number)this.AttackLevel;
                case 7:
                    return (global::GeneratedCommon.Serialization.Number)this.DefenseLevel;
                case 8:
                    return (global::GeneratedCommon.Serialization.Number)this.LifeLevel;
                case 9:
                    return (global::GeneratedCommon.Serialization.Number)this.MarchSpeed;
                case 10:
                    return (global::GeneratedCommon.Serialization.Number)this.HourlyOutgo;
                case 11:
                    return (global::GeneratedCommon.Serialization.Number)this.Power;
                case 12:
                    return (global::GeneratedCommon.Serialization.Number)this.Payload;
                case 15:
                    // Double fields are converted to Number directly, without the int step used
                    // for the other cases.
                    return (global::GeneratedCommon.Serialization.Number)this.HealingSeconds;
                case 17:
                    return (global::GeneratedCommon.Serialization.Number)this.LightModeHealingSeconds;
                case 18:
                    return (global::GeneratedCommon.Serialization.Number)this.CreationSeconds;
            }
            // String and array indices (1, 5, 13, 14, 16 and 19 to 21) end up here together with
            // out-of-range ones.
            return default(global::GeneratedCommon.Serialization.Number);
        }
        /// <summary>
        /// Each case unboxes or casts value to the property's exact type. A boxed value of a
        /// different type, such as a boxed long for an int field, makes the cast throw
        /// InvalidCastException, and null throws for value-type fields. Out-of-range indices are
        /// ignored without error.
        /// </summary>
        void global::GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    // This sets only the int property; the IIdentifiable view below reads it again
                    // on every access, so there is nothing else to keep in sync.
                    this.Id = (int)value;
                    break;
                case 1:
                    this.Name = (string)value;
                    break;
                case 2:
                    this.Tier = (int)value;
                    break;
                case 3:
                    this.ImageId = (int)value;
                    break;
                case 4:
                    // Unboxing to SoldierType, so null throws here as it does for the int cases.
                    this.Type = (global::Belsavio.DataModels.SoldierType)value;
                    break;
                case 5:
                    this.Description = (string)value;
                    break;
                case 6:
                    this.AttackLevel = (int)value;
                    break;
                case 7:
                    this.DefenseLevel = (int)value;
                    break;
                case 8:
                    this.LifeLevel = (int)value;
                    break;
                case 9:
                    this.MarchSpeed = (int)value;
                    break;
                case 10:
                    this.HourlyOutgo = (int)value;
                    break;
                case 11:
                    this.Power = (int)value;
                    break;
                case 12:
                    this.Payload = (int)value;
                    break;
                case 13:
                    // A reference cast, so null is accepted and clears the array; another array
                    // type throws.
                    this.Costs = (global::Belsavio.DataModels.ParameterIndexedValue[])value;
                    break;
                case 14:
                    this.HealingCosts = (global::Belsavio.DataModels.ParameterIndexedValue[])value;
                    break;
                case 15:
                    // The value must be a boxed double; a boxed int or float makes this unboxing
                    // throw.
                    this.HealingSeconds = (double)value;
                    break;
                case 16:
                    this.LightModeHealingCosts = (global::Belsavio.DataModels.ParameterIndexedValue[])value;
                    break;
                case 17:
                    this.LightModeHealingSeconds = (double)value;
                    break;
                case 18:
                    this.CreationSeconds = (int)value;
                    break;
                case 19:
                    this.RequiredConditions = (global::Belsavio.DataModels.ConditionAbilityNode[])value;
                    break;
                case 20:
                    this.Strengths = (global::Belsavio.DataModels.SoldierType[])value;
                    break;
                case 21:
                    this.Weaknesses = (global::Belsavio.DataModels.SoldierType[])value;
                    break;
            }
        }
        /// <summary>
        /// This covers the same index set as GetNumber, so a field read out as a Number can be
        /// written back at the same index.
        /// </summary>
        void global::GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, global::GeneratedCommon.Serialization.Number value)
        {
            switch (index)
            {
                case 0:
                    this.Id = (int)value;
                    break;
                case 2:
                    this.Tier = (int)value;
                    break;
                case 3:
                    this.ImageId = (int)value;
                    break;
                case 4:
                    // This converts to int and then to the enum, the reverse of GetNumber's case
                    // 4.
                    this.Type = (global::Belsavio.DataModels.SoldierType)(int)value;
                    break;
                case 6:
                    this.AttackLevel = (int)value;
                    break;
                case 7:
                    this.DefenseLevel = (int)value;
                    break;
                case 8:
                    this.LifeLevel = (int)value;
                    break;
                case 9:
                    this.MarchSpeed = (int)value;
                    break;
                case 10:
                    this.HourlyOutgo = (int)value;
                    break;
                case 11:
                    this.Power = (int)value;
                    break;
                case 12:
                    this.Payload = (int)value;
                    break;
                case 15:
                    // This relies on Number's explicit conversion to double, unlike the int
                    // conversions used elsewhere.
                    this.HealingSeconds = (double)value;
                    break;
                case 17:
                    this.LightModeHealingSeconds = (double)value;
                    break;
                case 18:
                    this.CreationSeconds = (int)value;
                    break;
            }
        }
        /// <summary>
        /// This is an explicit implementation, so it does not clash with the public int Id; code
        /// holding an IIdentifiable gets an Identity, while direct callers get the int.
        /// </summary>
        WelneLio.Inventories.Identity WelneLio.Inventories.IIdentifiable.Id
        {
            get
            {
                // The Identity is built from the current int Id on every read, so a later Set(0,
                // ...) changes what this returns.
                return Id.ToIdentity();
            }
        }
        /// <summary>
        /// This is null until SetRepository runs. It is protected, so derived classes can read it.
        /// </summary>
        protected Belsavio.DataModels.MasterRepository _masters;
        /// <summary>
        /// A private alias for _masters that no member shown here reads.
        /// </summary>
        private Belsavio.DataModels.MasterRepository MasterRepository { get { return _masters; } }
        /// <summary>
        /// The repository is stored first and then passed down, so the record and its conditions
        /// end up sharing the same repository instance.
        /// </summary>
        void global::GeneratedCommon.IDependent<Belsavio.DataModels.MasterRepository>.SetRepository(Belsavio.DataModels.MasterRepository repository)
        {
            _masters = repository;
            // A null RequiredConditions array is skipped, so a record loaded without conditions
            // still accepts a repository.
            if (this.RequiredConditions != null) this.RequiredConditions.SetRepository(repository);
        }
	}
}
