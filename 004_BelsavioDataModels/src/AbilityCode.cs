/*
 * Packs one ability into a single 64-bit long and reads its parts back with shifts and masks. The
 * parts are type, parameter, aggregation mode, a situation flag, an optional parameter and a
 * situation. Constructors and the With methods write the bits, and the properties decode them.
 * Equality and hashing use the whole long, so two codes match only when every field matches.
 * Helper methods clear the type bits or the situation bits so codes can be compared more loosely,
 * and others derive broader codes from option or parameter. Static fields provide ready-made Add
 * and Max pairs for each parameter, and small factories choose soldier cost and speed codes from a
 * SoldierMaster.
 */
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;

namespace Belsavio.DataModels
{
    /// <summary>
    /// Bit layout of the long: bits 0-3 type, 4-19 parameter code, 20-21 aggregation mode, 22-23
    /// situation flag (only the value 1 counts as set), 24-47 optional code, 48-53 situation type.
    /// Every field has its own range of bits, so OR-ing them together never mixes one field into
    /// another, as long as each value fits its width.
    /// </summary>
    public struct AbilityCode : ITypeAlias<long>, System.IEquatable<AbilityCode>
    {
        /// <summary>
        /// Gain and Boost codes count as amenities only for Watchtower, Scout and MarchCount.
        /// Every other ability type always counts as an amenity, whatever its parameter.
        /// </summary>
        public bool IsAmenity => Type == AbilityType.Gain || Type == AbilityType.Boost
                                 ? ParameterCode == ParameterCode.Watchtower || ParameterCode == ParameterCode.Scout ||
                                   ParameterCode == ParameterCode.MarchCount
                                 : true;

        /// <summary>
        /// The only stored state. It is readonly and assigned only in constructors, so every With
        /// or Get method returns a new code and never changes this one.
        /// </summary>
        readonly long _value;

        public long Value => _value;

        /// <summary>
        /// The non-generic interface view returns the same long boxed as object.
        /// </summary>
        object ITypeAlias.Value => _value;

        /// <summary>
        /// Stores the long exactly as given, with no checks. Decode and the implicit conversion
        /// from long go through here, so they accept bit patterns the other constructors never
        /// produce, such as bit 23 set.
        /// </summary>
        public AbilityCode(long value)
        {
            _value = value;
        }

        /// <summary>
        /// Both conversions keep every bit, so a code can round-trip through a long for storage or
        /// as a dictionary key without losing its mode, option or situation.
        /// </summary>
        public static implicit operator long(AbilityCode x) => x._value;
        public static implicit operator AbilityCode(long x) => new AbilityCode(x);

        /// <summary>
        /// Compares all 64 bits. For example, Attack and Attack_Max differ only in the mode bits,
        /// so they are unequal.
        /// </summary>
        public static bool operator ==(AbilityCode x, AbilityCode y) => x._value == y._value;
        public static bool operator !=(AbilityCode x, AbilityCode y) => x._value != y._value;
        /// <summary>
        /// Returns true only for a boxed AbilityCode. A boxed long with the same numeric value
        /// still returns false, because the type check comes first.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is AbilityCode)
            {
                var x = (AbilityCode)obj;
                return _value.Equals(x._value);
            }
            return false;
        }
        /// <summary>
        /// Hashes the same long that equality compares, so equal codes always land in the same hash
        /// bucket.
        /// </summary>
        public override int GetHashCode() => _value.GetHashCode();

        /// <summary>
        /// Because this is a struct, copying it already duplicates the value, so Clone gives the
        /// same result as assignment. The list overload is a lazy Select that runs again on each
        /// enumeration.
        /// </summary>
        public static AbilityCode Clone(AbilityCode x) => new AbilityCode(x._value);
        public static IEnumerable<AbilityCode> Clone(IEnumerable<AbilityCode> list) => list.Select(Clone);

        /// <summary>
        /// Only the low 4 bits are read, so at most 16 distinct ability types can be encoded.
        /// </summary>
        public AbilityType Type => (AbilityType) (_value & 15L);

        /// <summary>
        /// 解放アビリティかどうか
        /// </summary>
        public bool IsUnlock => Type == AbilityType.UnlockBuilding || Type == AbilityType.UnlockSoldier;

        /// <summary>
        /// Whether the ability holds in every situation.
        /// </summary>
        public bool IsConstant => GetActualSituationType() == AbilitySituationType.Constant;

        /// <summary>
        /// Casting to short keeps the 16 bits that start at bit 4 and drops the mode, flag, option
        /// and situation bits above them. For example, a value of 0x100035 gives parameter 3.
        /// </summary>
        public ParameterCode ParameterCode => new ParameterCode((short) (_value >> 4));

        /// <summary>
        /// 任意パラメータ
        /// </summary>
        public AbilityOptionalCode Option => new AbilityOptionalCode((int) ((_value >> 24) & 16777215L));

        /// <summary>
        /// 集計モード
        /// </summary>
        public AbilityAggregationMode AggregationMode => (AbilityAggregationMode) ((_value >> 20) & 3L);

