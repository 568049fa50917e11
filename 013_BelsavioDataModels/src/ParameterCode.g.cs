using System;

namespace Belsavio.DataModels
{
	/// <summary>
	/// パラメーターを表すコードです。
	/// </summary>
	public struct ParameterCode 
		: GeneratedCommon.ITypeAlias<short>
		, IEquatable<ParameterCode>
	{
		readonly short _value;

		public ParameterCode(PartyValueIndex index) : this(ValiantStatus.Party, ParameterType.Value, (int)index) { }
		public ParameterCode(PartyGainIndex index) : this(ValiantStatus.Party, ParameterType.Gain, (int)index) { }
		public ParameterCode(PartyPointIndex index) : this(ValiantStatus.Party, ParameterType.Point, (int)index) { }
		public ParameterCode(PartyGradeIndex index) : this(ValiantStatus.Party, ParameterType.Grade, (int)index) { }
		public ParameterCode(ResourceType index) : this(ValiantStatus.Free, ParameterType.Increment, (int)index) { }
		public ParameterCode(FreeValueIndex index) : this(ValiantStatus.Free, ParameterType.Value, (int)index) { }
		public ParameterCode(FreeGainIndex index) : this(ValiantStatus.Free, ParameterType.Gain, (int)index) { }
		public ParameterCode(FreePointIndex index) : this(ValiantStatus.Free, ParameterType.Point, (int)index) { }
		public ParameterCode(FreeGradeIndex index) : this(ValiantStatus.Free, ParameterType.Grade, (int)index) { }
		public ParameterCode(ConstantIncrementIndex index) : this(ValiantStatus.Constant, ParameterType.Increment, (int)index) { }
		public ParameterCode(ConstantValueIndex index) : this(ValiantStatus.Constant, ParameterType.Value, (int)index) { }
		public ParameterCode(SpecialBoostType index) : this(ValiantStatus.Constant, ParameterType.None, (int)index) { }

		public static implicit operator ParameterCode(PartyValueIndex index) => new ParameterCode(index);
		public static implicit operator ParameterCode(PartyGainIndex index) => new ParameterCode(index);
		public static implicit operator ParameterCode(PartyPointIndex index) => new ParameterCode(index);
		public static implicit operator ParameterCode(PartyGradeIndex index) => new ParameterCode(index);
		public static implicit operator ParameterCode(ResourceType index) => new ParameterCode(index);
		public static implicit operator ParameterCode(FreeValueIndex index) => new ParameterCode(index);
		public static implicit operator ParameterCode(FreeGainIndex index) => new ParameterCode(index);
		public static implicit operator ParameterCode(FreePointIndex index) => new ParameterCode(index);
		public static implicit operator ParameterCode(FreeGradeIndex index) => new ParameterCode(index);
		public static implicit operator ParameterCode(ConstantIncrementIndex index) => new ParameterCode(index);
		public static implicit operator ParameterCode(ConstantValueIndex index) => new ParameterCode(index);
		public static implicit operator ParameterCode(SpecialBoostType index) => new ParameterCode(index);

		public PartyValueIndex PartyValueIndex => (PartyValueIndex)ParameterIndex;
		public PartyGainIndex PartyGainIndex => (PartyGainIndex)ParameterIndex;
		public PartyPointIndex PartyPointIndex => (PartyPointIndex)ParameterIndex;
		public PartyGradeIndex PartyGradeIndex => (PartyGradeIndex)ParameterIndex;
		public ResourceType ResourceType => (ResourceType)ParameterIndex;
		public FreeValueIndex FreeValueIndex => (FreeValueIndex)ParameterIndex;
		public FreeGainIndex FreeGainIndex => (FreeGainIndex)ParameterIndex;
		public FreePointIndex FreePointIndex => (FreePointIndex)ParameterIndex;
		public FreeGradeIndex FreeGradeIndex => (FreeGradeIndex)ParameterIndex;
		public ConstantIncrementIndex ConstantIncrementIndex => (ConstantIncrementIndex)ParameterIndex;
		public ConstantValueIndex ConstantValueIndex => (ConstantValueIndex)ParameterIndex;
		public SpecialBoostType SpecialBoostType => (SpecialBoostType)ParameterIndex;

		public short Value => _value;
		object GeneratedCommon.ITypeAlias.Value => _value;
		public ParameterCode(short value)
		{
			_value = value;
		}
		public static explicit operator short(ParameterCode x) => x._value;
		public static explicit operator ParameterCode(short x) => new ParameterCode(x);
		public static bool operator ==(ParameterCode x, ParameterCode y) => x._value == y._value;
		public static bool operator !=(ParameterCode x, ParameterCode y) => !(x._value == y._value);
		public bool Equals(ParameterCode other) => this._value.Equals(other._value);
		public override bool Equals(object obj) => obj is ParameterCode x && _value.Equals(x._value);
		public override int GetHashCode() => _value.GetHashCode();
		public int ParameterIndex => (_value >> 6) & 0b_0011_1111_1111;
		public ValiantStatus Status => (ValiantStatus)((_value >> 3) & 0b_0000_0111);
		public bool HasCurrent => (_value & 0b_0000_0100) == 0b_0000_0000;
		public bool HasGain => (_value & 0b_0000_0010) == 0b_0000_0000;
		public bool HasValue => (_value & 0b_0000_0001) == 0b_0000_0000;
		public bool HasBoost => HasGain;
		public bool IsResource => (_value & 0b_0011_1111) == 0b_0000_0000;
		public bool IsChargeCoinResource => _value == 0b_0000_0001;
		public bool IsPoint => (_value & 0b_0011_1111) == 0b_0000_0001;
		public bool IsMedal => IsPoint && (
			FreePointIndex == FreePointIndex.CommonMedal ||
			FreePointIndex == FreePointIndex.RareMedal ||
			FreePointIndex == FreePointIndex.SuperRareMedal
		);
		public bool IsValiant => (int)Status != 0;
		public bool IsSpecialBoost => Status == ValiantStatus.Constant && Type == ParameterType.None;
		public ParameterType Type => (ParameterType)(~_value & 0b_0000_0111);
		ParameterCode(ValiantStatus status, ParameterType type, int parameterIndex)
		{
			_value = (short)(~(int)type & 0b_0000_0111);
			_value |= (short)(((int)status & 0b_111) << 3);
			_value |= (short)((parameterIndex & 0b_11_1111_1111) << 6);
		}
		public static ParameterCode Decode(short code) => new ParameterCode(code);
		object Deconstruct()
		{
			switch (Status)
			{
				case ValiantStatus.Free:
					switch (Type)
					{
						case ParameterType.Increment: return ResourceType;
						case ParameterType.Value: return FreeValueIndex;
						case ParameterType.Point: return FreePointIndex;
						case ParameterType.Gain: return FreeGainIndex;
						case ParameterType.Grade: return FreeGradeIndex;
					}
					break;
				case ValiantStatus.Party:
					switch (Type)
					{
						case ParameterType.Value: return PartyValueIndex;
						case ParameterType.Point: return PartyPointIndex;
						case ParameterType.Gain: return PartyGainIndex;
						case ParameterType.Grade: return PartyGradeIndex;
					}
					break;
				case ValiantStatus.Constant:
					switch (Type)
					{
						case ParameterType.None: return SpecialBoostType;
						case ParameterType.Increment: return ConstantIncrementIndex;
						case ParameterType.Value: return ConstantValueIndex;
					}
					break;
			}
			return null;
		}
		public override string ToString() => Deconstruct()?.ToString();
		/// <summary>[x,1,0,0](2) バレット攻撃力</summary>
		public static readonly ParameterCode ValiantAttack = new ParameterCode(PartyValueIndex.ValiantAttack);
		/// <summary>[x,0,0,0](2) バレット防御力</summary>
		public static readonly ParameterCode ValiantDefense = new ParameterCode(PartyValueIndex.ValiantDefense);
		/// <summary>[x,1,0,1](2) バレット移動速度</summary>
		public static readonly ParameterCode ValiantMarchSpeed = new ParameterCode(PartyValueIndex.ValiantMarchSpeed);
		/// <summary>[x,0,0,1](2) バレットの積載量</summary>
		public static readonly ParameterCode ValiantPayload = new ParameterCode(PartyValueIndex.ValiantPayload);
		/// <summary>[x,1,1,0](2) フィールドボス攻撃力</summary>
		public static readonly ParameterCode BossAttack = new ParameterCode(PartyValueIndex.BossAttack);
		/// <summary>[x,0,1,0](2) エネルギーコスト</summary>
		public static readonly ParameterCode EnergyCost = new ParameterCode(PartyValueIndex.EnergyCost);
		/// <summary>[x,0,1,1](2) フィールドボス報酬</summary>
		public static readonly ParameterCode BossReward = new ParameterCode(PartyValueIndex.BossReward);
		/// <summary>[x,1,1,0](3) バレット会心</summary>
		public static readonly ParameterCode Critical = new ParameterCode(PartyGainIndex.Critical);
		/// <summary>[x,0,1,0](3) コンボボーナス</summary>
		public static readonly ParameterCode ComboBonus = new ParameterCode(PartyGainIndex.ComboBonus);
		/// <summary>[x,1,1,1](3) バレット攻撃力</summary>
		public static readonly ParameterCode Attack = new ParameterCode(PartyGainIndex.Attack);
		/// <summary>[x,0,1,1](3) バレット防御力</summary>
		public static readonly ParameterCode Defense = new ParameterCode(PartyGainIndex.Defense);
		/// <summary>[x,1,0,0](3) バレットの移動速度</summary>
		public static readonly ParameterCode MarchSpeed = new ParameterCode(PartyGainIndex.MarchSpeed);
		/// <summary>[x,0,0,0](3) バレットの積載量</summary>
		public static readonly ParameterCode Payload = new ParameterCode(PartyGainIndex.Payload);
		/// <summary>[x,1,0,1](3) 資源採掘速度</summary>
		public static readonly ParameterCode CollectionSpeed = new ParameterCode(PartyGainIndex.CollectionSpeed);
		/// <summary>[x,0,0,1](3) 戦場での積載量補正</summary>
		public static readonly ParameterCode BattlePayload = new ParameterCode(PartyGainIndex.BattlePayload);
		/// <summary>[x,0,0,1](3) チャージコイン収集速度</summary>
		public static readonly ParameterCode ChargeCoinCollectionSpeed = new ParameterCode(PartyGainIndex.ChargeCoinCollectionSpeed);
		/// <summary>[x,1,1,0](3) 防衛兵防御力</summary>
		public static readonly ParameterCode DefenseSoldierDefense = new ParameterCode(PartyGainIndex.DefenseSoldierDefense);
		/// <summary>[x,1,0,0](4) バレット経験値</summary>
		public static readonly ParameterCode Exp = new ParameterCode(PartyPointIndex.Exp);
		/// <summary>[x,1,1,1](4) 友好度(ルーマ友好度)</summary>
		public static readonly ParameterCode FriendshipPoint = new ParameterCode(PartyPointIndex.FriendshipPoint);
		/// <summary>[x,1,0,0](5) フィールドボス攻撃回数追加数</summary>
		public static readonly ParameterCode AdditionalBossAttackCount = new ParameterCode(PartyGradeIndex.AdditionalBossAttackCount);
		/// <summary>[0,0,0,0,0,0](1) 資源（汎用）</summary>
		public static readonly ParameterCode Any = new ParameterCode(ResourceType.Any);
		/// <summary>[0,0,0,0,0,1](1) 木材</summary>
		public static readonly ParameterCode Wood = new ParameterCode(ResourceType.Wood);
		/// <summary>[0,0,0,0,1,0](1) 石</summary>
		public static readonly ParameterCode Stone = new ParameterCode(ResourceType.Stone);
		/// <summary>[0,0,0,0,1,1](1) 鋼材(鉱石)</summary>
		public static readonly ParameterCode Ore = new ParameterCode(ResourceType.Ore);
		/// <summary>[0,0,0,1,0,0](1) 食料</summary>
		public static readonly ParameterCode Food = new ParameterCode(ResourceType.Food);
		/// <summary>[0,0,0,1,0,1](1) コイン</summary>
		public static readonly ParameterCode Coin = new ParameterCode(ResourceType.Coin);
		/// <summary>[0,0,0,1,1,0](1) 資源（汎用）以外</summary>
		public static readonly ParameterCode OtherThanCoin = new ParameterCode(ResourceType.OtherThanCoin);
		/// <summary>[0,1,0,0,0,0](2) 資源容量</summary>
		public static readonly ParameterCode ResourceCapacity = new ParameterCode(FreeValueIndex.ResourceCapacity);
		/// <summary>[0,0,0,0,0,0](2) 奪われない資源割合</summary>
		public static readonly ParameterCode ResourceProtection = new ParameterCode(FreeValueIndex.ResourceProtection);
		/// <summary>[0,1,1,0,0,0](2) 兵士艦隊編成数</summary>
		public static readonly ParameterCode SoldierCapacity = new ParameterCode(FreeValueIndex.SoldierCapacity);
		/// <summary>[0,0,1,0,0,0](2) 施設設置数</summary>
		public static readonly ParameterCode SoldierCreationCapacity = new ParameterCode(FreeValueIndex.SoldierCreationCapacity);
		/// <summary>[0,0,1,0,0,1](2) 都市防御</summary>
		public static readonly ParameterCode CityDefense = new ParameterCode(FreeValueIndex.CityDefense);
		/// <summary>[0,0,0,0,1,0](2) 兵士回復容量</summary>
		public static readonly ParameterCode SoldierHealingCapacity = new ParameterCode(FreeValueIndex.SoldierHealingCapacity);
		/// <summary>[0,1,1,1,1,1](2) 派遣可能数</summary>
		public static readonly ParameterCode ReinforcementCapacity = new ParameterCode(FreeValueIndex.ReinforcementCapacity);
		/// <summary>[0,1,0,1,0,0](2) 兵士移動可能数</summary>
		public static readonly ParameterCode MarchSoldierCapacity = new ParameterCode(FreeValueIndex.MarchSoldierCapacity);
		/// <summary>[0,1,0,1,0,1](2) 工房報酬</summary>
		public static readonly ParameterCode CraftReward = new ParameterCode(FreeValueIndex.CraftReward);
		/// <summary>[0,0,0,1,0,0](2) 防衛兵回復容量</summary>
		public static readonly ParameterCode DefenseSoldierRepairingCapacity = new ParameterCode(FreeValueIndex.DefenseSoldierRepairingCapacity);
		/// <summary>[0,1,1,0,1,0](2) 防衛兵数</summary>
		public static readonly ParameterCode DefenseSoldierCapacity = new ParameterCode(FreeValueIndex.DefenseSoldierCapacity);
		/// <summary>[0,0,1,0,1,0](2) 防衛兵生産数</summary>
		public static readonly ParameterCode DefenseSoldierCreationCapacity = new ParameterCode(FreeValueIndex.DefenseSoldierCreationCapacity);
		/// <summary>[0,0,0,1,0,0](2) 増援兵回復容量</summary>
		public static readonly ParameterCode ReinforcementHealing = new ParameterCode(FreeValueIndex.ReinforcementHealing);
		/// <summary>[0,0,1,1,1,1](2) 集結出発時攻撃兵力上限</summary>
		public static readonly ParameterCode RallyAttackSoldierCapacity = new ParameterCode(FreeValueIndex.RallyAttackSoldierCapacity);
		/// <summary>[0,1,1,1,0,1](2) 防衛兵数</summary>
		public static readonly ParameterCode SoldierCapacityInDefense = new ParameterCode(FreeValueIndex.SoldierCapacityInDefense);
		/// <summary>[0,0,0,0,1,0](2) 自動完了操作</summary>
		public static readonly ParameterCode CompleteJobInstantlySeconds = new ParameterCode(FreeValueIndex.CompleteJobInstantlySeconds);
		/// <summary>[0,1,1,0,1,1](2) 探索報酬</summary>
		public static readonly ParameterCode ExpeditionReward = new ParameterCode(FreeValueIndex.ExpeditionReward);
		/// <summary>[0,1,0,0,1,0](3) 建設速度</summary>
		public static readonly ParameterCode BuildingSpeed = new ParameterCode(FreeGainIndex.BuildingSpeed);
		/// <summary>[0,0,0,0,0,1](3) 研究速度</summary>
		public static readonly ParameterCode ResearchSpeed = new ParameterCode(FreeGainIndex.ResearchSpeed);
		/// <summary>[0,1,1,1,0,0](3) 防衛兵生産速度</summary>
		public static readonly ParameterCode DefenseSoldierCreationSpeed = new ParameterCode(FreeGainIndex.DefenseSoldierCreationSpeed);
		/// <summary>[0,0,1,1,0,0](3) 防衛兵生産コスト</summary>
		public static readonly ParameterCode DefenseSoldierCreationCost = new ParameterCode(FreeGainIndex.DefenseSoldierCreationCost);
		/// <summary>[0,1,0,1,1,0](3) 防衛兵回復速度</summary>
		public static readonly ParameterCode DefenseSoldierRepairingSpeed = new ParameterCode(FreeGainIndex.DefenseSoldierRepairingSpeed);
		/// <summary>[0,0,0,1,1,0](3) 防衛兵回復コスト</summary>
		public static readonly ParameterCode DefenseSoldierRepairingCost = new ParameterCode(FreeGainIndex.DefenseSoldierRepairingCost);
		/// <summary>[0,0,0,1,1,1](3) 兵士回復コスト</summary>
		public static readonly ParameterCode OffenseSoldierHealingCost = new ParameterCode(FreeGainIndex.OffenseSoldierHealingCost);
		/// <summary>[0,1,1,0,0,0](3) 兵士生産速度</summary>
		public static readonly ParameterCode SoldierCreationSpeed = new ParameterCode(FreeGainIndex.SoldierCreationSpeed);
		/// <summary>[0,0,1,0,0,0](3) 兵士生産コスト</summary>
		public static readonly ParameterCode SoldierCreationCost = new ParameterCode(FreeGainIndex.SoldierCreationCost);
		/// <summary>[0,0,0,0,0,0](3) 兵士消費分</summary>
		public static readonly ParameterCode SoldierCost = new ParameterCode(FreeGainIndex.SoldierCost);
		/// <summary>[0,0,0,0,1,1](3) 兵士回復速度</summary>
		public static readonly ParameterCode SoldierHealingSpeed = new ParameterCode(FreeGainIndex.SoldierHealingSpeed);
		/// <summary>[0,1,0,0,1,1](3) 工房生産速度</summary>
		public static readonly ParameterCode CraftSpeed = new ParameterCode(FreeGainIndex.CraftSpeed);
		/// <summary>[0,0,1,0,1,0](3) 時短短縮時間</summary>
		public static readonly ParameterCode Shortening = new ParameterCode(FreeGainIndex.Shortening);
		/// <summary>[0,0,0,1,0,1](3) 工房コスト</summary>
		public static readonly ParameterCode CraftCost = new ParameterCode(FreeGainIndex.CraftCost);
		/// <summary>[0,0,1,0,0,1](3) 報酬獲得量</summary>
		public static readonly ParameterCode RewardQuantity = new ParameterCode(FreeGainIndex.RewardQuantity);
		/// <summary>[0,1,0,1,0,0](3) 探索速度</summary>
		public static readonly ParameterCode ExpeditionSpeed = new ParameterCode(FreeGainIndex.ExpeditionSpeed);
		/// <summary>[0,0,1,1,1,1](3) 探索大成功率</summary>
		public static readonly ParameterCode ExpeditionGreatSuccess = new ParameterCode(FreeGainIndex.ExpeditionGreatSuccess);
		/// <summary>[0,1,0,1,0,1](4) コイン</summary>
		public static readonly ParameterCode ChargeCoin = new ParameterCode(FreePointIndex.ChargeCoin);
		/// <summary>[0,0,1,0,0,1](4) 忠義ポイント</summary>
		public static readonly ParameterCode Loyalty = new ParameterCode(FreePointIndex.Loyalty);
		/// <summary>[0,1,0,1,1,1](4) ダーククリスタル</summary>
		public static readonly ParameterCode DarkCrystal = new ParameterCode(FreePointIndex.DarkCrystal);
		/// <summary>[0,0,0,0,0,1](4) コモンメダル</summary>
		public static readonly ParameterCode CommonMedal = new ParameterCode(FreePointIndex.CommonMedal);
		/// <summary>[0,0,0,0,1,1](4) レアメダル</summary>
		public static readonly ParameterCode RareMedal = new ParameterCode(FreePointIndex.RareMedal);
		/// <summary>[0,0,0,1,0,1](4) VIPポイント</summary>
		public static readonly ParameterCode VipPoint = new ParameterCode(FreePointIndex.VipPoint);
		/// <summary>[0,0,1,1,1,1](4) スーパーレアメダル</summary>
		public static readonly ParameterCode SuperRareMedal = new ParameterCode(FreePointIndex.SuperRareMedal);
		/// <summary>[0,0,0,0,1,0](5) 探査レベル</summary>
		public static readonly ParameterCode Scout = new ParameterCode(FreeGradeIndex.Scout);
		/// <summary>[0,0,0,1,1,1](5) パワーレベル</summary>
		public static readonly ParameterCode Power = new ParameterCode(FreeGradeIndex.Power);
		/// <summary>[0,0,0,1,0,1](5) 遠征艦隊出発可能最大数</summary>
		public static readonly ParameterCode MarchCount = new ParameterCode(FreeGradeIndex.MarchCount);
		/// <summary>[0,0,1,1,1,0](5) 見張塔レベル</summary>
		public static readonly ParameterCode Watchtower = new ParameterCode(FreeGradeIndex.Watchtower);
		/// <summary>[1,0,0,0,1,0](6) エネルギー</summary>
		public static readonly ParameterCode Energy = new ParameterCode(ConstantIncrementIndex.Energy);
		/// <summary>[1,0,0,1,0,0](6) 生命力</summary>
		public static readonly ParameterCode Life = new ParameterCode(ConstantIncrementIndex.Life);
		/// <summary>[1,0,1,0,0,0](7) 現在エネルギー最大値</summary>
		public static readonly ParameterCode EnergyMax = new ParameterCode(ConstantValueIndex.EnergyMax);
		/// <summary>[1,0,1,0,0,1](7) 現在生命力最大値</summary>
		public static readonly ParameterCode LifeMax = new ParameterCode(ConstantValueIndex.LifeMax);
		/// <summary>[1,1,0,1,1,0](7) 準備時間短縮速度</summary>
		public static readonly ParameterCode RallyPreparationDurationSpeed = new ParameterCode(ConstantValueIndex.RallyPreparationDurationSpeed);
		/// <summary>[1,0,0,0,0,0,000](8) 都市戦場化防止時間</summary>
		public static readonly ParameterCode Barrier = new ParameterCode(SpecialBoostType.Barrier);
		/// <summary>[1,0,0,0,0,0,001](8) 威力偵察防止時間</summary>
		public static readonly ParameterCode PreventScout = new ParameterCode(SpecialBoostType.PreventScout);
		/// <summary>[1,0,0,0,0,0,010](8) 戦闘前保護Lvボーナス</summary>
		public static readonly ParameterCode NoWar = new ParameterCode(SpecialBoostType.NoWar);
		/// <summary>[1,0,0,0,0,0,011](8) 限定かん詰め加算</summary>
		public static readonly ParameterCode AppendLimitedFieldBossPop = new ParameterCode(SpecialBoostType.AppendLimitedFieldBossPop);
		/// <summary>[1,0,0,0,0,0,100](8) 兵士補充効果</summary>
		public static readonly ParameterCode ReplaceLostSoldierRelief = new ParameterCode(SpecialBoostType.ReplaceLostSoldierRelief);
		/// <summary>[1,0,0,0,0,0,101](8) 大量待ち時間消滅</summary>
		public static readonly ParameterCode ReplaceFieldResourcePopLottery = new ParameterCode(SpecialBoostType.ReplaceFieldResourcePopLottery);
		/// <summary>[1,0,0,0,0,0,110](8) 周辺の欠片の最大数追加</summary>
		public static readonly ParameterCode AddFieldResourceMax = new ParameterCode(SpecialBoostType.AddFieldResourceMax);
		/// <summary>[1,0,0,0,0,0,111](8) 周辺のかん詰めの最大数追加</summary>
		public static readonly ParameterCode AddFieldBossMax = new ParameterCode(SpecialBoostType.AddFieldBossMax);
		/// <summary>[1,0,0,0,0,1,000](8) vip有効化</summary>
		public static readonly ParameterCode ActivateVip = new ParameterCode(SpecialBoostType.ActivateVip);
		/// <summary>[1,0,0,0,0,1,001](8) 増援援助付与</summary>
		public static readonly ParameterCode DummyAllianceHelp = new ParameterCode(SpecialBoostType.DummyAllianceHelp);
		/// <summary>[1,0,0,0,0,1,010](8) 統合ギルド領地かん詰め加算</summary>
		public static readonly ParameterCode AppendNpcEmpirePop = new ParameterCode(SpecialBoostType.AppendNpcEmpirePop);

		/// <summary>
		/// The boosts that guard the castle: the battlefield barrier, scout prevention and pre-battle protection.
		/// </summary>
		public bool IsCastleDefenseType() => this == Barrier || this == PreventScout || this == NoWar;
	}
}
