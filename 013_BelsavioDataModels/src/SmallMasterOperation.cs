/*
 * Carries the operation settings of a small master record: march, reinforcement and rally counts,
 * march speed and distance limit, per-grade scout and rally-attack costs, and rally preparation
 * durations. Helpers derive values from these settings, turning a grade into a coin cost and a
 * distance into a too-far check. The static constructor registers a fourteen-field schema as a
 * MergedChildTypeInfo. The four index accessors read and write the same properties through that
 * schema's indexes, and the number pair skips the array fields.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public class SmallMasterOperation : SmallMaster, IRecordAccessor, IRecordNumberAccessor
    {
        /// <summary>
        /// Indexes ScoutCosts directly by grade, so grade must lie in 0..Length-1 and the array
        /// must be set, otherwise the access throws. With ScoutCosts {100, 250, 400}, grade 1
        /// yields a Coin cost of 250.
        /// </summary>
        public ParameterIndexedValue GetScoutCost(int grade) => new ParameterIndexedValue(ParameterCode.Coin, ScoutCosts[grade]);
        /// <summary>
        /// Uses the same pattern over RallyAttackCosts: grade is a zero-based array index, and the
        /// cost is always in Coin.
        /// </summary>
        public ParameterIndexedValue GetRallyAttackCost(int grade) => new ParameterIndexedValue(ParameterCode.Coin, RallyAttackCosts[grade]);
        /// <summary>
        /// The cast truncates toward zero before the comparison, so any fractional excess is
        /// ignored. With MaxMarchDistance 10, a distance of 10.9 gives 10 &gt; 10, which is false,
        /// while 11.0 gives true.
        /// </summary>
        public bool IsTooFarToMarch(double distance) => (int)distance > MaxMarchDistance;
        /// <summary>
        /// Fixed for this subtype: it always reports Operation.
        /// </summary>
        public override SmallMasterType Discriminator => SmallMasterType.Operation;

        public int BasicMarchCount { get; set; }
        /// <summary>
        /// The only double setting here. Get/Set box and unbox it as double, so passing a boxed int
        /// to Set at index 2 throws.
        /// </summary>
        public double MarchSpeedCellsPerMinutes { get; set; }
        public int BasicReinforcementCount { get; set; }
        public int BasicRallyAttackCount { get; set; }
        public int MaxMarchDistance { get; set; }
        /// <summary>
        /// Per-grade cost tables read by GetScoutCost and GetRallyAttackCost. Because they are
        /// reference-typed, only Get/Set reach them; the number accessors do not.
        /// </summary>
        public int[] ScoutCosts { get; set; }
        public int[] RallyAttackCosts { get; set; }
        public int ScoutSpeed { get; set; }
        /// <summary>
        /// Stored under the wire name gold_collection_coefficient at index 9, so the schema name
        /// differs from the property name.
        /// </summary>
        public int ChargeCoinPayloadCoefficient { get; set; }
        public int TeleportAreaResistance { get; set; }
        public int AdditionalSecondsByAttackToUser { get; set; }
        /// <summary>
        /// A reference-typed array at index 12. Like the cost tables, GetNumber and SetNumber skip
        /// it.
        /// </summary>
        public RallyPreparationDurationMaster[] RallyPreparationDurationMasters { get; set; }
        public bool ShowWarTraceInfo { get; set; }

        /// <summary>
        /// Used by the registered factory. Every setting starts at its default (zero, false or null
        /// arrays) until it is assigned.
        /// </summary>
        public SmallMasterOperation() { }

        /// <summary>
        /// The arrays are stored by reference, so later changes to the caller's arrays show up in
        /// the cost helpers.
        /// </summary>
        public SmallMasterOperation(int id, int basicMarchCount, double marchSpeedCellsPerMinutes, int basicReinforcementCount,
            int basicRallyAttackCount, int maxMarchDistance, int[] scoutCosts, int[] rallyAttackCosts, int scoutSpeed,
            int chargeCoinPayloadCoefficient, int teleportAreaResistance, int additionalSecondsByAttackToUser,
            RallyPreparationDurationMaster[] rallyPreparationDurationMasters, bool showWarTraceInfo)
        {
            // Id is inherited rather than declared here, yet it sits at index 0 of this type's
            // schema next to the subtype's own fields.
            Id = id;
            BasicMarchCount = basicMarchCount;
            MarchSpeedCellsPerMinutes = marchSpeedCellsPerMinutes;
            BasicReinforcementCount = basicReinforcementCount;
            BasicRallyAttackCount = basicRallyAttackCount;
            MaxMarchDistance = maxMarchDistance;
            ScoutCosts = scoutCosts;
            RallyAttackCosts = rallyAttackCosts;
            ScoutSpeed = scoutSpeed;
            ChargeCoinPayloadCoefficient = chargeCoinPayloadCoefficient;
            TeleportAreaResistance = teleportAreaResistance;
            AdditionalSecondsByAttackToUser = additionalSecondsByAttackToUser;
            RallyPreparationDurationMasters = rallyPreparationDurationMasters;
            ShowWarTraceInfo = showWarTraceInfo;
        }

        static SmallMasterOperation()
        {
            // Registered as MergedChildTypeInfo rather than ComplexTypeInfo, with one more
            // trailing argument after the schema, id number and factory. Field indexes 0–13 must
            // match the switch cases below. The fourth RecordFieldInfo argument is true exactly
            // for the indexes that the number accessors handle, so adding a field means changing
            // the schema and up to four switches together.
            TypeRepository.Register(typeof(SmallMasterOperation),
                new MergedChildTypeInfo(typeof(SmallMasterOperation), new RecordFieldInfo[]
                {
                    new RecordFieldInfo(typeof(int), @"id", 0, true),
                    new RecordFieldInfo(typeof(int), @"basic_march_count", 1, true),
                    new RecordFieldInfo(typeof(double), @"march_speed_cells_per_minutes", 2, true),
                    new RecordFieldInfo(typeof(int), @"basic_reinforcement_count", 3, true),
                    new RecordFieldInfo(typeof(int), @"basic_rally_attack_count", 4, true),
                    new RecordFieldInfo(typeof(int), @"max_march_distance", 5, true),
                    new RecordFieldInfo(typeof(int[]), @"scout_costs", 6, false),
                    new RecordFieldInfo(typeof(int[]), @"rally_attack_costs", 7, false),
                    new RecordFieldInfo(typeof(int), @"scout_speed", 8, true),
                    new RecordFieldInfo(typeof(int), @"gold_collection_coefficient", 9, true),
                    new RecordFieldInfo(typeof(int), @"teleport_area_resistance", 10, true),
                    new RecordFieldInfo(typeof(int), @"additional_seconds_by_attack_to_user", 11, true),
                    new RecordFieldInfo(typeof(RallyPreparationDurationMaster[]), @"rally_preparation_duration_masters", 12, false),
                    new RecordFieldInfo(typeof(bool), @"show_war_trace_info", 13, true),
                }, 53818080, () => new SmallMasterOperation(), 9));
        }

        /// <summary>
        /// Returns each of the fourteen fields boxed. Arrays come back as the stored references,
        /// and any index outside 0–13 yields null.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return Id;
                case 1:
                    return BasicMarchCount;
                case 2:
                    return MarchSpeedCellsPerMinutes;
                case 3:
                    return BasicReinforcementCount;
                case 4:
                    return BasicRallyAttackCount;
                case 5:
                    return MaxMarchDistance;
                case 6:
                    return ScoutCosts;
                case 7:
                    return RallyAttackCosts;
                case 8:
                    return ScoutSpeed;
                case 9:
                    return ChargeCoinPayloadCoefficient;
                case 10:
                    return TeleportAreaResistance;
                case 11:
                    return AdditionalSecondsByAttackToUser;
                case 12:
                    return RallyPreparationDurationMasters;
                case 13:
                    return ShowWarTraceInfo;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Indexes 6, 7 and 12 hold arrays and fall through to an empty Number, the same result as
        /// an unknown index. Index 2 converts the double and index 13 converts the bool.
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0:
                    return Id;
                case 1:
                    return BasicMarchCount;
                case 2:
                    return MarchSpeedCellsPerMinutes;
                case 3:
                    return BasicReinforcementCount;
                case 4:
                    return BasicRallyAttackCount;
                case 5:
                    return MaxMarchDistance;
                case 8:
                    return ScoutSpeed;
                case 9:
                    return ChargeCoinPayloadCoefficient;
                case 10:
                    return TeleportAreaResistance;
                case 11:
                    return AdditionalSecondsByAttackToUser;
                case 13:
                    return ShowWarTraceInfo;
                default:
                    return new Number();
            }
        }

        /// <summary>
        /// Each cast needs the field's exact boxed type: a boxed int at index 2, or a null at any
        /// value-typed index, throws. The three array indexes accept null. Unknown indexes are
        /// ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    Id = (int)value;
                    break;
                case 1:
                    BasicMarchCount = (int)value;
                    break;
                case 2:
                    MarchSpeedCellsPerMinutes = (double)value;
                    break;
                case 3:
                    BasicReinforcementCount = (int)value;
                    break;
                case 4:
                    BasicRallyAttackCount = (int)value;
                    break;
                case 5:
                    MaxMarchDistance = (int)value;
                    break;
                case 6:
                    ScoutCosts = (int[])value;
                    break;
                case 7:
                    RallyAttackCosts = (int[])value;
                    break;
                case 8:
                    ScoutSpeed = (int)value;
                    break;
                case 9:
                    ChargeCoinPayloadCoefficient = (int)value;
                    break;
                case 10:
                    TeleportAreaResistance = (int)value;
                    break;
                case 11:
                    AdditionalSecondsByAttackToUser = (int)value;
                    break;
                case 12:
                    RallyPreparationDurationMasters = (RallyPreparationDurationMaster[])value;
                    break;
                case 13:
                    ShowWarTraceInfo = (bool)value;
                    break;
            }
        }

        /// <summary>
        /// The numeric counterpart of Set, converting the Number back with explicit casts. Indexes
        /// 6, 7 and 12 and any unknown index leave the object unchanged.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0:
                    Id = (int)value;
                    break;
                case 1:
                    BasicMarchCount = (int)value;
                    break;
                case 2:
                    MarchSpeedCellsPerMinutes = (double)value;
                    break;
                case 3:
                    BasicReinforcementCount = (int)value;
                    break;
                case 4:
                    BasicRallyAttackCount = (int)value;
                    break;
                case 5:
                    MaxMarchDistance = (int)value;
                    break;
                case 8:
                    ScoutSpeed = (int)value;
                    break;
                case 9:
                    ChargeCoinPayloadCoefficient = (int)value;
                    break;
                case 10:
                    TeleportAreaResistance = (int)value;
                    break;
                case 11:
                    AdditionalSecondsByAttackToUser = (int)value;
                    break;
                case 13:
                    ShowWarTraceInfo = (bool)value;
                    break;
            }
        }
    }
}