        /// <summary>
        /// 状況指定があるかどうか
        /// </summary>
        public bool HasSituationType => ((_value >> 22) & 3L) == 1;
        /// <summary>
        /// 状況指定
        /// 明示的に指定されていない場合はデフォルト値が入ってきます
        /// </summary>
        internal AbilitySituationType SituationType => (AbilitySituationType)((_value >> 48) & 63L);

        /// <summary>
        /// 有効な状況。パラメータ指定から推定も含める。
        /// </summary>
        public AbilitySituationType GetActualSituationType()
        {
            // This fallback applies only when the flag is not set. The situation then comes from
            // the parameter's status: Free maps to Free, Party maps to Free or Present, and
            // Constant maps to Constant.
            if (!HasSituationType) switch (ParameterCode.Status)
            {
                case ValiantStatus.Free: return AbilitySituationType.Free;
                case ValiantStatus.Party: return AbilitySituationType.Free | AbilitySituationType.Present;
                case ValiantStatus.Constant: return AbilitySituationType.Constant;
            }
            // Reached when the explicit flag is set, or when the status is none of the three
            // handled above. It returns the raw bits 48-53, which the constructors leave at zero
            // when no situation is passed.
            return SituationType;
        }

        /// <summary>
        /// Shortcut with option General. It forwards the nullable situation, so passing null keeps
        /// the situation flag clear.
        /// </summary>
        public AbilityCode(AbilityType type, ParameterCode pCode, AbilityAggregationMode mode = AbilityAggregationMode.Add,
            AbilitySituationType? situationType = null) : this(type, pCode, AbilityOptionalCode.General, mode, situationType) { }

        /// <summary>
        /// Builds a Value-type code with option General and no situation. Every static Add and Max
        /// field below is created through this path.
        /// </summary>
        public AbilityCode(ParameterCode pCode, AbilityAggregationMode mode = AbilityAggregationMode.Add)
            : this(AbilityType.Value, pCode, AbilityOptionalCode.General, mode, null) { }

        /// <summary>
        /// Example with field values type 1, parameter 3, mode 1, option 2 and situation 4. The
        /// result is 1 + 48 + 1048576 + 4194304 + 33554432 + (4 &lt;&lt; 48), which is
        /// 1125899945639985. Decoding it gives back type 1, parameter 3, mode 1, flag set, option 2
        /// and situation 4.
        /// </summary>
        public AbilityCode(AbilityType type, ParameterCode pCode, AbilityOptionalCode option,
            AbilityAggregationMode mode = AbilityAggregationMode.Add, AbilitySituationType? situation = null)
        {
            // Assigning first resets the value, so the OR steps that follow start from a clean 0
            // in every bit above the type.
            _value = (int) type;
            _value |= (long) (pCode.Value) << 4;
            _value |= (long) mode << 20;
            // The flag is set whenever any situation is supplied, even a value with no bits. This
            // makes GetActualSituationType return the stored bits instead of deriving a situation
            // from the parameter.
            _value |= (situation != null ? 1 : 0L) << 22;
            _value |= (long) option.Code << 24;
            // The situation bits are written only when a situation is present. A null situation
            // leaves bits 48-53 at zero.
            if (situation != null) _value |= (long)situation.Value << 48;
        }

        /// <summary>
        /// Compares the whole option against General, which is a different test from the Code == 0
        /// check used in GetGeneralizedCodes.
        /// </summary>
        public bool HasOption => Option != AbilityOptionalCode.General;

        /// <summary>
        /// Same as the raw constructor: no validation, and any long is accepted as it is.
        /// </summary>
        public static AbilityCode Decode(long code) => new AbilityCode(code);

        public bool Equals(AbilityCode other) => Value == other.Value;

        /// <summary>
        /// Uses the actual situation, including the value derived from the parameter status, and
        /// asks whether it includes the requested situation.
        /// </summary>
        public bool IsEffective(AbilitySituationType situationType) => GetActualSituationType().Includes(situationType);

        /// <summary>
        /// Both unlock factories use the default parameter, option General, mode Add and no
        /// situation, so their codes differ only in the type bits.
        /// </summary>
        public static AbilityCode UnlockSoldier()
        {
            return new AbilityCode(AbilityType.UnlockSoldier, default(ParameterCode));
        }
        public static AbilityCode UnlockBuilding()
        {
            return new AbilityCode(AbilityType.UnlockBuilding, default(ParameterCode));
        }

        /// <summary>
        /// Clears bits 48-53 and bit 22 together. After masking, a code built with a situation
        /// equals one built the same way without it, as long as bit 23 was also clear.
        /// </summary>
        const long UnsituationFilter = ~((63L << 48) | (1L << 22));
        /// <summary>
        /// Clears the low 4 bits. For example, 0x35 becomes 0x30, so codes that differ only in type
        /// compare equal after this call.
        /// </summary>
        public static long GetUntypedCode(long code) => code & ~15L;
        public AbilityCode GetUntypedCode() => new AbilityCode(GetUntypedCode(_value));
        /// <summary>
        /// Replaces the type: the type bits are cleared first, then the new type is OR-ed in, so
        /// the old type never mixes into the new one.
        /// </summary>
        public AbilityCode With(AbilityType type) => new AbilityCode(GetUntypedCode().Value | (int)type);

