/*
 * Maps a long list of read-only properties onto terms in the TermDefinition/TermExtensions
 * category. Each getter passes a fixed key, built as that prefix plus the property name, to the
 * enclosing ScriptLocalization's Get and returns the result directly. Properties hold no state and
 * never call one another, so they can be read in any order, and every read performs a new lookup.
 * Members are sorted alphabetically by name, which has no effect on behaviour. Compound names stay
 * a single final key segment rather than being split into deeper paths.
 */
using UnityEngine;
#pragma warning disable 109
#pragma warning restore 109
#pragma warning disable 414


namespace I2.Loc
{
	public static partial class ScriptLocalization
	{
		public static partial class TermDefinition_TermExtensions
		{
			/// <summary>
			/// The two AllianceAssignmentType keys form their own prefix family, distinct from the
			/// AllianceAuthorityType family that starts at the next property. Text shared between
			/// the two families must therefore be stored twice.
			/// </summary>
			public static string AllianceAssignmentTypeForeignMinister
			{
				get
				{
					return Get("TermDefinition/TermExtensions/AllianceAssignmentTypeForeignMinister");
				}
			}
			public static string AllianceAssignmentTypeMilitaryMinister
			{
				get
				{
					return Get("TermDefinition/TermExtensions/AllianceAssignmentTypeMilitaryMinister");
				}
			}
			/// <summary>
			/// AllianceAuthorityType terms run from ApproveApplicants through UpdateAllianceIcon.
			/// Adding another one means adding both a property here and a stored term whose key
			/// matches it exactly. A property whose key has no stored term still compiles, and what
			/// it then returns depends entirely on Get.
			/// </summary>
			public static string AllianceAuthorityTypeApproveApplicants
			{
				get
				{
					return Get("TermDefinition/TermExtensions/AllianceAuthorityTypeApproveApplicants");
				}
			}
			public static string AllianceAuthorityTypeAssign
			{
				get
				{
					return Get("TermDefinition/TermExtensions/AllianceAuthorityTypeAssign");
				}
			}
			public static string AllianceAuthorityTypeChangeLanguageCode
			{
				get
				{
					return Get("TermDefinition/TermExtensions/AllianceAuthorityTypeChangeLanguageCode");
				}
			}
			public static string AllianceAuthorityTypeChangeMemorialTitle
			{
				get
				{
					return Get("TermDefinition/TermExtensions/AllianceAuthorityTypeChangeMemorialTitle");
				}
			}
			public static string AllianceAuthorityTypeDissolve
			{
				get
				{
					return Get("TermDefinition/TermExtensions/AllianceAuthorityTypeDissolve");
				}
			}
			public static string AllianceAuthorityTypeEditDescription
			{
				get
				{
					return Get("TermDefinition/TermExtensions/AllianceAuthorityTypeEditDescription");
				}
			}
			public static string AllianceAuthorityTypeInduce
			{
				get
				{
					return Get("TermDefinition/TermExtensions/AllianceAuthorityTypeInduce");
				}
			}
			public static string AllianceAuthorityTypeKickOut
			{
				get
				{
					return Get("TermDefinition/TermExtensions/AllianceAuthorityTypeKickOut");
				}
			}
			/// <summary>
			/// None is looked up like any other authority term. The getter has no special branch,
			/// so an empty or missing translation for it is returned just as Get supplies it.
			/// </summary>
			public static string AllianceAuthorityTypeNone
			{
				get
				{
					return Get("TermDefinition/TermExtensions/AllianceAuthorityTypeNone");
				}
			}
			public static string AllianceAuthorityTypePromoteRank
			{
				get
				{
					return Get("TermDefinition/TermExtensions/AllianceAuthorityTypePromoteRank");
				}
			}
			public static string AllianceAuthorityTypeRecruit
			{
				get
				{
					return Get("TermDefinition/TermExtensions/AllianceAuthorityTypeRecruit");
				}
			}
			public static string AllianceAuthorityTypeRename
			{
				get
				{
					return Get("TermDefinition/TermExtensions/AllianceAuthorityTypeRename");
				}
			}
			public static string AllianceAuthorityTypeSeeLastLoginDateTime
			{
				get
				{
					return Get("TermDefinition/TermExtensions/AllianceAuthorityTypeSeeLastLoginDateTime");
				}
			}
			public static string AllianceAuthorityTypeSwitchLeader
			{
				get
				{
					return Get("TermDefinition/TermExtensions/AllianceAuthorityTypeSwitchLeader");
				}
			}
			public static string AllianceAuthorityTypeUpdateAllianceBoard
			{
				get
				{
					return Get("TermDefinition/TermExtensions/AllianceAuthorityTypeUpdateAllianceBoard");
				}
			}
			public static string AllianceAuthorityTypeUpdateAllianceIcon
			{
				get
				{
					return Get("TermDefinition/TermExtensions/AllianceAuthorityTypeUpdateAllianceIcon");
				}
			}
			/// <summary>
			/// This key keeps the whole phrase AllianceOperationPageBackReasonCrystalCastleRobbed
			/// as one segment. It is therefore not grouped with CrystalCastle or
			/// FieldDetailActionCrystalCastle, and each of the three is looked up on its own.
			/// </summary>
			public static string AllianceOperationPageBackReasonCrystalCastleRobbed
			{
				get
				{
					return Get("TermDefinition/TermExtensions/AllianceOperationPageBackReasonCrystalCastleRobbed");
				}
			}
			/// <summary>
			/// AlliancePoint, Aura, Coin, DarkCrystal and Food are single-word keys in this same
			/// category; their alphabetical spread through the class has no bearing on lookup.
			/// </summary>
			public static string AlliancePoint
			{
				get
				{
					return Get("TermDefinition/TermExtensions/AlliancePoint");
				}
			}
			public static string Aura
			{
				get
				{
					return Get("TermDefinition/TermExtensions/Aura");
				}
			}
			/// <summary>
			/// The three BookmarkType terms are independent lookups. Nothing here ties them to a
			/// bookmark value, so choosing which property to read is the caller's job.
			/// </summary>
			public static string BookmarkTypeFavorite
			{
				get
				{
					return Get("TermDefinition/TermExtensions/BookmarkTypeFavorite");
				}
			}
			public static string BookmarkTypeFriendly
			{
				get
				{
					return Get("TermDefinition/TermExtensions/BookmarkTypeFriendly");
				}
			}
			public static string BookmarkTypeHostile
			{
				get
				{
					return Get("TermDefinition/TermExtensions/BookmarkTypeHostile");
				}
			}
			/// <summary>
			/// Both BossMessageValiantAvailability keys carry the full compound name exactly as
			/// written in the literal. The stored term must use the same characters for the lookup
			/// to match.
			/// </summary>
			public static string BossMessageValiantAvailabilityCannotMarshall
			{
				get
				{
					return Get("TermDefinition/TermExtensions/BossMessageValiantAvailabilityCannotMarshall");
				}
			}
			public static string BossMessageValiantAvailabilityLackMaxEnergy
			{
				get
				{
					return Get("TermDefinition/TermExtensions/BossMessageValiantAvailabilityLackMaxEnergy");
				}
			}
			/// <summary>
			/// Sixteen CityMenuResultType terms follow, one per menu result named in the key. A
			/// lookup for one never falls back to another here; if a term is absent, the outcome is
			/// whatever Get returns for that single key.
			/// </summary>
			public static string CityMenuResultTypeAllianceAttack
			{
				get
				{
					return Get("TermDefinition/TermExtensions/CityMenuResultTypeAllianceAttack");
				}
			}
			public static string CityMenuResultTypeAllianceDefense
			{
				get
				{
					return Get("TermDefinition/TermExtensions/CityMenuResultTypeAllianceDefense");
				}
			}
			public static string CityMenuResultTypeCitySummary
			{
				get
				{
					return Get("TermDefinition/TermExtensions/CityMenuResultTypeCitySummary");
				}
			}
			public static string CityMenuResultTypeDefenseSoldierCreation
			{
				get
				{
					return Get("TermDefinition/TermExtensions/CityMenuResultTypeDefenseSoldierCreation");
				}
			}
			public static string CityMenuResultTypeDefenseSoldierRepairing
			{
				get
				{
					return Get("TermDefinition/TermExtensions/CityMenuResultTypeDefenseSoldierRepairing");
				}
			}
			/// <summary>
			/// The Light variant has its own key, so it is looked up independently of
			/// CityMenuResultTypeDefenseSoldierRepairing. The same holds for
			/// OffenseSoldierHealingLight beside OffenseSoldierHealing.
			/// </summary>
			public static string CityMenuResultTypeDefenseSoldierRepairingLight
			{
				get
				{
					return Get("TermDefinition/TermExtensions/CityMenuResultTypeDefenseSoldierRepairingLight");
				}
			}
			public static string CityMenuResultTypeExpedition
			{
				get
				{
					return Get("TermDefinition/TermExtensions/CityMenuResultTypeExpedition");
				}
			}
			public static string CityMenuResultTypeOffenseSoldierCreation
			{
				get
				{
					return Get("TermDefinition/TermExtensions/CityMenuResultTypeOffenseSoldierCreation");
				}
			}
			public static string CityMenuResultTypeOffenseSoldierHealing
			{
				get
				{
					return Get("TermDefinition/TermExtensions/CityMenuResultTypeOffenseSoldierHealing");
				}
			}
			public static string CityMenuResultTypeOffenseSoldierHealingLight
			{
				get
				{
					return Get("TermDefinition/TermExtensions/CityMenuResultTypeOffenseSoldierHealingLight");
				}
			}
			public static string CityMenuResultTypePrison
			{
				get
				{
					return Get("TermDefinition/TermExtensions/CityMenuResultTypePrison");
				}
			}
			public static string CityMenuResultTypeReinforcement
			{
				get
				{
					return Get("TermDefinition/TermExtensions/CityMenuResultTypeReinforcement");
				}
			}
			public static string CityMenuResultTypeResearch
			{
				get
				{
					return Get("TermDefinition/TermExtensions/CityMenuResultTypeResearch");
				}
			}
			public static string CityMenuResultTypeSmithy
			{
				get
				{
					return Get("TermDefinition/TermExtensions/CityMenuResultTypeSmithy");
				}
			}
			public static string CityMenuResultTypeTroops
			{
				get
				{
					return Get("TermDefinition/TermExtensions/CityMenuResultTypeTroops");
				}
			}
			public static string CityMenuResultTypeWatchtower
			{
				get
				{
					return Get("TermDefinition/TermExtensions/CityMenuResultTypeWatchtower");
				}
			}
			public static string Coin
			{
				get
				{
					return Get("TermDefinition/TermExtensions/Coin");
				}
			}
			/// <summary>
			/// This class has two skin description terms: CollectionSkinDescription here and
			/// GoOrReinforcementOrRallyMarshalSkinDescription further down. Alphabetical placement
			/// separates them, but each is a plain lookup.
			/// </summary>
			public static string CollectionSkinDescription
			{
				get
				{
					return Get("TermDefinition/TermExtensions/CollectionSkinDescription");
				}
			}
			public static string Colosseum
			{
				get
				{
					return Get("TermDefinition/TermExtensions/Colosseum");
				}
			}
			public static string CommonMedal
			{
				get
				{
					return Get("TermDefinition/TermExtensions/CommonMedal");
				}
			}
			/// <summary>
			/// ConsumeFormat, like every term here ending in Format, is returned exactly as stored.
			/// This getter fills in no values, so any placeholders are resolved by the caller's own
			/// formatting.
			/// </summary>
			public static string ConsumeFormat
			{
				get
				{
					return Get("TermDefinition/TermExtensions/ConsumeFormat");
				}
			}
			/// <summary>
			/// The three CraftEquipmentInfo terms share a prefix but not a key, so each needs its
			/// own entry in the term source.
			/// </summary>
			public static string CraftEquipmentInfoHasJob
			{
				get
				{
					return Get("TermDefinition/TermExtensions/CraftEquipmentInfoHasJob");
				}
			}
			public static string CraftEquipmentInfoLackCoin
			{
				get
				{
					return Get("TermDefinition/TermExtensions/CraftEquipmentInfoLackCoin");
				}
			}
			public static string CraftEquipmentInfoLackMaterial
			{
				get
				{
					return Get("TermDefinition/TermExtensions/CraftEquipmentInfoLackMaterial");
				}
			}
			/// <summary>
			/// Building terms are scattered by the alphabet: CreateBuilding here, DeleteBuilding
			/// and LevelupBuilding later. The keys, not the positions of the properties, decide the
			/// lookup, so reordering the code changes nothing.
			/// </summary>
			public static string CreateBuilding
			{
				get
				{
					return Get("TermDefinition/TermExtensions/CreateBuilding");
				}
			}
			public static string CrystalCastle
			{
				get
				{
					return Get("TermDefinition/TermExtensions/CrystalCastle");
				}
			}
			public static string DarkCrystal
			{
				get
				{
					return Get("TermDefinition/TermExtensions/DarkCrystal");
				}
			}
			/// <summary>
			/// DateLongFormat and DateShortFormat return the stored text only. Applying it to a
			/// date, and any culture handling, happens wherever the string is used.
			/// </summary>
			public static string DateLongFormat
			{
				get
				{
					return Get("TermDefinition/TermExtensions/DateLongFormat");
				}
			}
			public static string DateShortFormat
			{
				get
				{
					return Get("TermDefinition/TermExtensions/DateShortFormat");
				}
			}
			/// <summary>
			/// DefenseFormatTier1 to DefenseFormatTier4 form a different family from FormatTier1 to
			/// FormatTier4 further down. For tier 2, for example, DefenseFormatTier2 and
			/// FormatTier2 query two separate keys and may return different text.
			/// </summary>
			public static string DefenseFormatTier1
			{
				get
				{
					return Get("TermDefinition/TermExtensions/DefenseFormatTier1");
				}
			}
			public static string DefenseFormatTier2
			{
				get
				{
					return Get("TermDefinition/TermExtensions/DefenseFormatTier2");
				}
			}
			public static string DefenseFormatTier3
			{
				get
				{
					return Get("TermDefinition/TermExtensions/DefenseFormatTier3");
				}
			}
			public static string DefenseFormatTier4
			{
				get
				{
					return Get("TermDefinition/TermExtensions/DefenseFormatTier4");
				}
			}
			/// <summary>
			/// Reads the delete counterpart of CreateBuilding; no shared key or code links the two.
			/// </summary>
			public static string DeleteBuilding
			{
				get
				{
					return Get("TermDefinition/TermExtensions/DeleteBuilding");
				}
			}
			/// <summary>
			/// The DominatingStatus family has three terms, Dominating, Freedom and Protecting.
			/// Each is a separate lookup with no shared default.
			/// </summary>
			public static string DominatingStatusDominating
			{
				get
				{
					return Get("TermDefinition/TermExtensions/DominatingStatusDominating");
				}
			}
			public static string DominatingStatusFreedom
			{
				get
				{
					return Get("TermDefinition/TermExtensions/DominatingStatusFreedom");
				}
			}
			public static string DominatingStatusProtecting
			{
				get
				{
					return Get("TermDefinition/TermExtensions/DominatingStatusProtecting");
				}
			}
			/// <summary>
			/// EquipmentRecipeTypeCreation and EquipmentRecipeTypeUpgrade are distinct from
			/// JobTypeCreateEquipment and JobTypeUpgradeEquipment. All four keys are looked up
			/// separately even though their names overlap.
			/// </summary>
			public static string EquipmentRecipeTypeCreation
			{
				get
				{
					return Get("TermDefinition/TermExtensions/EquipmentRecipeTypeCreation");
				}
			}
			public static string EquipmentRecipeTypeUpgrade
			{
				get
				{
					return Get("TermDefinition/TermExtensions/EquipmentRecipeTypeUpgrade");
				}
			}
			/// <summary>
			/// Event stands alone as a single-word key, while EventStatusOpen and
			/// EventStatusPreinitiation form a two-term status family right after it.
			/// </summary>
			public static string Event
			{
				get
				{
					return Get("TermDefinition/TermExtensions/Event");
				}
			}
			public static string EventStatusOpen
			{
				get
				{
					return Get("TermDefinition/TermExtensions/EventStatusOpen");
				}
			}
			public static string EventStatusPreinitiation
			{
				get
				{
					return Get("TermDefinition/TermExtensions/EventStatusPreinitiation");
				}
			}
			/// <summary>
			/// FieldDestinationInfoTypeUser is the only FieldDestinationInfoType key in this class.
			/// </summary>
			public static string FieldDestinationInfoTypeUser
			{
				get
				{
					return Get("TermDefinition/TermExtensions/FieldDestinationInfoTypeUser");
				}
			}
			/// <summary>
			/// Fourteen FieldDetailAction terms run from AllianceAllianceAttack to Transport. The
			/// repeated Alliance in the first two keys is part of the key text and must appear the
			/// same way in the stored term.
			/// </summary>
			public static string FieldDetailActionAllianceAllianceAttack
			{
				get
				{
					return Get("TermDefinition/TermExtensions/FieldDetailActionAllianceAllianceAttack");
				}
			}
			/// <summary>
			/// The Detail suffix makes this a separate term from
			/// FieldDetailActionAllianceAllianceAttack, not a variant derived from it.
			/// </summary>
			public static string FieldDetailActionAllianceAllianceAttackDetail
			{
				get
				{
					return Get("TermDefinition/TermExtensions/FieldDetailActionAllianceAllianceAttackDetail");
				}
			}
			public static string FieldDetailActionAttack
			{
				get
				{
					return Get("TermDefinition/TermExtensions/FieldDetailActionAttack");
				}
			}
			public static string FieldDetailActionCity
			{
				get
				{
					return Get("TermDefinition/TermExtensions/FieldDetailActionCity");
				}
			}
			public static string FieldDetailActionCollection
			{
				get
				{
					return Get("TermDefinition/TermExtensions/FieldDetailActionCollection");
				}
			}
			public static string FieldDetailActionCrystalBarrier
			{
				get
				{
					return Get("TermDefinition/TermExtensions/FieldDetailActionCrystalBarrier");
				}
			}
			public static string FieldDetailActionCrystalCastle
			{
				get
				{
					return Get("TermDefinition/TermExtensions/FieldDetailActionCrystalCastle");
				}
			}
			/// <summary>
			/// FieldDetailActionGoBack, JobMarchGoBack and MarchTypeGoBack are three unrelated
			/// keys. Changing the text of one leaves the other two untouched.
			/// </summary>
			public static string FieldDetailActionGoBack
			{
				get
				{
					return Get("TermDefinition/TermExtensions/FieldDetailActionGoBack");
				}
			}
			public static string FieldDetailActionPrison
			{
				get
				{
					return Get("TermDefinition/TermExtensions/FieldDetailActionPrison");
				}
			}
			public static string FieldDetailActionReinforcement
			{
				get
				{
					return Get("TermDefinition/TermExtensions/FieldDetailActionReinforcement");
				}
			}
			public static string FieldDetailActionReward
			{
				get
				{
					return Get("TermDefinition/TermExtensions/FieldDetailActionReward");
				}
			}
			public static string FieldDetailActionScout
			{
				get
				{
					return Get("TermDefinition/TermExtensions/FieldDetailActionScout");
				}
			}
			public static string FieldDetailActionTeleportRandom
			{
				get
				{
					return Get("TermDefinition/TermExtensions/FieldDetailActionTeleportRandom");
				}
			}
			public static string FieldDetailActionTransport
			{
				get
				{
					return Get("TermDefinition/TermExtensions/FieldDetailActionTransport");
				}
			}
			/// <summary>
			/// FieldDetailTypeFormat, FieldDetailTypeObstacle and FieldDetailTypeWarTrace share
			/// only a prefix. The Format one is returned unformatted like the rest.
			/// </summary>
			public static string FieldDetailTypeFormat
			{
				get
				{
					return Get("TermDefinition/TermExtensions/FieldDetailTypeFormat");
				}
			}
			public static string FieldDetailTypeObstacle
			{
				get
				{
					return Get("TermDefinition/TermExtensions/FieldDetailTypeObstacle");
				}
			}
			public static string FieldDetailTypeWarTrace
			{
				get
				{
					return Get("TermDefinition/TermExtensions/FieldDetailTypeWarTrace");
				}
			}
			public static string Food
			{
				get
				{
					return Get("TermDefinition/TermExtensions/Food");
				}
			}
			/// <summary>
			/// From here, the Format-prefixed keys include Defense and Siege pairs:
			/// CreationJobName, Deletion, GroupName, HealingJobName and UnitNotation. Each side of
			/// a pair is its own lookup, so a translation added for one side does not cover the
			/// other.
			/// </summary>
			public static string FormatCreationJobNameDefense
			{
				get
				{
					return Get("TermDefinition/TermExtensions/FormatCreationJobNameDefense");
				}
			}
			public static string FormatCreationJobNameSiege
			{
				get
				{
					return Get("TermDefinition/TermExtensions/FormatCreationJobNameSiege");
				}
			}
			/// <summary>
			/// FormatDay, FormatDayAfter, FormatHour, FormatMinute and FormatSecond are separate
			/// time-unit terms. Nothing here combines them, so text such as one day and two hours
			/// needs the caller to read FormatDay and FormatHour and join the results.
			/// </summary>
			public static string FormatDay
			{
				get
				{
					return Get("TermDefinition/TermExtensions/FormatDay");
				}
			}
			public static string FormatDayAfter
			{
				get
				{
					return Get("TermDefinition/TermExtensions/FormatDayAfter");
				}
			}
			public static string FormatDeletionDefense
			{
				get
				{
					return Get("TermDefinition/TermExtensions/FormatDeletionDefense");
				}
			}
			public static string FormatDeletionSiege
			{
				get
				{
					return Get("TermDefinition/TermExtensions/FormatDeletionSiege");
				}
			}
			/// <summary>
			/// Grade terms exist for 1 through 6, plus FormatGradeUnknown. The getters take no
			/// argument, so turning a grade number into one of these properties, and deciding what
			/// to show for a number outside 1 to 6, is left to the caller. FormatGradeUnknown is
			/// simply one more key.
			/// </summary>
			public static string FormatGrade1
			{
				get
				{
					return Get("TermDefinition/TermExtensions/FormatGrade1");
				}
			}
			public static string FormatGrade2
			{
				get
				{
					return Get("TermDefinition/TermExtensions/FormatGrade2");
				}
			}
			public static string FormatGrade3
			{
				get
				{
					return Get("TermDefinition/TermExtensions/FormatGrade3");
				}
			}
			public static string FormatGrade4
			{
				get
				{
					return Get("TermDefinition/TermExtensions/FormatGrade4");
				}
			}
			public static string FormatGrade5
			{
				get
				{
					return Get("TermDefinition/TermExtensions/FormatGrade5");
				}
			}
			public static string FormatGrade6
			{
				get
				{
					return Get("TermDefinition/TermExtensions/FormatGrade6");
				}
			}
			public static string FormatGradeUnknown
			{
				get
				{
					return Get("TermDefinition/TermExtensions/FormatGradeUnknown");
				}
			}
			public static string FormatGroupNameDefense
			{
				get
				{
					return Get("TermDefinition/TermExtensions/FormatGroupNameDefense");
				}
			}
			public static string FormatGroupNameSiege
			{
				get
				{
					return Get("TermDefinition/TermExtensions/FormatGroupNameSiege");
				}
			}
			public static string FormatHealingJobNameDefense
			{
				get
				{
					return Get("TermDefinition/TermExtensions/FormatHealingJobNameDefense");
				}
			}
			public static string FormatHealingJobNameSiege
			{
				get
				{
					return Get("TermDefinition/TermExtensions/FormatHealingJobNameSiege");
				}
			}
			public static string FormatHour
			{
				get
				{
					return Get("TermDefinition/TermExtensions/FormatHour");
				}
			}
			public static string FormatMinute
			{
				get
				{
					return Get("TermDefinition/TermExtensions/FormatMinute");
				}
			}
			/// <summary>
			/// FormatPast0 to FormatPast3 are four independent keys. Which one applies to a given
			/// elapsed time is decided by callers, not here.
			/// </summary>
			public static string FormatPast0
			{
				get
				{
					return Get("TermDefinition/TermExtensions/FormatPast0");
				}
			}
			public static string FormatPast1
			{
				get
				{
					return Get("TermDefinition/TermExtensions/FormatPast1");
				}
			}
			public static string FormatPast2
			{
				get
				{
					return Get("TermDefinition/TermExtensions/FormatPast2");
				}
			}
			public static string FormatPast3
			{
				get
				{
					return Get("TermDefinition/TermExtensions/FormatPast3");
				}
			}
			public static string FormatSecond
			{
				get
				{
					return Get("TermDefinition/TermExtensions/FormatSecond");
				}
			}
			/// <summary>
			/// FormatTier1 to FormatTier4 mirror the numbering of the DefenseFormatTier family but
			/// read their own keys.
			/// </summary>
			public static string FormatTier1
			{
				get
				{
					return Get("TermDefinition/TermExtensions/FormatTier1");
				}
			}
			public static string FormatTier2
			{
				get
				{
					return Get("TermDefinition/TermExtensions/FormatTier2");
				}
			}
			public static string FormatTier3
			{
				get
				{
					return Get("TermDefinition/TermExtensions/FormatTier3");
				}
			}
			public static string FormatTier4
			{
				get
				{
					return Get("TermDefinition/TermExtensions/FormatTier4");
				}
			}
			public static string FormatUnitNotationDefense
			{
				get
				{
					return Get("TermDefinition/TermExtensions/FormatUnitNotationDefense");
				}
			}
			public static string FormatUnitNotationSiege
			{
				get
				{
					return Get("TermDefinition/TermExtensions/FormatUnitNotationSiege");
				}
			}
			public static string FriendshipGradeCapIncreaserFormat
			{
				get
				{
					return Get("TermDefinition/TermExtensions/FriendshipGradeCapIncreaserFormat");
				}
			}
			public static string GoOrReinforcementOrRallyMarshalSkinDescription
			{
				get
				{
					return Get("TermDefinition/TermExtensions/GoOrReinforcementOrRallyMarshalSkinDescription");
				}
			}
			/// <summary>
			/// Seven ItemSortType terms follow, from GetOrder to Recommend. These getters only
			/// return display text and take no part in any ordering of items.
			/// </summary>
			public static string ItemSortTypeGetOrder
			{
				get
				{
					return Get("TermDefinition/TermExtensions/ItemSortTypeGetOrder");
				}
			}
			public static string ItemSortTypeGrade
			{
				get
				{
					return Get("TermDefinition/TermExtensions/ItemSortTypeGrade");
				}
			}
			public static string ItemSortTypeId
			{
				get
				{
					return Get("TermDefinition/TermExtensions/ItemSortTypeId");
				}
			}
			public static string ItemSortTypeLevel
			{
				get
				{
					return Get("TermDefinition/TermExtensions/ItemSortTypeLevel");
				}
			}
			/// <summary>
			/// The key repeats the property name letter for letter, NumberOfPossesion included, so
			/// the stored term must use that same spelling.
			/// </summary>
			public static string ItemSortTypeNumberOfPossesion
			{
				get
				{
					return Get("TermDefinition/TermExtensions/ItemSortTypeNumberOfPossesion");
				}
			}
			public static string ItemSortTypeRarity
			{
				get
				{
					return Get("TermDefinition/TermExtensions/ItemSortTypeRarity");
				}
			}
			public static string ItemSortTypeRecommend
			{
				get
				{
					return Get("TermDefinition/TermExtensions/ItemSortTypeRecommend");
				}
			}
			public static string JobMarchGoBack
			{
				get
				{
					return Get("TermDefinition/TermExtensions/JobMarchGoBack");
				}
			}
			/// <summary>
			/// The two JobShorteningAbility terms, CompleteInstantly and RequestAllianceHelp, are
			/// plain lookups with no shared state.
			/// </summary>
			public static string JobShorteningAbilityCompleteInstantly
			{
				get
				{
					return Get("TermDefinition/TermExtensions/JobShorteningAbilityCompleteInstantly");
				}
			}
			public static string JobShorteningAbilityRequestAllianceHelp
			{
				get
				{
					return Get("TermDefinition/TermExtensions/JobShorteningAbilityRequestAllianceHelp");
				}
			}
			/// <summary>
			/// JobType terms from Boost to UpgradeEquipment come next. JobTypeExpeditionFormat is
			/// the only one ending in Format, and like the others it is returned without values
			/// filled in.
			/// </summary>
			public static string JobTypeBoost
			{
				get
				{
					return Get("TermDefinition/TermExtensions/JobTypeBoost");
				}
			}
			public static string JobTypeCollection
			{
				get
				{
					return Get("TermDefinition/TermExtensions/JobTypeCollection");
				}
			}
			public static string JobTypeCreateEquipment
			{
				get
				{
					return Get("TermDefinition/TermExtensions/JobTypeCreateEquipment");
				}
			}
			public static string JobTypeExpeditionFormat
			{
				get
				{
					return Get("TermDefinition/TermExtensions/JobTypeExpeditionFormat");
				}
			}
			public static string JobTypeExpeditionPreparation
			{
				get
				{
					return Get("TermDefinition/TermExtensions/JobTypeExpeditionPreparation");
				}
			}
			public static string JobTypeRallyPreparation
			{
				get
				{
					return Get("TermDefinition/TermExtensions/JobTypeRallyPreparation");
				}
			}
			public static string JobTypeResearch
			{
				get
				{
					return Get("TermDefinition/TermExtensions/JobTypeResearch");
				}
			}
			public static string JobTypeUpgradeEquipment
			{
				get
				{
					return Get("TermDefinition/TermExtensions/JobTypeUpgradeEquipment");
				}
			}
			public static string LevelupBuilding
			{
				get
				{
					return Get("TermDefinition/TermExtensions/LevelupBuilding");
				}
			}
			/// <summary>
			/// This Life key sits under TermExtensions, separate from the Life term of the
			/// SoldierDetailDialog class. The two can hold different text, and editing one does not
			/// change the other.
			/// </summary>
			public static string Life
			{
				get
				{
					return Get("TermDefinition/TermExtensions/Life");
				}
			}
			/// <summary>
			/// The MarchType family ends the class with Collection, Go, GoBack, GoFieldBoss and
			/// RallyAttack. A new march term would be added as another property in the same form,
			/// with a matching stored key.
			/// </summary>
			public static string MarchTypeCollection
			{
				get
				{
					return Get("TermDefinition/TermExtensions/MarchTypeCollection");
				}
			}
			public static string MarchTypeGo
			{
				get
				{
					return Get("TermDefinition/TermExtensions/MarchTypeGo");
				}
			}
			public static string MarchTypeGoBack
			{
				get
				{
					return Get("TermDefinition/TermExtensions/MarchTypeGoBack");
				}
			}
			public static string MarchTypeGoFieldBoss
			{
				get
				{
					return Get("TermDefinition/TermExtensions/MarchTypeGoFieldBoss");
				}
			}
			public static string MarchTypeRallyAttack
			{
				get
				{
					return Get("TermDefinition/TermExtensions/MarchTypeRallyAttack");
				}
			}
		}
	}
}
