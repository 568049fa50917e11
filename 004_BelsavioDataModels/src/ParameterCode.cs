/*
 * Packs a parameter identifier into one 16-bit value: a 10-bit parameter index in bits 6–15, a
 * 3-bit ValiantStatus in bits 3–5, and a 3-bit ParameterType stored bit-inverted in bits 0–2.
 * Codes are built either from a raw short (Decode, the short constructor, the implicit conversion)
 * or from one of the typed index enums, whose constructor fixes status and type; the predefined
 * static fields are built that way. The getters split the value back into its parts, and
 * Deconstruct uses Status and Type to pick the typed view of the index that ToString prints.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using GeneratedCommon;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	/// <summary>
	/// 個別特性パラメータ識別子
	/// </summary>
	public struct ParameterCode : global::GeneratedCommon.ITypeAlias<short>, global::GeneratedCommon.ITypeAlias, global::System.IEquatable<ParameterCode>
	{
		/// <summary>内部データ</summary>
		readonly short _value;

		/// <summary>公開プロパティ</summary>
		public short Value { get { return _value; } }
		/// <summary>
		/// Boxes the raw short for callers that only see the non-generic ITypeAlias. The boxed
		/// value is a short, not a ParameterCode, so Equals(object) on another code returns false
		/// for it.
		/// </summary>
		object ITypeAlias.Value { get { return _value; } }

		/// <summary>
		/// 代入元の内部データで初期化します。
		/// </summary>
		/// <param name="value">代入元の値</param>
		public ParameterCode(short value)
		{
			// Nothing is validated, so any short becomes a code; for example -1 (all bits set)
			// reads as index 1023, Status 7 and Type 0.
			this._value = value;
		}

		/// <summary>
		/// 暗黙的なキャスト：代入先は元データを返します。
		/// </summary>
		public static implicit operator short(ParameterCode x)
		{
			// Returns the packed bits unchanged, so the short can be stored and later fed back
			// through Decode or the short conversion to rebuild an equal code.
			return x._value;
		}

		/// <summary>
		/// 暗黙的なキャスト：代入元のデータで初期化して返します。
		/// </summary>
		public static implicit operator ParameterCode(short x)
		{
			// Same as the short constructor, so a bare short converts silently wherever a
			// ParameterCode is expected.
			return new ParameterCode(x);
		}

		/// <summary>
		/// 等値比較演算子：内部データ同士を比較した結果を返します。
		/// </summary>
		public static bool operator ==(ParameterCode x, ParameterCode y)
		{
			// Compares the whole packed value, so two codes are equal only when index, status and
			// type all match.
			return x._value == y._value;
		}

		/// <summary>
		/// 非等値比較演算子：内部データ同士を比較した結果を返します。
		/// </summary>
		public static bool operator !=(ParameterCode x, ParameterCode y)
		{
			return !(x._value == y._value);
		}

		/// <summary>
		/// 等値比較メソッド：内部データ同士を比較した結果を返します。
		/// </summary>
		public override bool Equals(object obj)
		{
			// A boxed short with the same bits is not a ParameterCode and gives false here,
			// although == succeeds for it through the implicit short conversion.
			if (obj is ParameterCode)
			{
				return this._value.Equals(((ParameterCode)obj)._value);
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// ハッシュ値取得メソッド：内部データからハッシュ値を取得したものを返します。
		/// </summary>
		public override int GetHashCode()
		{
			// Hashes the same 16 bits that equality compares, so codes work consistently as
			// dictionary keys.
			return _value.GetHashCode();
		}

		/// <summary>
		/// ディープコピークローン関数：内部データを複製して返します。
		/// </summary>
		public static ParameterCode Clone(ParameterCode x)
		{
			// The struct holds only a short, so this is a plain value copy.
			return new ParameterCode(x._value);
		}

		/// <summary>
		/// ディープコピークローン関数（IEnumerable型）：要素ごとのコピーを返します。
		/// </summary>
		public static IEnumerable<ParameterCode> Clone(IEnumerable<ParameterCode> list)
		{
			// Select is lazy: copies are made on each enumeration of the result, and a null list
			// throws ArgumentNullException at once.
			return list.Select(Clone);
		}

		/// <summary>
		/// parameter_index(インデックス)
		/// </summary>
		public int ParameterIndex { get { return (_value >> 6) & 0x3FF; } }

		/// <summary>
		/// status(個別特性のステータス)
		/// </summary>
		public Belsavio.DataModels.ValiantStatus Status { get { return ((Belsavio.DataModels.ValiantStatus)((_value >> 3) & 0x7)); } }

		/// <summary>
		/// has_current(現在値か否か)
		/// </summary>
		public bool HasCurrent { get { return ((_value & 0x4) == 0); } }

		/// <summary>
		/// has_gain(上昇量か否か)
		/// </summary>
		public bool HasGain { get { return ((_value & 0x2) == 0); } }

		/// <summary>
		/// has_value(実数値か否か)
		/// </summary>
		public bool HasValue { get { return ((_value & 0x1) == 0); } }

		/// <summary>
		/// boostプロパティの識別子化
		/// </summary>
		public bool HasBoost { get { return HasGain; } }

		/// <summary>
		/// リソースに関するパラメータか否か
		/// </summary>
		public bool IsResource { get { return ((_value & 63) == (0)); } }

		/// <summary>
		/// 課金ポイント増分値のパラメータか否か
		/// </summary>
		public bool IsChargeCoinResource { get { return _value == (1); } }

		/// <summary>
		/// ポイントに関するパラメータか否か
		/// </summary>
		public bool IsPoint { get { return ((_value & 63) == (1)); } }

		/// <summary>
		/// 常設個別特性のパラメータか否か
		/// </summary>
		public bool IsValiant { get { return Status != ValiantStatus.None; } }

		/// <summary>
		/// type(特性Index付属情報のタイプ)
		/// </summary>
		public Belsavio.DataModels.ParameterType Type { get { return ((Belsavio.DataModels.ParameterType)((~_value) & 0x7)); } }

		/// <summary>
		/// Every typed constructor routes here. The getters read back ParameterIndex as (value
		/// &gt;&gt; 6) &amp; 0x3FF, Status as (value &gt;&gt; 3) &amp; 7 and Type as (~value) &amp;
		/// 7. The shift sign-extends a negative short, but the 0x3FF mask drops the extra bits, so
		/// index 600 packs to 0x9600, the short -27136, and -27136 &gt;&gt; 6 = -424, whose low ten
		/// bits are 600 again.
		/// </summary>
		private ParameterCode(ValiantStatus status, ParameterType type, int parameterIndex)
		{
			// Type is stored inverted. HasCurrent, HasGain and HasValue each test for a zero bit,
			// so each is true exactly when bit 2, 1 or 0 of Type is set: Type 2 (binary 010) is
			// stored as 5 (101), giving HasGain (and HasBoost) true and the other two false. A
			// zero value, such as default(ParameterCode), therefore reads as Type 7 with all three
			// flags true.
			_value = unchecked((short)((~(int)type) & 0x7));
			// Status is masked to three bits before the shift, so it can never spill into the
			// index bits; IsValiant is just Status compared with None.
			_value |= unchecked((short)(unchecked((int)status & 0x7) << 3));
			// Indices above 1023 wrap silently (1025 becomes 1), and a negative index keeps only
			// its low ten bits (-1 becomes 1023). The unchecked cast lets indices from 512 up set
			// the sign bit without an overflow exception.
			_value |= unchecked((short)(unchecked(parameterIndex & 0x3FF) << 6));
		}

		/// <summary>
		/// parameter_codeから個別特性パラメータ識別子を取得します。
		/// </summary>
		public static ParameterCode Decode(short code)
		{
			// Same as the short constructor: the bits are taken as they are. The raw-bit tests
			// also hold for decoded codes. IsResource is true whenever the low six bits are 0
			// (Status 0, Type 7), whatever the index. IsPoint is true when those bits are 1
			// (Status 0, Type 6). IsChargeCoinResource is true only for the raw value 1, the
			// index-0 case of IsPoint.
			return new ParameterCode(code);
		}

		/// <summary>
		/// 等値比較
		/// </summary>
		public bool Equals(ParameterCode other)
		{
			// Agrees with == and Equals(object), so collections that use IEquatable see the same
			// equality as the operators without boxing.
			return this.Value == other.Value;
		}

		/// <summary>
		/// 逆変換
		/// </summary>
		object Deconstruct()
		{
			// Maps Status and Type back to the typed enum whose constructor would produce this
			// code, boxed as object. Typed properties such as FreeValueIndex cast the same ten
			// index bits without checking Status or Type, so reading the wrong one yields a number
			// from another enum's numbering; this switch picks the matching view.
			switch (Status)
			{
				// Free codes are handled for five types; any other Type reaches the inner default
				// and falls out to null.
				case ValiantStatus.Free:
				switch (Type)
				{
					case ParameterType.Increment:
					return ResourceType;
					case ParameterType.Value:
					return FreeValueIndex;
					case ParameterType.Point:
					return FreePointIndex;
					case ParameterType.Gain:
					return FreeGainIndex;
					case ParameterType.Grade:
					return FreeGradeIndex;
				default:
					break;
				}
					break;
				// Party has no Increment case, so a Party code of that type returns null.
				case ValiantStatus.Party:
				switch (Type)
				{
					case ParameterType.Value:
					return PartyValueIndex;
					case ParameterType.Point:
					return PartyPointIndex;
					case ParameterType.Gain:
					return PartyGainIndex;
					case ParameterType.Grade:
					return PartyGradeIndex;
				default:
					break;
					}
					break;
				// Constant covers only None (special boosts), Increment and Value, and has no
				// default label, so other types reach the break and null.
				case ValiantStatus.Constant:
				switch (Type)
				{
					case ParameterType.None:
					return SpecialBoostType;
					case ParameterType.Increment:
					return ConstantIncrementIndex;
					case ParameterType.Value:
					return ConstantValueIndex;
				}
					break;
			}
			// Reached for Status None, for unlisted Status values and for unmatched types.
			return null;
		}

		/// <summary>
		/// 表示用の文字列を出力します。
		/// </summary>
		public override string ToString()
		{
			var dec = Deconstruct();
			// Returns null, not a fallback text, when Deconstruct finds no match. Otherwise the
			// enum's own ToString gives the member name, or the number if the index has no named
			// member.
			return dec == null ? null : dec.ToString();
		}

		/// <summary>
		/// 値種別コードから個別特性パラメータ識別子を生成します。
		/// </summary>
		public ParameterCode(PartyValueIndex index) : this(ValiantStatus.Party, ParameterType.Value, (int)index) { }

		/// <summary>
		/// 上昇量コードから個別特性パラメータ識別子を生成します。
		/// </summary>
		public ParameterCode(PartyGainIndex index) : this(ValiantStatus.Party, ParameterType.Gain, (int)index) { }

		/// <summary>
		/// 取得ポイント値コードから個別特性パラメータ識別子を生成します。
		/// </summary>
		public ParameterCode(PartyPointIndex index) : this(ValiantStatus.Party, ParameterType.Point, (int)index) { }

		/// <summary>
		/// 階級値コードから個別特性パラメータ識別子を生成します。
		/// </summary>
		public ParameterCode(PartyGradeIndex index) : this(ValiantStatus.Party, ParameterType.Grade, (int)index) { }

		/// <summary>
		/// リソースコードから個別特性パラメータ識別子を生成します。
		/// </summary>
		public ParameterCode(ResourceType index) : this(ValiantStatus.Free, ParameterType.Increment, (int)index) { }

		/// <summary>
		/// 値コードから個別特性パラメータ識別子を生成します。
		/// </summary>
		public ParameterCode(FreeValueIndex index) : this(ValiantStatus.Free, ParameterType.Value, (int)index) { }

		/// <summary>
		/// 上昇量コードから個別特性パラメータ識別子を生成します。
		/// </summary>
		public ParameterCode(FreeGainIndex index) : this(ValiantStatus.Free, ParameterType.Gain, (int)index) { }

		/// <summary>
		/// ポイントコードから個別特性パラメータ識別子を生成します。
		/// </summary>
		public ParameterCode(FreePointIndex index) : this(ValiantStatus.Free, ParameterType.Point, (int)index) { }

		/// <summary>
		/// 階級コードから個別特性パラメータ識別子を生成します。
		/// </summary>
		public ParameterCode(FreeGradeIndex index) : this(ValiantStatus.Free, ParameterType.Grade, (int)index) { }

		/// <summary>
		/// 常設値増減コードから個別特性パラメータ識別子を生成します。
		/// </summary>
		public ParameterCode(ConstantIncrementIndex index) : this(ValiantStatus.Constant, ParameterType.Increment, (int)index) { }

		/// <summary>
		/// 値コードから個別特性パラメータ識別子を生成します。
		/// </summary>
		public ParameterCode(ConstantValueIndex index) : this(ValiantStatus.Constant, ParameterType.Value, (int)index) { }

		/// <summary>
		/// 特効コードから個別特性パラメータ識別子を生成します。
		/// </summary>
		public ParameterCode(SpecialBoostType index) : this(ValiantStatus.Constant, ParameterType.None, (int)index) { }

		/// <summary>
		/// 値種別コードから個別特性パラメータ識別子への暗黙的変換
		/// </summary>
		public static implicit operator ParameterCode(PartyValueIndex index)
		{
			// Each implicit conversion from a typed enum calls the matching constructor, which
			// fixes Status and Type, so an enum value can be passed wherever a ParameterCode is
			// expected.
			return new ParameterCode(index);
		}

		/// <summary>
		/// 上昇量コードから個別特性パラメータ識別子への暗黙的変換
		/// </summary>
		public static implicit operator ParameterCode(PartyGainIndex index)
		{
			return new ParameterCode(index);
		}

		/// <summary>
		/// 取得ポイント値コードから個別特性パラメータ識別子への暗黙的変換
		/// </summary>
		public static implicit operator ParameterCode(PartyPointIndex index)
		{
			return new ParameterCode(index);
		}

		/// <summary>
		/// 階級値コードから個別特性パラメータ識別子への暗黙的変換
		/// </summary>
		public static implicit operator ParameterCode(PartyGradeIndex index)
		{
			return new ParameterCode(index);
		}

		/// <summary>
		/// リソースコードから個別特性パラメータ識別子への暗黙的変換
		/// </summary>
		public static implicit operator ParameterCode(ResourceType index)
		{
			return new ParameterCode(index);
		}

		/// <summary>
		/// 値コードから個別特性パラメータ識別子への暗黙的変換
		/// </summary>
		public static implicit operator ParameterCode(FreeValueIndex index)
		{
			return new ParameterCode(index);
		}

		/// <summary>
		/// 上昇量コードから個別特性パラメータ識別子への暗黙的変換
		/// </summary>
		public static implicit operator ParameterCode(FreeGainIndex index)
		{
			return new ParameterCode(index);
		}

		/// <summary>
		/// ポイントコードから個別特性パラメータ識別子への暗黙的変換
		/// </summary>
		public static implicit operator ParameterCode(FreePointIndex index)
		{
			return new ParameterCode(index);
		}

		/// <summary>
		/// 階級コードから個別特性パラメータ識別子への暗黙的変換
		/// </summary>
		public static implicit operator ParameterCode(FreeGradeIndex index)
		{
			return new ParameterCode(index);
		}

		/// <summary>
		/// 常設値増減コードから個別特性パラメータ識別子への暗黙的変換
		/// </summary>
		public static implicit operator ParameterCode(ConstantIncrementIndex index)
		{
			return new ParameterCode(index);
		}

		/// <summary>
		/// 値コードから個別特性パラメータ識別子への暗黙的変換
		/// </summary>
		public static implicit operator ParameterCode(ConstantValueIndex index)
		{
			return new ParameterCode(index);
		}

		/// <summary>
		/// 特効コードから個別特性パラメータ識別子への暗黙的変換
		/// </summary>
		public static implicit operator ParameterCode(SpecialBoostType index)
		{
			return new ParameterCode(index);
		}

		/// <summary>
		/// ParameterIndexを値種別コードに変換して返します。
		/// </summary>
		public PartyValueIndex PartyValueIndex { get { return (PartyValueIndex)this.ParameterIndex; } }

		/// <summary>
		/// ParameterIndexを上昇量コードに変換して返します。
		/// </summary>
		public PartyGainIndex PartyGainIndex { get { return (PartyGainIndex)this.ParameterIndex; } }

		/// <summary>
		/// ParameterIndexを取得ポイント値コードに変換して返します。
		/// </summary>
		public PartyPointIndex PartyPointIndex { get { return (PartyPointIndex)this.ParameterIndex; } }

		/// <summary>
		/// ParameterIndexを階級値コードに変換して返します。
		/// </summary>
		public PartyGradeIndex PartyGradeIndex { get { return (PartyGradeIndex)this.ParameterIndex; } }

		/// <summary>
		/// ParameterIndexをリソースコードに変換して返します。
		/// </summary>
		public ResourceType ResourceType { get { return (ResourceType)this.ParameterIndex; } }

		/// <summary>
		/// ParameterIndexを値コードに変換して返します。
		/// </summary>
		public FreeValueIndex FreeValueIndex { get { return (FreeValueIndex)this.ParameterIndex; } }

		/// <summary>
		/// ParameterIndexを上昇量コードに変換して返します。
		/// </summary>
		public FreeGainIndex FreeGainIndex { get { return (FreeGainIndex)this.ParameterIndex; } }

		/// <summary>
		/// ParameterIndexをポイントコードに変換して返します。
		/// </summary>
		public FreePointIndex FreePointIndex { get { return (FreePointIndex)this.ParameterIndex; } }

		/// <summary>
		/// ParameterIndexを階級コードに変換して返します。
		/// </summary>
		public FreeGradeIndex FreeGradeIndex { get { return (FreeGradeIndex)this.ParameterIndex; } }

		/// <summary>
		/// ParameterIndexを常設値増減コードに変換して返します。
		/// </summary>
		public ConstantIncrementIndex ConstantIncrementIndex { get { return (ConstantIncrementIndex)this.ParameterIndex; } }

		/// <summary>
		/// ParameterIndexを値コードに変換して返します。
		/// </summary>
		public ConstantValueIndex ConstantValueIndex { get { return (ConstantValueIndex)this.ParameterIndex; } }

		/// <summary>
		/// ParameterIndexを特効コードに変換して返します。
		/// </summary>
		public SpecialBoostType SpecialBoostType { get { return (SpecialBoostType)this.ParameterIndex; } }

		/// <summary>
		/// Predefined codes, each built once during static initialization through the typed
		/// constructor of its enum. Constants from different enums can share an index number and
		/// still differ in the Status or Type they are built with.
		/// </summary>
		public static readonly ParameterCode ValiantAttack = new ParameterCode(PartyValueIndex.ValiantAttack);
		public static readonly ParameterCode ValiantDefense = new ParameterCode(PartyValueIndex.ValiantDefense);
		public static readonly ParameterCode ValiantMarchSpeed = new ParameterCode(PartyValueIndex.ValiantMarchSpeed);
		public static readonly ParameterCode ValiantPayload = new ParameterCode(PartyValueIndex.ValiantPayload);
		public static readonly ParameterCode BossAttack = new ParameterCode(PartyValueIndex.BossAttack);
		public static readonly ParameterCode EnergyCost = new ParameterCode(PartyValueIndex.EnergyCost);
		public static readonly ParameterCode BossReward = new ParameterCode(PartyValueIndex.BossReward);
		public static readonly ParameterCode Critical = new ParameterCode(PartyGainIndex.Critical);
		public static readonly ParameterCode ComboBonus = new ParameterCode(PartyGainIndex.ComboBonus);
		public static readonly ParameterCode Attack = new ParameterCode(PartyGainIndex.Attack);
		public static readonly ParameterCode Defense = new ParameterCode(PartyGainIndex.Defense);
		public static readonly ParameterCode MarchSpeed = new ParameterCode(PartyGainIndex.MarchSpeed);
		public static readonly ParameterCode Payload = new ParameterCode(PartyGainIndex.Payload);
		public static readonly ParameterCode CollectionSpeed = new ParameterCode(PartyGainIndex.CollectionSpeed);
		public static readonly ParameterCode BattlePayload = new ParameterCode(PartyGainIndex.BattlePayload);
		public static readonly ParameterCode ChargeCoinCollectionSpeed = new ParameterCode(PartyGainIndex.ChargeCoinCollectionSpeed);
		public static readonly ParameterCode DefenseSoldierDefense = new ParameterCode(PartyGainIndex.DefenseSoldierDefense);
		public static readonly ParameterCode Exp = new ParameterCode(PartyPointIndex.Exp);
		public static readonly ParameterCode FriendshipPoint = new ParameterCode(PartyPointIndex.FriendshipPoint);
		public static readonly ParameterCode AdditionalBossAttackCount = new ParameterCode(PartyGradeIndex.AdditionalBossAttackCount);
		/// <summary>
		/// ResourceType constants are Free codes of type Increment; Deconstruct maps that pair back
		/// to ResourceType.
		/// </summary>
		public static readonly ParameterCode Any = new ParameterCode(ResourceType.Any);
		public static readonly ParameterCode Wood = new ParameterCode(ResourceType.Wood);
		public static readonly ParameterCode Stone = new ParameterCode(ResourceType.Stone);
		public static readonly ParameterCode Ore = new ParameterCode(ResourceType.Ore);
		public static readonly ParameterCode Food = new ParameterCode(ResourceType.Food);
		public static readonly ParameterCode Coin = new ParameterCode(ResourceType.Coin);
		public static readonly ParameterCode OtherThanCoin = new ParameterCode(ResourceType.OtherThanCoin);
		public static readonly ParameterCode ResourceCapacity = new ParameterCode(FreeValueIndex.ResourceCapacity);
		public static readonly ParameterCode ResourceProtection = new ParameterCode(FreeValueIndex.ResourceProtection);
		public static readonly ParameterCode SoldierCapacity = new ParameterCode(FreeValueIndex.SoldierCapacity);
		public static readonly ParameterCode SoldierCreationCapacity = new ParameterCode(FreeValueIndex.SoldierCreationCapacity);
		public static readonly ParameterCode CityDefense = new ParameterCode(FreeValueIndex.CityDefense);
		public static readonly ParameterCode SoldierHealingCapacity = new ParameterCode(FreeValueIndex.SoldierHealingCapacity);
		public static readonly ParameterCode ReinforcementCapacity = new ParameterCode(FreeValueIndex.ReinforcementCapacity);
		public static readonly ParameterCode MarchSoldierCapacity = new ParameterCode(FreeValueIndex.MarchSoldierCapacity);
		public static readonly ParameterCode CraftReward = new ParameterCode(FreeValueIndex.CraftReward);
		public static readonly ParameterCode DefenseSoldierRepairingCapacity = new ParameterCode(FreeValueIndex.DefenseSoldierRepairingCapacity);
		public static readonly ParameterCode DefenseSoldierCapacity = new ParameterCode(FreeValueIndex.DefenseSoldierCapacity);
		public static readonly ParameterCode DefenseSoldierCreationCapacity = new ParameterCode(FreeValueIndex.DefenseSoldierCreationCapacity);
		public static readonly ParameterCode ReinforcementHealing = new ParameterCode(FreeValueIndex.ReinforcementHealing);
		public static readonly ParameterCode RallyAttackSoldierCapacity = new ParameterCode(FreeValueIndex.RallyAttackSoldierCapacity);
		public static readonly ParameterCode SoldierCapacityInDefense = new ParameterCode(FreeValueIndex.SoldierCapacityInDefense);
		public static readonly ParameterCode CompleteJobInstantlySeconds = new ParameterCode(FreeValueIndex.CompleteJobInstantlySeconds);
		public static readonly ParameterCode BuildingSpeed = new ParameterCode(FreeGainIndex.BuildingSpeed);
		public static readonly ParameterCode ResearchSpeed = new ParameterCode(FreeGainIndex.ResearchSpeed);
		public static readonly ParameterCode DefenseSoldierCreationSpeed = new ParameterCode(FreeGainIndex.DefenseSoldierCreationSpeed);
		public static readonly ParameterCode DefenseSoldierCreationCost = new ParameterCode(FreeGainIndex.DefenseSoldierCreationCost);
		public static readonly ParameterCode DefenseSoldierRepairingSpeed = new ParameterCode(FreeGainIndex.DefenseSoldierRepairingSpeed);
		public static readonly ParameterCode DefenseSoldierRepairingCost = new ParameterCode(FreeGainIndex.DefenseSoldierRepairingCost);
		public static readonly ParameterCode OffenseSoldierHealingCost = new ParameterCode(FreeGainIndex.OffenseSoldierHealingCost);
		public static readonly ParameterCode SoldierCreationSpeed = new ParameterCode(FreeGainIndex.SoldierCreationSpeed);
		public static readonly ParameterCode SoldierCreationCost = new ParameterCode(FreeGainIndex.SoldierCreationCost);
		public static readonly ParameterCode SoldierCost = new ParameterCode(FreeGainIndex.SoldierCost);
		public static readonly ParameterCode SoldierHealingSpeed = new ParameterCode(FreeGainIndex.SoldierHealingSpeed);
		public static readonly ParameterCode CraftSpeed = new ParameterCode(FreeGainIndex.CraftSpeed);
		public static readonly ParameterCode Shortening = new ParameterCode(FreeGainIndex.Shortening);
		public static readonly ParameterCode CraftCost = new ParameterCode(FreeGainIndex.CraftCost);
		public static readonly ParameterCode RewardQuantity = new ParameterCode(FreeGainIndex.RewardQuantity);
		public static readonly ParameterCode ChargeCoin = new ParameterCode(FreePointIndex.ChargeCoin);
		public static readonly ParameterCode Loyalty = new ParameterCode(FreePointIndex.Loyalty);
		public static readonly ParameterCode DarkCrystal = new ParameterCode(FreePointIndex.DarkCrystal);
		public static readonly ParameterCode CommonMedal = new ParameterCode(FreePointIndex.CommonMedal);
		public static readonly ParameterCode RareMedal = new ParameterCode(FreePointIndex.RareMedal);
		public static readonly ParameterCode VipPoint = new ParameterCode(FreePointIndex.VipPoint);
		public static readonly ParameterCode Scout = new ParameterCode(FreeGradeIndex.Scout);
		public static readonly ParameterCode Power = new ParameterCode(FreeGradeIndex.Power);
		public static readonly ParameterCode MarchCount = new ParameterCode(FreeGradeIndex.MarchCount);
		public static readonly ParameterCode Watchtower = new ParameterCode(FreeGradeIndex.Watchtower);
		/// <summary>
		/// Constant-status codes: Energy and Life use Increment, while the Max values and
		/// RallyPreparationDurationSpeed use Value.
		/// </summary>
		public static readonly ParameterCode Energy = new ParameterCode(ConstantIncrementIndex.Energy);
		public static readonly ParameterCode Life = new ParameterCode(ConstantIncrementIndex.Life);
		public static readonly ParameterCode EnergyMax = new ParameterCode(ConstantValueIndex.EnergyMax);
		public static readonly ParameterCode LifeMax = new ParameterCode(ConstantValueIndex.LifeMax);
		public static readonly ParameterCode RallyPreparationDurationSpeed = new ParameterCode(ConstantValueIndex.RallyPreparationDurationSpeed);
		/// <summary>
		/// Special boosts are Constant codes of type None, which Deconstruct maps back to
		/// SpecialBoostType.
		/// </summary>
		public static readonly ParameterCode Barrier = new ParameterCode(SpecialBoostType.Barrier);
		public static readonly ParameterCode PreventScout = new ParameterCode(SpecialBoostType.PreventScout);
		public static readonly ParameterCode NoWar = new ParameterCode(SpecialBoostType.NoWar);
		public static readonly ParameterCode AppendLimitedFieldBossPop = new ParameterCode(SpecialBoostType.AppendLimitedFieldBossPop);
		public static readonly ParameterCode ReplaceLostSoldierRelief = new ParameterCode(SpecialBoostType.ReplaceLostSoldierRelief);
		public static readonly ParameterCode ReplaceFieldResourcePopLottery = new ParameterCode(SpecialBoostType.ReplaceFieldResourcePopLottery);
		public static readonly ParameterCode AddFieldResourceMax = new ParameterCode(SpecialBoostType.AddFieldResourceMax);
		public static readonly ParameterCode AddFieldBossMax = new ParameterCode(SpecialBoostType.AddFieldBossMax);
		public static readonly ParameterCode ActivateVip = new ParameterCode(SpecialBoostType.ActivateVip);
	}
}