        /// <summary>
        /// Both overloads apply the same mask. The instance version wraps the result back into a
        /// code.
        /// </summary>
        public static long GetUnsituationTypedCode(long code) => code & UnsituationFilter;
        public AbilityCode GetUnsituationTypedCode() => new AbilityCode(GetUnsituationTypedCode(_value));
        /// <summary>
        /// ORs the situation into bits 48-53 and sets the flag without clearing anything first.
        /// Situation bits already present stay set, so to replace a situation, call
        /// GetUnsituationTypedCode first.
        /// </summary>
        public AbilityCode With(AbilitySituationType situationType) => new AbilityCode(Value | ((long) situationType << 48 | 1L << 22));

        /// <summary>
        /// Builds a Value-type code with the given option, mode Add and no situation.
        /// </summary>
        public static AbilityCode Untyped(ParameterCode pCode, AbilityOptionalCode option)
            => new AbilityCode(AbilityType.Value, pCode, option);

        /// <summary>
        /// Lazy iterator that runs only when enumerated. It yields this code unchanged when the
        /// option code is 0, and otherwise yields one code for each generalized option.
        /// </summary>
        public IEnumerable<AbilityCode> GetGeneralizedCodes()
        {
            var option = Option;
            // In this branch the code is returned as it is, keeping its mode and situation bits.
            if (option.Code == 0) yield return this;
            else foreach (var opt in option.GeneralizedCodes)
            {
                // Rebuilt codes keep only the type, parameter and option, so the mode goes back to
                // the constructor default and any situation is dropped.
                yield return new AbilityCode(Type, ParameterCode, opt);
            }
        }


        /// <summary>
        /// Keeps only the type and parameter. The option becomes General, the mode becomes the
        /// default, and the situation is dropped. For example, a Max-mode code with an option and a
        /// situation yields a plain default-mode code.
        /// </summary>
        public AbilityCode GeneralCode => new AbilityCode(Type, ParameterCode);

        #region >> よく使うコードのファクトリ

        /// <summary>
        /// Defense soldiers have their own parameter and get no option. Every other soldier type
        /// shares one parameter and is told apart by an option built from its type and tier.
        /// </summary>
        public static AbilityCode GetSoldierCreationCost(SoldierMaster master)
        {
            if (master.Type == SoldierType.Defense) return new AbilityCode(AbilityType.Gain, ParameterCode.DefenseSoldierCreationCost);

            else return new AbilityCode(AbilityType.Gain, ParameterCode.SoldierCreationCost,
                        AbilityOptionalCode.Soldier(master.Type, master.Tier));
        }

        /// <summary>
        /// Uses the same split as the creation cost: a dedicated parameter for Defense, and a
        /// shared parameter plus a type-and-tier option for everything else.
        /// </summary>
        public static AbilityCode GetSoldierCreationSpeed(SoldierMaster master)
        {
            if (master.Type == SoldierType.Defense) return new AbilityCode(AbilityType.Gain, ParameterCode.DefenseSoldierCreationSpeed);

            else return new AbilityCode(AbilityType.Gain, ParameterCode.SoldierCreationSpeed,
                AbilityOptionalCode.Soldier(master.Type, master.Tier));
        }

        /// <summary>
        /// Neither branch adds an option, so all non-Defense soldiers share one healing-cost code
        /// whatever their type or tier.
        /// </summary>
        public static AbilityCode GetSoldierHealingCost(SoldierMaster master)
        {
            if (master.Type == SoldierType.Defense) return new AbilityCode(AbilityType.Gain, ParameterCode.DefenseSoldierRepairingCost);

            else return new AbilityCode(AbilityType.Gain, ParameterCode.OffenseSoldierHealingCost);
        }
        #endregion

        #region << const

        #region 勇士

        /// <summary>
        /// Each constant comes in a pair. The plain field uses the default mode and the _Max field
        /// uses Max, and the two differ only in bits 20-21. All of them are Value-type codes with
        /// option General and no situation.
        /// </summary>
        public static readonly AbilityCode ValiantAttack = new AbilityCode(ParameterCode.ValiantAttack);
        public static readonly AbilityCode ValiantAttack_Max = new AbilityCode(ParameterCode.ValiantAttack, AbilityAggregationMode.Max);
        public static readonly AbilityCode ValiantDefense = new AbilityCode(ParameterCode.ValiantDefense);
        public static readonly AbilityCode ValiantDefense_Max = new AbilityCode(ParameterCode.ValiantDefense, AbilityAggregationMode.Max);
        public static readonly AbilityCode ValiantMarchSpeed = new AbilityCode(ParameterCode.ValiantMarchSpeed);
        public static readonly AbilityCode ValiantMarchSpeed_Max = new AbilityCode(ParameterCode.ValiantMarchSpeed, AbilityAggregationMode.Max);
        public static readonly AbilityCode ValiantPayload = new AbilityCode(ParameterCode.ValiantPayload);
        public static readonly AbilityCode ValiantPayload_Max = new AbilityCode(ParameterCode.ValiantPayload, AbilityAggregationMode.Max);
        #endregion 勇士

