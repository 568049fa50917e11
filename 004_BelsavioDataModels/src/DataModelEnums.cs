/*
 * Enumerations shared across the data models cover event, field, hero, display-setting and
 * parameter-index kinds, and every member has an explicit integer value. Explicit values fix each
 * member's number, so reordering members changes nothing, but editing a value changes what any
 * stored or cast number means. Two enums carry [Flags], and their members combine bitwise. The
 * rest hold a single member at a time.
 */
using System;
namespace Belsavio.DataModels {


public enum EnergyAcquisitionItemUseType {
	Manual = 0,
	Automatic = 1,
}

public enum EquipmentRecipeType {
	Creation = 0,
	Upgrade = 1,
}

/// <summary>
/// Numbering starts at 1, so a default-initialised EventCategory holds 0, which matches no named
/// member.
/// </summary>
public enum EventCategory {
	Solo = 1,
	Alliance = 2,
	SoloHard = 3,
	Special = 4,
}

public enum EventStatus {
	Preinitiation = 0,
	Open = 1,
	Closed = 2,
}

public enum ExtentOfFieldViewType {
	Undefined = 0,
	Broad = 1,
	Middle = 2,
	Small = 3,
}

public enum FacialType {
	Normal = 0,
	Smile = 1,
	Angry = 2,
	Cry = 3,
	/// <summary>
	/// 驚き。
	/// </summary>
	Surprised = 4,
	/// <summary>
	/// 照れ。
	/// </summary>
	Shy = 5,
	/// <summary>
	/// 怒り。
	/// </summary>
	Mad = 6,
	/// <summary>
	/// 嬉しい。
	/// </summary>
	Happy = 7,
	/// <summary>
	/// 不満。
	/// </summary>
	Unhappy = 8,
}

/// <summary>
/// Normal is 0, the empty set of bits, so HasFlag(Normal) is true for every value; test for it with
/// equality instead. Super, Critical and Defeat are single bits and can be combined, for example
/// Super | Critical = 3.
/// </summary>
[Flags]
public enum FieldBossAttackEffect {
	Normal = 0,
	Super = 1,
	Critical = 2,
	Defeat = 4,
}

public enum FieldBossType {
	Normal = 0,
	Unique = 1,
	Part = 2,
}

public enum FieldDestinationInfoType {
	/// <summary>
	/// 玉座,
	/// </summary>
	User = 1,
	FieldBoss = 2,
	ResourceArea = 3,
	CrystalCastle = 4,
}

public enum FieldDetailScoutProperTargetValidation {
	None = 0,
	SelfOrAllied = 1,
	Protected = 2,
	Dominated = 3,
	TooFarAwayFromCrystalCastle = 4,
}

/// <summary>
/// The values are not contiguous: 3 to 6 and 8 have no member. The enum cannot be used directly as
/// a dense array index.
/// </summary>
public enum FieldDetailType {
	Empire = 1,
	Resource = 2,
	FieldBoss = 7,
	CrystalCastle = 9,
	Obstacle = 10,
}

public enum FilterType {
	/// <summary>
	///  指定なし
	/// </summary>
	None = 0,
	/// <summary>
	///  グレー
	/// </summary>
	Grayscale = 1,
	/// <summary>
	///  セピア
	/// </summary>
	Sepia = 2,
}

public enum FirstSituationTrigger {
	Anytime = 0,
	RecommendedAllianceNotFound = 1,
	DefeatedOnDefensiveBattle = 2,
	HeroCaptured = 3,
	PortableAccountUnregistered = 4,
	ApplicationIsNotYetReviewed = 5,
	EquipmentGotten = 6,
	EnhancerGotten = 7,
	JoinedToAlliance = 8,
	FieldBossHelpRequestReceived = 9,
	AllianceGiftDelivered = 10,
	CanUpgradeEnhancer = 11,
}

public enum FontSizeType {
	Small = 0,
	Normal = 1,
	Large = 2,
	ExtraLarge = 3,
}

public enum FpsType {
	Undefined = 0,
	Low = 1,
	Middle = 2,
	High = 3,
}

/// <summary>
/// Values 10 and 12 have no member, so iterating from 0 to 16 yields two unnamed values.
/// </summary>
public enum FreeGainIndex {
	BuildingSpeed = 0,
	ResearchSpeed = 1,
	DefenseSoldierCreationSpeed = 2,
	DefenseSoldierCreationCost = 3,
	DefenseSoldierRepairingSpeed = 4,
	DefenseSoldierRepairingCost = 5,
	OffenseSoldierHealingCost = 6,
	SoldierCreationSpeed = 7,
	SoldierCreationCost = 8,
	SoldierCost = 9,
	SoldierHealingSpeed = 11,
	CraftSpeed = 13,
	Shortening = 14,
	CraftCost = 15,
	RewardQuantity = 16,
}

public enum FreeGradeIndex {
	Scout = 0,
	Power = 1,
	MarchCount = 2,
	Watchtower = 3,
}

/// <summary>
/// Value 2 has no member between Loyalty and DarkCrystal.
/// </summary>
public enum FreePointIndex {
	/// <summary>
	///  チャージコイン
	/// </summary>
	ChargeCoin = 0,
	/// <summary>
	///  忠誠心ポイント
	/// </summary>
	Loyalty = 1,
	/// <summary>
	/// ダーククリスタル
	/// </summary>
	DarkCrystal = 3,
	CommonMedal = 4,
	RareMedal = 5,
	VipPoint = 6,
}

/// <summary>
/// Values 9 and 10 have no member, so CraftReward (8) is followed directly by
/// DefenseSoldierRepairingCapacity (11).
/// </summary>
public enum FreeValueIndex {
	ResourceCapacity = 0,
	ResourceProtection = 1,
	SoldierCapacity = 2,
	SoldierCreationCapacity = 3,
	CityDefense = 4,
	SoldierHealingCapacity = 5,
	ReinforcementCapacity = 6,
	MarchSoldierCapacity = 7,
	CraftReward = 8,
	DefenseSoldierRepairingCapacity = 11,
	DefenseSoldierCapacity = 12,
	DefenseSoldierCreationCapacity = 13,
	ReinforcementHealing = 14,
	RallyAttackSoldierCapacity = 15,
	SoldierCapacityInDefense = 16,
	CompleteJobInstantlySeconds = 17,
}

/// <summary>
/// The last four members are combinations of the first four bits. OffenseSoldier is Normal |
/// Offense (1 | 4 = 5), and DefenseSoldier is Normal | Defense (1 | 8 = 9). OffenseSoldierLightMode
/// is LightMode | Offense (2 | 4 = 6), and DefenseSoldierLightMode is LightMode | Defense (2 | 8 =
/// 10). Checking HasFlag(Offense) is therefore true for both offense variants.
/// </summary>
[Flags]
public enum HealingType {
	Normal = 1,
	LightMode = 2,
	Offense = 4,
	Defense = 8,
	OffenseSoldier = 5,
	DefenseSoldier = 9,
	OffenseSoldierLightMode = 6,
	DefenseSoldierLightMode = 10,
}

public enum HeroStatusType {
	/// <summary>
	/// 未取得状態。
	/// </summary>
	Inactive = 0,
	/// <summary>
	/// 取得状態。
	/// </summary>
	Active = 1,
	/// <summary>
	/// 戦死。
	/// </summary>
	Dead = 2,
	/// <summary>
	/// 捕獲。
	/// </summary>
	Captured = 3,
	/// <summary>
	/// 封印状態。
	/// </summary>
	Sealed = 4,
}



} // namespace Belsavio.DataModels