        #region アタック

        /// <summary>
        /// Like the others, these are Value-type codes, so IsAmenity is true for each of them.
        /// </summary>
        public static readonly AbilityCode BossAttack = new AbilityCode(ParameterCode.BossAttack);
        public static readonly AbilityCode BossAttack_Max = new AbilityCode(ParameterCode.BossAttack, AbilityAggregationMode.Max);
        public static readonly AbilityCode EnergyCost = new AbilityCode(ParameterCode.EnergyCost);
        public static readonly AbilityCode EnergyCost_Max = new AbilityCode(ParameterCode.EnergyCost, AbilityAggregationMode.Max);
        public static readonly AbilityCode BossReward = new AbilityCode(ParameterCode.BossReward);
        public static readonly AbilityCode BossReward_Max = new AbilityCode(ParameterCode.BossReward, AbilityAggregationMode.Max);
        public static readonly AbilityCode Critical = new AbilityCode(ParameterCode.Critical);
        public static readonly AbilityCode Critical_Max = new AbilityCode(ParameterCode.Critical, AbilityAggregationMode.Max);
        public static readonly AbilityCode ComboBonus = new AbilityCode(ParameterCode.ComboBonus);
        public static readonly AbilityCode ComboBonus_Max = new AbilityCode(ParameterCode.ComboBonus, AbilityAggregationMode.Max);
        #endregion アタック

        #region レイド

        /// <summary>
        /// Each field is created once when the type is initialized. Because the struct is
        /// immutable, sharing these values is the same as building a new code each time.
        /// </summary>
        public static readonly AbilityCode Attack = new AbilityCode(ParameterCode.Attack);
        public static readonly AbilityCode Attack_Max = new AbilityCode(ParameterCode.Attack, AbilityAggregationMode.Max);
        public static readonly AbilityCode Defense = new AbilityCode(ParameterCode.Defense);
        public static readonly AbilityCode Defense_Max = new AbilityCode(ParameterCode.Defense, AbilityAggregationMode.Max);
        public static readonly AbilityCode MarchSpeed = new AbilityCode(ParameterCode.MarchSpeed);
        public static readonly AbilityCode MarchSpeed_Max = new AbilityCode(ParameterCode.MarchSpeed, AbilityAggregationMode.Max);
        public static readonly AbilityCode Payload = new AbilityCode(ParameterCode.Payload);
        public static readonly AbilityCode Payload_Max = new AbilityCode(ParameterCode.Payload, AbilityAggregationMode.Max);
        public static readonly AbilityCode CollectionSpeed = new AbilityCode(ParameterCode.CollectionSpeed);
        public static readonly AbilityCode CollectionSpeed_Max = new AbilityCode(ParameterCode.CollectionSpeed, AbilityAggregationMode.Max);
        public static readonly AbilityCode BattlePayload = new AbilityCode(ParameterCode.BattlePayload);
        public static readonly AbilityCode BattlePayload_Max = new AbilityCode(ParameterCode.BattlePayload, AbilityAggregationMode.Max);
        public static readonly AbilityCode ChargeCoinCollectionSpeed = new AbilityCode(ParameterCode.ChargeCoinCollectionSpeed);
        public static readonly AbilityCode ChargeCoinCollectionSpeed_Max = new AbilityCode(ParameterCode.ChargeCoinCollectionSpeed, AbilityAggregationMode.Max);
        public static readonly AbilityCode DefenseSoldierDefense = new AbilityCode(ParameterCode.DefenseSoldierDefense);
        public static readonly AbilityCode DefenseSoldierDefense_Max = new AbilityCode(ParameterCode.DefenseSoldierDefense, AbilityAggregationMode.Max);
        public static readonly AbilityCode Exp = new AbilityCode(ParameterCode.Exp);
        public static readonly AbilityCode Exp_Max = new AbilityCode(ParameterCode.Exp, AbilityAggregationMode.Max);
        public static readonly AbilityCode FriendshipPoint = new AbilityCode(ParameterCode.FriendshipPoint);
        public static readonly AbilityCode FriendshipPoint_Max = new AbilityCode(ParameterCode.FriendshipPoint, AbilityAggregationMode.Max);
        public static readonly AbilityCode AdditionalBossAttackCount = new AbilityCode(ParameterCode.AdditionalBossAttackCount);
        public static readonly AbilityCode AdditionalBossAttackCount_Max = new AbilityCode(ParameterCode.AdditionalBossAttackCount, AbilityAggregationMode.Max);
        public static readonly AbilityCode Any = new AbilityCode(ParameterCode.Any);
        public static readonly AbilityCode Any_Max = new AbilityCode(ParameterCode.Any, AbilityAggregationMode.Max);
        #endregion レイド

        #region コレクション
        /// <summary>
        /// Collection constants follow the same pairing. Comparing any one with a code read from
        /// data matches only if the mode bits also match.
        /// </summary>
        public static readonly AbilityCode Wood = new AbilityCode(ParameterCode.Wood);
        public static readonly AbilityCode Wood_Max = new AbilityCode(ParameterCode.Wood, AbilityAggregationMode.Max);
        public static readonly AbilityCode Stone = new AbilityCode(ParameterCode.Stone);
        public static readonly AbilityCode Stone_Max = new AbilityCode(ParameterCode.Stone, AbilityAggregationMode.Max);
        public static readonly AbilityCode Ore = new AbilityCode(ParameterCode.Ore);
        public static readonly AbilityCode Ore_Max = new AbilityCode(ParameterCode.Ore, AbilityAggregationMode.Max);
        public static readonly AbilityCode Food = new AbilityCode(ParameterCode.Food);
        public static readonly AbilityCode Food_Max = new AbilityCode(ParameterCode.Food, AbilityAggregationMode.Max);
        public static readonly AbilityCode Coin = new AbilityCode(ParameterCode.Coin);
        public static readonly AbilityCode Coin_Max = new AbilityCode(ParameterCode.Coin, AbilityAggregationMode.Max);
        public static readonly AbilityCode OtherThanCoin = new AbilityCode(ParameterCode.OtherThanCoin);
        public static readonly AbilityCode OtherThanCoin_Max = new AbilityCode(ParameterCode.OtherThanCoin, AbilityAggregationMode.Max);
        public static readonly AbilityCode ResourceCapacity = new AbilityCode(ParameterCode.ResourceCapacity);
        public static readonly AbilityCode ResourceCapacity_Max = new AbilityCode(ParameterCode.ResourceCapacity, AbilityAggregationMode.Max);
        public static readonly AbilityCode ResourceProtection = new AbilityCode(ParameterCode.ResourceProtection);
        public static readonly AbilityCode ResourceProtection_Max = new AbilityCode(ParameterCode.ResourceProtection, AbilityAggregationMode.Max);
        public static readonly AbilityCode SoldierCapacity = new AbilityCode(ParameterCode.SoldierCapacity);
        public static readonly AbilityCode SoldierCapacity_Max = new AbilityCode(ParameterCode.SoldierCapacity, AbilityAggregationMode.Max);
        public static readonly AbilityCode SoldierCreationCapacity = new AbilityCode(ParameterCode.SoldierCreationCapacity);
        public static readonly AbilityCode SoldierCreationCapacity_Max = new AbilityCode(ParameterCode.SoldierCreationCapacity, AbilityAggregationMode.Max);
        public static readonly AbilityCode CityDefense = new AbilityCode(ParameterCode.CityDefense);
        public static readonly AbilityCode CityDefense_Max = new AbilityCode(ParameterCode.CityDefense, AbilityAggregationMode.Max);
        public static readonly AbilityCode SoldierHealingCapacity = new AbilityCode(ParameterCode.SoldierHealingCapacity);
        public static readonly AbilityCode SoldierHealingCapacity_Max = new AbilityCode(ParameterCode.SoldierHealingCapacity, AbilityAggregationMode.Max);
        public static readonly AbilityCode ReinforcementCapacity = new AbilityCode(ParameterCode.ReinforcementCapacity);
        public static readonly AbilityCode ReinforcementCapacity_Max = new AbilityCode(ParameterCode.ReinforcementCapacity, AbilityAggregationMode.Max);
        public static readonly AbilityCode MarchSoldierCapacity = new AbilityCode(ParameterCode.MarchSoldierCapacity);
        public static readonly AbilityCode MarchSoldierCapacity_Max = new AbilityCode(ParameterCode.MarchSoldierCapacity, AbilityAggregationMode.Max);
        #endregion コレクション
        
        #region 現場
        /// <summary>
        /// The Add and Max pair for craft reward follows the same pattern.
        /// </summary>
        public static readonly AbilityCode CraftReward = new AbilityCode(ParameterCode.CraftReward);
        public static readonly AbilityCode CraftReward_Max = new AbilityCode(ParameterCode.CraftReward, AbilityAggregationMode.Max);
        #endregion 現場

        #region 防衛施設

        /// <summary>
        /// These defense-facility codes use the default constructor, so their situation comes from
        /// the parameter status through GetActualSituationType.
        /// </summary>
        public static readonly AbilityCode DefenseSoldierRepairingCapacity = new AbilityCode(ParameterCode.DefenseSoldierRepairingCapacity);
        public static readonly AbilityCode DefenseSoldierRepairingCapacity_Max = new AbilityCode(ParameterCode.DefenseSoldierRepairingCapacity, AbilityAggregationMode.Max);
        public static readonly AbilityCode DefenseSoldierCapacity = new AbilityCode(ParameterCode.DefenseSoldierCapacity);
        public static readonly AbilityCode DefenseSoldierCapacity_Max = new AbilityCode(ParameterCode.DefenseSoldierCapacity, AbilityAggregationMode.Max);
        public static readonly AbilityCode DefenseSoldierCreationCapacity = new AbilityCode(ParameterCode.DefenseSoldierCreationCapacity);
        public static readonly AbilityCode DefenseSoldierCreationCapacity_Max = new AbilityCode(ParameterCode.DefenseSoldierCreationCapacity, AbilityAggregationMode.Max);
        #endregion 防衛施設

        #region 特技
        /// <summary>
        /// Same Add and Max pairing for reinforcement healing.
        /// </summary>
        public static readonly AbilityCode ReinforcementHealing = new AbilityCode(ParameterCode.ReinforcementHealing);
        public static readonly AbilityCode ReinforcementHealing_Max = new AbilityCode(ParameterCode.ReinforcementHealing, AbilityAggregationMode.Max);
        #endregion 特技

        #region 軍勢
        /// <summary>
        /// Same pairing for the rally and defense soldier-capacity parameters.
        /// </summary>
        public static readonly AbilityCode RallyAttackSoldierCapacity = new AbilityCode(ParameterCode.RallyAttackSoldierCapacity);
        public static readonly AbilityCode RallyAttackSoldierCapacity_Max = new AbilityCode(ParameterCode.RallyAttackSoldierCapacity, AbilityAggregationMode.Max);
        public static readonly AbilityCode SoldierCapacityInDefense = new AbilityCode(ParameterCode.SoldierCapacityInDefense);
        public static readonly AbilityCode SoldierCapacityInDefense_Max = new AbilityCode(ParameterCode.SoldierCapacityInDefense, AbilityAggregationMode.Max);
        #endregion 軍勢

        #region ジョブ
        /// <summary>
        /// Job speed and cost constants use the same Value-type Add and Max pattern as the groups
        /// above.
        /// </summary>
        public static readonly AbilityCode CompleteJobInstantlySeconds = new AbilityCode(ParameterCode.CompleteJobInstantlySeconds);
        public static readonly AbilityCode CompleteJobInstantlySeconds_Max = new AbilityCode(ParameterCode.CompleteJobInstantlySeconds, AbilityAggregationMode.Max);
        public static readonly AbilityCode BuildingSpeed = new AbilityCode(ParameterCode.BuildingSpeed);
        public static readonly AbilityCode BuildingSpeed_Max = new AbilityCode(ParameterCode.BuildingSpeed, AbilityAggregationMode.Max);
        public static readonly AbilityCode ResearchSpeed = new AbilityCode(ParameterCode.ResearchSpeed);
        public static readonly AbilityCode ResearchSpeed_Max = new AbilityCode(ParameterCode.ResearchSpeed, AbilityAggregationMode.Max);

        /// <summary>
        /// These multi-line declarations are built the same way as the single-line ones. Only the
        /// formatting differs.
        /// </summary>
        public static readonly AbilityCode DefenseSoldierCreationSpeed = new AbilityCode(
            ParameterCode.DefenseSoldierCreationSpeed);
        public static readonly AbilityCode DefenseSoldierCreationSpeed_Max = new AbilityCode(
            ParameterCode.DefenseSoldierCreationSpeed, AbilityAggregationMode.Max);
        
        public static readonly AbilityCode DefenseSoldierCreationCost = new AbilityCode(
            ParameterCode.DefenseSoldierCreationCost);
        public static readonly AbilityCode DefenseSoldierCreationCost_Max = new AbilityCode(
            ParameterCode.DefenseSoldierCreationCost, AbilityAggregationMode.Max);
        public static readonly AbilityCode DefenseSoldierRepairingSpeed = new AbilityCode(
            ParameterCode.DefenseSoldierRepairingSpeed);
        public static readonly AbilityCode DefenseSoldierRepairingSpeed_Max = new AbilityCode(
            ParameterCode.DefenseSoldierRepairingSpeed, AbilityAggregationMode.Max);
        public static readonly AbilityCode DefenseSoldierRepairingCost = new AbilityCode(
            ParameterCode.DefenseSoldierRepairingCost);
        public static readonly AbilityCode DefenseSoldierRepairingCost_Max = new AbilityCode(
            ParameterCode.DefenseSoldierRepairingCost, AbilityAggregationMode.Max);
        /// <summary>
        /// Matches the code that GetSoldierHealingCost returns for non-Defense soldiers, apart from
        /// the type bits: the factory uses Gain, while this field uses Value.
        /// </summary>
        public static readonly AbilityCode OffenseSoldierHealingCost = new AbilityCode(
            ParameterCode.OffenseSoldierHealingCost);
        public static readonly AbilityCode OffenseSoldierHealingCost_Max = new AbilityCode(
            ParameterCode.OffenseSoldierHealingCost, AbilityAggregationMode.Max);
        public static readonly AbilityCode SoldierCreationSpeed = new AbilityCode(
            ParameterCode.SoldierCreationSpeed);
        public static readonly AbilityCode SoldierCreationSpeed_Max = new AbilityCode(
            ParameterCode.SoldierCreationSpeed, AbilityAggregationMode.Max);
        /// <summary>
        /// Has the same parameter as GetSoldierCreationCost for non-Defense soldiers, but with
        /// option General and type Value, so the two are unequal.
        /// </summary>
        public static readonly AbilityCode SoldierCreationCost = new AbilityCode(
            ParameterCode.SoldierCreationCost);
        public static readonly AbilityCode SoldierCreationCost_Max = new AbilityCode(
            ParameterCode.SoldierCreationCost, AbilityAggregationMode.Max);
        public static readonly AbilityCode SoldierCost = new AbilityCode(
            ParameterCode.SoldierCost);
        public static readonly AbilityCode SoldierCost_Max = new AbilityCode(
            ParameterCode.SoldierCost, AbilityAggregationMode.Max);
        public static readonly AbilityCode SoldierHealingSpeed = new AbilityCode(
            ParameterCode.SoldierHealingSpeed);
        public static readonly AbilityCode SoldierHealingSpeed_Max = new AbilityCode(
            ParameterCode.SoldierHealingSpeed, AbilityAggregationMode.Max);
        public static readonly AbilityCode CraftSpeed = new AbilityCode(ParameterCode.CraftSpeed);
        public static readonly AbilityCode CraftSpeed_Max = new AbilityCode(ParameterCode.CraftSpeed, AbilityAggregationMode.Max);
        /// <summary>
        /// Passing Add explicitly gives the same bits as leaving the mode at its default, so this
        /// field equals a code built with the parameter alone.
        /// </summary>
        public static readonly AbilityCode Shortening = new AbilityCode(ParameterCode.Shortening, AbilityAggregationMode.Add);
        public static readonly AbilityCode Shortening_Max = new AbilityCode(ParameterCode.Shortening, AbilityAggregationMode.Max);
        public static readonly AbilityCode CraftCost = new AbilityCode(ParameterCode.CraftCost);
        public static readonly AbilityCode CraftCost_Max = new AbilityCode(ParameterCode.CraftCost, AbilityAggregationMode.Max);
        public static readonly AbilityCode RewardQuantity = new AbilityCode(ParameterCode.RewardQuantity);
        public static readonly AbilityCode RewardQuantity_Max = new AbilityCode(ParameterCode.RewardQuantity, AbilityAggregationMode.Max);
        public static readonly AbilityCode ChargeCoin = new AbilityCode(ParameterCode.ChargeCoin);
        public static readonly AbilityCode ChargeCoin_Max = new AbilityCode(ParameterCode.ChargeCoin, AbilityAggregationMode.Max);
        public static readonly AbilityCode Loyalty = new AbilityCode(ParameterCode.Loyalty);
        public static readonly AbilityCode Loyalty_Max = new AbilityCode(ParameterCode.Loyalty, AbilityAggregationMode.Max);
        #endregion ジョブ

        #region 支出
        /// <summary>
        /// Same Add and Max pairing for spending-related parameters.
        /// </summary>
        public static readonly AbilityCode DarkCrystal = new AbilityCode(ParameterCode.DarkCrystal);
        public static readonly AbilityCode DarkCrystal_Max = new AbilityCode(ParameterCode.DarkCrystal, AbilityAggregationMode.Max);
        public static readonly AbilityCode CommonMedal = new AbilityCode(ParameterCode.CommonMedal);
        public static readonly AbilityCode CommonMedal_Max = new AbilityCode(ParameterCode.CommonMedal, AbilityAggregationMode.Max);
        public static readonly AbilityCode RareMedal = new AbilityCode(ParameterCode.RareMedal);
        public static readonly AbilityCode RareMedal_Max = new AbilityCode(ParameterCode.RareMedal, AbilityAggregationMode.Max);
        public static readonly AbilityCode VipPoint = new AbilityCode(ParameterCode.VipPoint);
        public static readonly AbilityCode VipPoint_Max = new AbilityCode(ParameterCode.VipPoint, AbilityAggregationMode.Max);

        #endregion 支出

        #region そのほか

        /// <summary>
        /// These are Value-type codes, so IsAmenity is true here whatever the parameter. The
        /// Watchtower, Scout and MarchCount rule only changes the result for Gain and Boost codes.
        /// </summary>
        public static readonly AbilityCode Scout = new AbilityCode(ParameterCode.Scout);
        public static readonly AbilityCode Scout_Max = new AbilityCode(ParameterCode.Scout, AbilityAggregationMode.Max);
        public static readonly AbilityCode Power = new AbilityCode(ParameterCode.Power);
        public static readonly AbilityCode Power_Max = new AbilityCode(ParameterCode.Power, AbilityAggregationMode.Max);
        public static readonly AbilityCode MarchCount = new AbilityCode(ParameterCode.MarchCount);
        public static readonly AbilityCode MarchCount_Max = new AbilityCode(
            ParameterCode.MarchCount,
            AbilityAggregationMode.Max);
        public static readonly AbilityCode Watchtower = new AbilityCode(ParameterCode.Watchtower);
        public static readonly AbilityCode Watchtower_Max = new AbilityCode(ParameterCode.Watchtower, AbilityAggregationMode.Max);

        /// <summary>
        /// Energy, life and their maximums follow the same Add and Max pairing.
        /// </summary>
        public static readonly AbilityCode Energy = new AbilityCode(ParameterCode.Energy);
        public static readonly AbilityCode Energy_Max = new AbilityCode(ParameterCode.Energy, AbilityAggregationMode.Max);
        public static readonly AbilityCode Life = new AbilityCode(ParameterCode.Life);
        public static readonly AbilityCode Life_Max = new AbilityCode(ParameterCode.Life, AbilityAggregationMode.Max);
        public static readonly AbilityCode EnergyMax = new AbilityCode(ParameterCode.EnergyMax);
        public static readonly AbilityCode EnergyMax_Max = new AbilityCode(ParameterCode.EnergyMax, AbilityAggregationMode.Max);
        public static readonly AbilityCode LifeMax = new AbilityCode(ParameterCode.LifeMax);
        public static readonly AbilityCode LifeMax_Max = new AbilityCode(ParameterCode.LifeMax, AbilityAggregationMode.Max);
        public static readonly AbilityCode RallyPreparationDurationSpeed = new AbilityCode(
            ParameterCode.RallyPreparationDurationSpeed);
        public static readonly AbilityCode RallyPreparationDurationSpeed_Max = new AbilityCode(
            ParameterCode.RallyPreparationDurationSpeed, AbilityAggregationMode.Max);

        #region フィールドゴッド マニフェスト

        /// <summary>
        /// Barrier, PreventScout, NoWar and ReplaceLostSoldierRelief pass Add explicitly. That has
        /// the same effect as the default used by the other fields in this group.
        /// </summary>
        public static readonly AbilityCode Barrier = new AbilityCode(ParameterCode.Barrier, AbilityAggregationMode.Add);
        public static readonly AbilityCode Barrier_Max = new AbilityCode(ParameterCode.Barrier, AbilityAggregationMode.Max);
        public static readonly AbilityCode PreventScout = new AbilityCode(ParameterCode.PreventScout, AbilityAggregationMode.Add);
        public static readonly AbilityCode PreventScout_Max = new AbilityCode(ParameterCode.PreventScout, AbilityAggregationMode.Max);
        public static readonly AbilityCode NoWar = new AbilityCode(ParameterCode.NoWar, AbilityAggregationMode.Add);
        public static readonly AbilityCode NoWar_Max = new AbilityCode(ParameterCode.NoWar, AbilityAggregationMode.Max);
        public static readonly AbilityCode AppendLimitedFieldBossPop = new AbilityCode(ParameterCode.AppendLimitedFieldBossPop);
        public static readonly AbilityCode AppendLimitedFieldBossPop_Max = new AbilityCode(ParameterCode.AppendLimitedFieldBossPop, AbilityAggregationMode.Max);
        public static readonly AbilityCode ReplaceLostSoldierRelief = new AbilityCode(ParameterCode.ReplaceLostSoldierRelief, AbilityAggregationMode.Add);
        public static readonly AbilityCode ReplaceLostSoldierRelief_Max = new AbilityCode(ParameterCode.ReplaceLostSoldierRelief, AbilityAggregationMode.Max);
        public static readonly AbilityCode ReplaceFieldResourcePopLottery = new AbilityCode(ParameterCode.ReplaceFieldResourcePopLottery);
        public static readonly AbilityCode ReplaceFieldResourcePopLottery_Max = new AbilityCode(ParameterCode.ReplaceFieldResourcePopLottery,AbilityAggregationMode.Max);
        public static readonly AbilityCode AddFieldResourceMax = new AbilityCode(ParameterCode.AddFieldResourceMax);
        public static readonly AbilityCode AddFieldResourceMax_Max = new AbilityCode(ParameterCode.AddFieldResourceMax, AbilityAggregationMode.Max);
        public static readonly AbilityCode AddFieldBossMax = new AbilityCode(ParameterCode.AddFieldBossMax);
        public static readonly AbilityCode AddFieldBossMax_Max = new AbilityCode(ParameterCode.AddFieldBossMax, AbilityAggregationMode.Max);
        /// <summary>
        /// Last pair of the group. Its Max field differs from the plain one only in the mode bits,
        /// like every other pair above.
        /// </summary>
        public static readonly AbilityCode ActivateVip = new AbilityCode(ParameterCode.ActivateVip);
        public static readonly AbilityCode ActivateVip_Max = new AbilityCode(ParameterCode.ActivateVip, AbilityAggregationMode.Max);

        #endregion フィールドゴッド マニフェスト

        #endregion そのほか

        #endregion
    }
}
