/*
 * Looks up localized text by term name. Three Get overloads all pass their arguments to
 * LocalizationManager.GetTermTranslation. The nested TermDefinition class has read-only
 * properties, and each one fetches a single term under the "TermDefinition/" prefix through the
 * one-argument Get. That overload sets FixForRTL to false and maxLineLengthForRTL to 0, so no
 * property here asks for right-to-left handling. Nothing is stored: every property read does a
 * fresh lookup, and the code keeps no shared state and needs no call order.
 */
using UnityEngine;

namespace I2.Loc
{
	public static partial class ScriptLocalization
	{
		/// <summary>
		/// Shortest overload, and the one every TermDefinition property uses. It passes false for
		/// FixForRTL and 0 for maxLineLengthForRTL, so a call such as Get("TermDefinition/Close")
		/// becomes Get("TermDefinition/Close", false, 0). Changing these defaults changes the
		/// arguments sent for every property below at once.
		/// </summary>
		public static string Get( string Term ) { return Get (Term, false, 0); }
		/// <summary>
		/// Middle overload for callers that choose FixForRTL themselves. The line-length argument
		/// is still fixed at 0, so only the three-argument form can send any other limit.
		/// </summary>
		public static string Get( string Term, bool FixForRTL ) { return Get( Term, FixForRTL, 0); }
		/// <summary>
		/// Every overload ends here, and this is the only place the class reaches
		/// LocalizationManager. All three arguments are passed on unchanged, with no check for a
		/// null or empty Term. Whatever GetTermTranslation returns, including its result for an
		/// unknown term, comes back to the caller as is. The full call chain for a property is
		/// TermDefinition.X, then Get(term), then Get(term, false, 0), then
		/// GetTermTranslation(term, false, 0).
		/// </summary>
		public static string Get( string Term, bool FixForRTL, int maxLineLengthForRTL )
		{ return LocalizationManager.GetTermTranslation (Term, FixForRTL, maxLineLengthForRTL); }

		public static partial class TermDefinition
		{
			/// <summary>
			/// Every property in this class follows one pattern: the getter builds no state and
			/// returns Get("TermDefinition/" + its own name), written out as a literal. For
			/// example, reading Ability calls Get("TermDefinition/Ability"). The string literal is
			/// the only link to the stored term, so renaming a property leaves its key unchanged.
			/// Editing a key string changes which term is looked up, and the compiler cannot catch
			/// a key that no longer matches anything.
			/// </summary>
			public static string Ability		{ get { return ScriptLocalization.Get("TermDefinition/Ability"); } }					// Ability
			/// <summary>
			/// The four AbilityDisplayCategory_* terms (Battle, Economy, Other, Valiant) are
			/// separate properties with separate keys, not one parameterized lookup. A caller that
			/// picks a category at run time must map it to the right property itself.
			/// </summary>
			public static string AbilityDisplayCategory_Battle		{ get { return ScriptLocalization.Get("TermDefinition/AbilityDisplayCategory_Battle"); } }					// AbilityDisplayCategory_Battle
			public static string AbilityDisplayCategory_Economy		{ get { return ScriptLocalization.Get("TermDefinition/AbilityDisplayCategory_Economy"); } }					// AbilityDisplayCategory_Economy
			public static string AbilityDisplayCategory_Other		{ get { return ScriptLocalization.Get("TermDefinition/AbilityDisplayCategory_Other"); } }					// AbilityDisplayCategory_Other
			public static string AbilityDisplayCategory_Valiant		{ get { return ScriptLocalization.Get("TermDefinition/AbilityDisplayCategory_Valiant"); } }					// AbilityDisplayCategory_Valiant
			/// <summary>
			/// Because the getter runs on every read, code that reads Achievement twice makes two
			/// lookups. A caller that wants one stable value across a frame or a dialog should read
			/// the property once and keep the string.
			/// </summary>
			public static string Achievement		{ get { return ScriptLocalization.Get("TermDefinition/Achievement"); } }					// Achievement
			public static string AddBookmark		{ get { return ScriptLocalization.Get("TermDefinition/AddBookmark"); } }					// AddBookmark
			public static string AddEnhancer		{ get { return ScriptLocalization.Get("TermDefinition/AddEnhancer"); } }					// AddEnhancer
			public static string All		{ get { return ScriptLocalization.Get("TermDefinition/All"); } }					// All
			/// <summary>
			/// The Alliance* block runs to AllianceSymbol and forms the largest family in this
			/// class. Each entry is still an independent lookup, and nothing here groups or checks
			/// them together.
			/// </summary>
			public static string Alliance		{ get { return ScriptLocalization.Get("TermDefinition/Alliance"); } }					// Alliance
			/// <summary>
			/// AllianceAbbreviatedName and AllianceAbbreviatedNameChanged are separate terms. One
			/// does not build on the other, so each must have its own translation under its own
			/// key.
			/// </summary>
			public static string AllianceAbbreviatedName		{ get { return ScriptLocalization.Get("TermDefinition/AllianceAbbreviatedName"); } }					// AllianceAbbreviatedName
			public static string AllianceAbbreviatedNameChanged		{ get { return ScriptLocalization.Get("TermDefinition/AllianceAbbreviatedNameChanged"); } }					// AllianceAbbreviatedNameChanged
			public static string AllianceDescription		{ get { return ScriptLocalization.Get("TermDefinition/AllianceDescription"); } }					// AllianceDescription
			public static string AllianceDescriptionSentence		{ get { return ScriptLocalization.Get("TermDefinition/AllianceDescriptionSentence"); } }					// AllianceDescriptionSentence
			public static string AllianceDescriptionSentenceChanged		{ get { return ScriptLocalization.Get("TermDefinition/AllianceDescriptionSentenceChanged"); } }					// AllianceDescriptionSentenceChanged
			public static string AllianceDissolved		{ get { return ScriptLocalization.Get("TermDefinition/AllianceDissolved"); } }					// AllianceDissolved
			public static string AllianceDissolving		{ get { return ScriptLocalization.Get("TermDefinition/AllianceDissolving"); } }					// AllianceDissolving
			public static string AllianceEstablishing		{ get { return ScriptLocalization.Get("TermDefinition/AllianceEstablishing"); } }					// AllianceEstablishing
			public static string AllianceEstablishment		{ get { return ScriptLocalization.Get("TermDefinition/AllianceEstablishment"); } }					// AllianceEstablishment
			public static string AllianceEstablishmentFailed		{ get { return ScriptLocalization.Get("TermDefinition/AllianceEstablishmentFailed"); } }					// AllianceEstablishmentFailed
			public static string AllianceFullName		{ get { return ScriptLocalization.Get("TermDefinition/AllianceFullName"); } }					// AllianceFullName
			public static string AllianceGift		{ get { return ScriptLocalization.Get("TermDefinition/AllianceGift"); } }					// AllianceGift
			public static string AllianceHelp		{ get { return ScriptLocalization.Get("TermDefinition/AllianceHelp"); } }					// AllianceHelp
			public static string AllianceHelpRequest		{ get { return ScriptLocalization.Get("TermDefinition/AllianceHelpRequest"); } }					// AllianceHelpRequest
			public static string AllianceInformation		{ get { return ScriptLocalization.Get("TermDefinition/AllianceInformation"); } }					// AllianceInformation
			public static string AllianceLanguage		{ get { return ScriptLocalization.Get("TermDefinition/AllianceLanguage"); } }					// AllianceLanguage
			public static string AllianceLanguageChanged		{ get { return ScriptLocalization.Get("TermDefinition/AllianceLanguageChanged"); } }					// AllianceLanguageChanged
			public static string AllianceLeaderSwitched		{ get { return ScriptLocalization.Get("TermDefinition/AllianceLeaderSwitched"); } }					// AllianceLeaderSwitched
			/// <summary>
			/// Terms whose names end in Format, such as AllianceLeaderSwitchedFormat, are returned
			/// exactly as GetTermTranslation gives them. The getter takes no arguments, so any
			/// placeholder in the text is not filled here and must be filled by the caller after
			/// reading.
			/// </summary>
			public static string AllianceLeaderSwitchedFormat		{ get { return ScriptLocalization.Get("TermDefinition/AllianceLeaderSwitchedFormat"); } }					// AllianceLeaderSwitchedFormat
			public static string AllianceLevel		{ get { return ScriptLocalization.Get("TermDefinition/AllianceLevel"); } }					// AllianceLevel
			public static string AllianceMember		{ get { return ScriptLocalization.Get("TermDefinition/AllianceMember"); } }					// AllianceMember
			public static string AllianceMemberMenu		{ get { return ScriptLocalization.Get("TermDefinition/AllianceMemberMenu"); } }					// AllianceMemberMenu
			public static string AllianceMenu		{ get { return ScriptLocalization.Get("TermDefinition/AllianceMenu"); } }					// AllianceMenu
			public static string AllianceNameChanged		{ get { return ScriptLocalization.Get("TermDefinition/AllianceNameChanged"); } }					// AllianceNameChanged
			public static string AllianceNameNotInput		{ get { return ScriptLocalization.Get("TermDefinition/AllianceNameNotInput"); } }					// AllianceNameNotInput
			public static string AlliancePower		{ get { return ScriptLocalization.Get("TermDefinition/AlliancePower"); } }					// AlliancePower
			public static string AlliancePowerRanking		{ get { return ScriptLocalization.Get("TermDefinition/AlliancePowerRanking"); } }					// AlliancePowerRanking
			public static string AllianceRankAuthority		{ get { return ScriptLocalization.Get("TermDefinition/AllianceRankAuthority"); } }					// AllianceRankAuthority
			public static string AllianceRankFormat		{ get { return ScriptLocalization.Get("TermDefinition/AllianceRankFormat"); } }					// AllianceRankFormat
			public static string AllianceSymbol		{ get { return ScriptLocalization.Get("TermDefinition/AllianceSymbol"); } }					// AllianceSymbol
			/// <summary>
			/// AlreadyAssignedFormat and AlreadyHealedFormat come back as raw text, the same as
			/// every other *Format property. Any values have to be put in by the caller after the
			/// read.
			/// </summary>
			public static string AlreadyAssignedFormat		{ get { return ScriptLocalization.Get("TermDefinition/AlreadyAssignedFormat"); } }					// AlreadyAssignedFormat
			public static string AlreadyHealedFormat		{ get { return ScriptLocalization.Get("TermDefinition/AlreadyHealedFormat"); } }					// AlreadyHealedFormat
			public static string AmountOfProduction		{ get { return ScriptLocalization.Get("TermDefinition/AmountOfProduction"); } }					// AmountOfProduction
			public static string Announcement		{ get { return ScriptLocalization.Get("TermDefinition/Announcement"); } }					// Announcement
			public static string Application		{ get { return ScriptLocalization.Get("TermDefinition/Application"); } }					// Application
			public static string ApproveApplicants		{ get { return ScriptLocalization.Get("TermDefinition/ApproveApplicants"); } }					// ApproveApplicants
			/// <summary>
			/// The Assign* entries run to AssignOrUnassign, and each keeps its own key.
			/// AssignConfirmation and AssignmentConfirmation are two different terms, so a
			/// translation given for one does not appear under the other.
			/// </summary>
			public static string Assign		{ get { return ScriptLocalization.Get("TermDefinition/Assign"); } }					// Assign
			public static string AssignConfirmation		{ get { return ScriptLocalization.Get("TermDefinition/AssignConfirmation"); } }					// AssignConfirmation
			public static string AssignedDoneFormat		{ get { return ScriptLocalization.Get("TermDefinition/AssignedDoneFormat"); } }					// AssignedDoneFormat
			public static string AssignedFormat		{ get { return ScriptLocalization.Get("TermDefinition/AssignedFormat"); } }					// AssignedFormat
			public static string AssignEffectiveTitle		{ get { return ScriptLocalization.Get("TermDefinition/AssignEffectiveTitle"); } }					// AssignEffectiveTitle
			public static string AssignmentConfirmation		{ get { return ScriptLocalization.Get("TermDefinition/AssignmentConfirmation"); } }					// AssignmentConfirmation
			public static string AssignmentsMustBeDistinct		{ get { return ScriptLocalization.Get("TermDefinition/AssignmentsMustBeDistinct"); } }					// AssignmentsMustBeDistinct
			public static string AssignOrUnassign		{ get { return ScriptLocalization.Get("TermDefinition/AssignOrUnassign"); } }					// AssignOrUnassign
			public static string AttackFieldBoss		{ get { return ScriptLocalization.Get("TermDefinition/AttackFieldBoss"); } }					// AttackFieldBoss
			/// <summary>
			/// The seven BodyPart_* properties follow the underscore naming of their keys exactly.
			/// For example, BodyPart_LeftHand reads "TermDefinition/BodyPart_LeftHand".
			/// </summary>
			public static string BodyPart_Accessory		{ get { return ScriptLocalization.Get("TermDefinition/BodyPart_Accessory"); } }					// BodyPart_Accessory
			public static string BodyPart_Any		{ get { return ScriptLocalization.Get("TermDefinition/BodyPart_Any"); } }					// BodyPart_Any
			public static string BodyPart_Body		{ get { return ScriptLocalization.Get("TermDefinition/BodyPart_Body"); } }					// BodyPart_Body
			public static string BodyPart_Head		{ get { return ScriptLocalization.Get("TermDefinition/BodyPart_Head"); } }					// BodyPart_Head
			public static string BodyPart_LeftHand		{ get { return ScriptLocalization.Get("TermDefinition/BodyPart_LeftHand"); } }					// BodyPart_LeftHand
			public static string BodyPart_Legs		{ get { return ScriptLocalization.Get("TermDefinition/BodyPart_Legs"); } }					// BodyPart_Legs
			public static string BodyPart_RightHand		{ get { return ScriptLocalization.Get("TermDefinition/BodyPart_RightHand"); } }					// BodyPart_RightHand
			public static string BonusDetails		{ get { return ScriptLocalization.Get("TermDefinition/BonusDetails"); } }					// BonusDetails
			/// <summary>
			/// Bookmark and the Bookmark* names after it each do their own lookup. AddBookmark,
			/// EditBookmark, MoveBookmark and ListOfBookmark are stored elsewhere in alphabetical
			/// order but work the same way.
			/// </summary>
			public static string Bookmark		{ get { return ScriptLocalization.Get("TermDefinition/Bookmark"); } }					// Bookmark
			public static string BookmarkCapacityExtend		{ get { return ScriptLocalization.Get("TermDefinition/BookmarkCapacityExtend"); } }					// BookmarkCapacityExtend
			public static string BookmarkFull		{ get { return ScriptLocalization.Get("TermDefinition/BookmarkFull"); } }					// BookmarkFull
			public static string BookmarkName		{ get { return ScriptLocalization.Get("TermDefinition/BookmarkName"); } }					// BookmarkName
			public static string BookmarkRemoving		{ get { return ScriptLocalization.Get("TermDefinition/BookmarkRemoving"); } }					// BookmarkRemoving
			public static string BookmarkType		{ get { return ScriptLocalization.Get("TermDefinition/BookmarkType"); } }					// BookmarkType
			public static string Boost		{ get { return ScriptLocalization.Get("TermDefinition/Boost"); } }					// Boost
			/// <summary>
			/// BossAttackParticipationFormat is read like any other term. The getter hands back the
			/// translated template untouched.
			/// </summary>
			public static string BossAttackParticipationFormat		{ get { return ScriptLocalization.Get("TermDefinition/BossAttackParticipationFormat"); } }					// BossAttackParticipationFormat
			public static string BossAttackRequest		{ get { return ScriptLocalization.Get("TermDefinition/BossAttackRequest"); } }					// BossAttackRequest
			public static string CanBuildingDelete		{ get { return ScriptLocalization.Get("TermDefinition/CanBuildingDelete"); } }					// CanBuildingDelete
			/// <summary>
			/// Cancel, Close and No are short UI words, but they still take the full
			/// GetTermTranslation path on each read.
			/// </summary>
			public static string Cancel		{ get { return ScriptLocalization.Get("TermDefinition/Cancel"); } }					// Cancel
			public static string CannotBuildingDeleteFormat		{ get { return ScriptLocalization.Get("TermDefinition/CannotBuildingDeleteFormat"); } }					// CannotBuildingDeleteFormat
			public static string CannotBuildingUpgradeFormat		{ get { return ScriptLocalization.Get("TermDefinition/CannotBuildingUpgradeFormat"); } }					// CannotBuildingUpgradeFormat
			public static string ChangeAssignmentFormat		{ get { return ScriptLocalization.Get("TermDefinition/ChangeAssignmentFormat"); } }					// ChangeAssignmentFormat
			public static string ChangeCompleted		{ get { return ScriptLocalization.Get("TermDefinition/ChangeCompleted"); } }					// ChangeCompleted
			public static string ChangeOnlyRankBelowOneself		{ get { return ScriptLocalization.Get("TermDefinition/ChangeOnlyRankBelowOneself"); } }					// ChangeOnlyRankBelowOneself
			public static string ChangeRank		{ get { return ScriptLocalization.Get("TermDefinition/ChangeRank"); } }					// ChangeRank
			public static string ChangeRankCompleted		{ get { return ScriptLocalization.Get("TermDefinition/ChangeRankCompleted"); } }					// ChangeRankCompleted
			public static string ChangeRankCompletedFormat		{ get { return ScriptLocalization.Get("TermDefinition/ChangeRankCompletedFormat"); } }					// ChangeRankCompletedFormat
			public static string CheckAndEditOfPublicProfile		{ get { return ScriptLocalization.Get("TermDefinition/CheckAndEditOfPublicProfile"); } }					// CheckAndEditOfPublicProfile
			public static string CheckOfAchievement		{ get { return ScriptLocalization.Get("TermDefinition/CheckOfAchievement"); } }					// CheckOfAchievement
			/// <summary>
			/// The key string here matches the property name character for character. Any
			/// respelling must change both sides together, or the property will keep reading the
			/// old term.
			/// </summary>
			public static string CheckOfAuthorityAccourdingToRank		{ get { return ScriptLocalization.Get("TermDefinition/CheckOfAuthorityAccourdingToRank"); } }					// CheckOfAuthorityAccourdingToRank
			public static string CheckOfMemorialTitle		{ get { return ScriptLocalization.Get("TermDefinition/CheckOfMemorialTitle"); } }					// CheckOfMemorialTitle
			public static string Close		{ get { return ScriptLocalization.Get("TermDefinition/Close"); } }					// Close
			/// <summary>
			/// Comma, and DelimiterSlash further down, fetch punctuation as terms. Separators built
			/// from these properties therefore go through the same lookup, so a language can supply
			/// its own symbol.
			/// </summary>
			public static string Comma		{ get { return ScriptLocalization.Get("TermDefinition/Comma"); } }					// Comma
			public static string ConfirmAddBookmarkFormat		{ get { return ScriptLocalization.Get("TermDefinition/ConfirmAddBookmarkFormat"); } }					// ConfirmAddBookmarkFormat
			/// <summary>
			/// The Confirmation* family continues through ConfirmationWishDecisionOneTimeOnly. The
			/// *Format members among them return templates, and the caller fills them after the
			/// read.
			/// </summary>
			public static string ConfirmationAddEnhancerFormat		{ get { return ScriptLocalization.Get("TermDefinition/ConfirmationAddEnhancerFormat"); } }					// ConfirmationAddEnhancerFormat
			public static string ConfirmationAssignUser		{ get { return ScriptLocalization.Get("TermDefinition/ConfirmationAssignUser"); } }					// ConfirmationAssignUser
			public static string ConfirmationDissolvingAllianceMessageFormat		{ get { return ScriptLocalization.Get("TermDefinition/ConfirmationDissolvingAllianceMessageFormat"); } }					// ConfirmationDissolvingAllianceMessageFormat
			public static string ConfirmationKickOutAllianceMemberFromAllianceFormat		{ get { return ScriptLocalization.Get("TermDefinition/ConfirmationKickOutAllianceMemberFromAllianceFormat"); } }					// ConfirmationKickOutAllianceMemberFromAllianceFormat
			public static string ConfirmationSwitchingLeaderFormat		{ get { return ScriptLocalization.Get("TermDefinition/ConfirmationSwitchingLeaderFormat"); } }					// ConfirmationSwitchingLeaderFormat
			/// <summary>
			/// ConfirmationWishDecisionOneTimeOnly is a plain term with no Format suffix. As the
			/// getter shows, it is read and returned with no arguments.
			/// </summary>
			public static string ConfirmationWishDecisionOneTimeOnly		{ get { return ScriptLocalization.Get("TermDefinition/ConfirmationWishDecisionOneTimeOnly"); } }					// ConfirmationWishDecisionOneTimeOnly
			public static string Consumable		{ get { return ScriptLocalization.Get("TermDefinition/Consumable"); } }					// Consumable
			/// <summary>
			/// These two long names differ only in the word Mentioned. They are two distinct keys,
			/// and each resolves on its own.
			/// </summary>
			public static string ContentsAboveEqualListOfRecommendedAlliances		{ get { return ScriptLocalization.Get("TermDefinition/ContentsAboveEqualListOfRecommendedAlliances"); } }					// ContentsAboveEqualListOfRecommendedAlliances
			public static string ContentsMentionedAboveEqualListOfRecommendedAlliances		{ get { return ScriptLocalization.Get("TermDefinition/ContentsMentionedAboveEqualListOfRecommendedAlliances"); } }					// ContentsMentionedAboveEqualListOfRecommendedAlliances
			public static string CurrentAssignment		{ get { return ScriptLocalization.Get("TermDefinition/CurrentAssignment"); } }					// CurrentAssignment
			public static string CurrentEffectiveTitleHolder		{ get { return ScriptLocalization.Get("TermDefinition/CurrentEffectiveTitleHolder"); } }					// CurrentEffectiveTitleHolder
			public static string CurrentRank		{ get { return ScriptLocalization.Get("TermDefinition/CurrentRank"); } }					// CurrentRank
			public static string DecidedWish		{ get { return ScriptLocalization.Get("TermDefinition/DecidedWish"); } }					// DecidedWish
			public static string DefenseSoldier		{ get { return ScriptLocalization.Get("TermDefinition/DefenseSoldier"); } }					// DefenseSoldier
			/// <summary>
			/// DelimiterSlash goes through GetTermTranslation like Comma does. Code that joins
			/// values with it makes a fresh lookup on each read unless it keeps the result.
			/// </summary>
			public static string DelimiterSlash		{ get { return ScriptLocalization.Get("TermDefinition/DelimiterSlash"); } }					// DelimiterSlash
			public static string Detail		{ get { return ScriptLocalization.Get("TermDefinition/Detail"); } }					// Detail
			public static string DetailFormat		{ get { return ScriptLocalization.Get("TermDefinition/DetailFormat"); } }					// DetailFormat
			public static string DisallowedToChange		{ get { return ScriptLocalization.Get("TermDefinition/DisallowedToChange"); } }					// DisallowedToChange
			public static string Dissolution		{ get { return ScriptLocalization.Get("TermDefinition/Dissolution"); } }					// Dissolution
			public static string DissolveAlliance		{ get { return ScriptLocalization.Get("TermDefinition/DissolveAlliance"); } }					// DissolveAlliance
			public static string Distance		{ get { return ScriptLocalization.Get("TermDefinition/Distance"); } }					// Distance
			/// <summary>
			/// DistanceTooFarCannotReinforcementFormat returns its template unfilled. Whatever
			/// values belong in it have to be supplied by the caller after reading.
			/// </summary>
			public static string DistanceTooFarCannotReinforcementFormat		{ get { return ScriptLocalization.Get("TermDefinition/DistanceTooFarCannotReinforcementFormat"); } }					// DistanceTooFarCannotReinforcementFormat
			public static string DominatedAlliance		{ get { return ScriptLocalization.Get("TermDefinition/DominatedAlliance"); } }					// DominatedAlliance
			public static string DominatedAllianceNotExist		{ get { return ScriptLocalization.Get("TermDefinition/DominatedAllianceNotExist"); } }					// DominatedAllianceNotExist
			public static string DuringProtectionTime		{ get { return ScriptLocalization.Get("TermDefinition/DuringProtectionTime"); } }					// DuringProtectionTime
			public static string EconomyDetail		{ get { return ScriptLocalization.Get("TermDefinition/EconomyDetail"); } }					// EconomyDetail
			public static string EditBookmark		{ get { return ScriptLocalization.Get("TermDefinition/EditBookmark"); } }					// EditBookmark
			public static string EditProfile		{ get { return ScriptLocalization.Get("TermDefinition/EditProfile"); } }					// EditProfile
			/// <summary>
			/// EffectiveTitle, EffectiveTitleHolder and EffectiveTitleNameFormat are separate
			/// lookups. CurrentEffectiveTitleHolder, listed earlier, is a fourth key and not a
			/// combination of these.
			/// </summary>
			public static string EffectiveTitle		{ get { return ScriptLocalization.Get("TermDefinition/EffectiveTitle"); } }					// EffectiveTitle
			public static string EffectiveTitleHolder		{ get { return ScriptLocalization.Get("TermDefinition/EffectiveTitleHolder"); } }					// EffectiveTitleHolder
			public static string EffectiveTitleNameFormat		{ get { return ScriptLocalization.Get("TermDefinition/EffectiveTitleNameFormat"); } }					// EffectiveTitleNameFormat
			public static string EmpireStatus		{ get { return ScriptLocalization.Get("TermDefinition/EmpireStatus"); } }					// EmpireStatus
			public static string Enhancer		{ get { return ScriptLocalization.Get("TermDefinition/Enhancer"); } }					// Enhancer
			public static string EstablishAlliance		{ get { return ScriptLocalization.Get("TermDefinition/EstablishAlliance"); } }					// EstablishAlliance
			public static string Expired		{ get { return ScriptLocalization.Get("TermDefinition/Expired"); } }					// Expired
			public static string Extend		{ get { return ScriptLocalization.Get("TermDefinition/Extend"); } }					// Extend
			public static string Favorite		{ get { return ScriptLocalization.Get("TermDefinition/Favorite"); } }					// Favorite
			public static string FinalConfirmationDissolving		{ get { return ScriptLocalization.Get("TermDefinition/FinalConfirmationDissolving"); } }					// FinalConfirmationDissolving
			public static string FoodConsumption		{ get { return ScriptLocalization.Get("TermDefinition/FoodConsumption"); } }					// FoodConsumption
			public static string ForeignMinister		{ get { return ScriptLocalization.Get("TermDefinition/ForeignMinister"); } }					// ForeignMinister
			public static string Friendly		{ get { return ScriptLocalization.Get("TermDefinition/Friendly"); } }					// Friendly
			public static string GoToHelp		{ get { return ScriptLocalization.Get("TermDefinition/GoToHelp"); } }					// GoToHelp
			public static string Grade		{ get { return ScriptLocalization.Get("TermDefinition/Grade"); } }					// Grade
			public static string Heal		{ get { return ScriptLocalization.Get("TermDefinition/Heal"); } }					// Heal
			/// <summary>
			/// HealingStartFormat and HealingTimeFormat come back as raw templates. The getter does
			/// not format any time or count into them.
			/// </summary>
			public static string HealingStartFormat		{ get { return ScriptLocalization.Get("TermDefinition/HealingStartFormat"); } }					// HealingStartFormat
			public static string HealingTimeFormat		{ get { return ScriptLocalization.Get("TermDefinition/HealingTimeFormat"); } }					// HealingTimeFormat
			public static string Help		{ get { return ScriptLocalization.Get("TermDefinition/Help"); } }					// Help
			public static string HelpForAll		{ get { return ScriptLocalization.Get("TermDefinition/HelpForAll"); } }					// HelpForAll
			public static string Hostile		{ get { return ScriptLocalization.Get("TermDefinition/Hostile"); } }					// Hostile
			/// <summary>
			/// Hours is fetched as a term like any other. Code that builds a duration string from
			/// it makes one lookup for each read.
			/// </summary>
			public static string Hours		{ get { return ScriptLocalization.Get("TermDefinition/Hours"); } }					// Hours
			public static string InduceCommentChanged		{ get { return ScriptLocalization.Get("TermDefinition/InduceCommentChanged"); } }					// InduceCommentChanged
			public static string InsideBuilding		{ get { return ScriptLocalization.Get("TermDefinition/InsideBuilding"); } }					// InsideBuilding
			public static string InstantlyComplete		{ get { return ScriptLocalization.Get("TermDefinition/InstantlyComplete"); } }					// InstantlyComplete
			public static string InvalidTime		{ get { return ScriptLocalization.Get("TermDefinition/InvalidTime"); } }					// InvalidTime
			/// <summary>
			/// IOExceptionDiskFull is only a text lookup. Reading it neither raises nor catches any
			/// exception.
			/// </summary>
			public static string IOExceptionDiskFull		{ get { return ScriptLocalization.Get("TermDefinition/IOExceptionDiskFull"); } }					// IOExceptionDiskFull
			public static string JoinApplication		{ get { return ScriptLocalization.Get("TermDefinition/JoinApplication"); } }					// JoinApplication
			/// <summary>
			/// KickedOut and KickedOutFormat are two keys. The Format variant returns a template,
			/// and the plain one returns finished text from the same lookup path.
			/// </summary>
			public static string KickedOut		{ get { return ScriptLocalization.Get("TermDefinition/KickedOut"); } }					// KickedOut
			public static string KickedOutFormat		{ get { return ScriptLocalization.Get("TermDefinition/KickedOutFormat"); } }					// KickedOutFormat
			public static string KickOut		{ get { return ScriptLocalization.Get("TermDefinition/KickOut"); } }					// KickOut
			public static string KickOutAllianceMemberFromAlliance		{ get { return ScriptLocalization.Get("TermDefinition/KickOutAllianceMemberFromAlliance"); } }					// KickOutAllianceMemberFromAlliance
			public static string KickOutFromAlliance		{ get { return ScriptLocalization.Get("TermDefinition/KickOutFromAlliance"); } }					// KickOutFromAlliance
			/// <summary>
			/// The Label* properties run to LabelForTrade and differ only in their key suffix. Each
			/// calls the one-argument Get, so none of them asks for right-to-left handling.
			/// </summary>
			public static string LabelForBookmarkCapacity		{ get { return ScriptLocalization.Get("TermDefinition/LabelForBookmarkCapacity"); } }					// LabelForBookmarkCapacity
			public static string LabelForEnhancerQuantity		{ get { return ScriptLocalization.Get("TermDefinition/LabelForEnhancerQuantity"); } }					// LabelForEnhancerQuantity
			public static string LabelForPurchaseDetail		{ get { return ScriptLocalization.Get("TermDefinition/LabelForPurchaseDetail"); } }					// LabelForPurchaseDetail
			public static string LabelForSettlement		{ get { return ScriptLocalization.Get("TermDefinition/LabelForSettlement"); } }					// LabelForSettlement
			public static string LabelForTrade		{ get { return ScriptLocalization.Get("TermDefinition/LabelForTrade"); } }					// LabelForTrade
			public static string LackOfChargeCoin		{ get { return ScriptLocalization.Get("TermDefinition/LackOfChargeCoin"); } }					// LackOfChargeCoin
			/// <summary>
			/// Both LackWatchtowerLevel* terms are fixed strings chosen by the property name. This
			/// getter takes no level value and does no comparison.
			/// </summary>
			public static string LackWatchtowerLevelForSeeingOperationDetail		{ get { return ScriptLocalization.Get("TermDefinition/LackWatchtowerLevelForSeeingOperationDetail"); } }					// LackWatchtowerLevelForSeeingOperationDetail
			public static string LackWatchtowerLevelForTrackingOperation		{ get { return ScriptLocalization.Get("TermDefinition/LackWatchtowerLevelForTrackingOperation"); } }					// LackWatchtowerLevelForTrackingOperation
			public static string LeaveFromAlliance		{ get { return ScriptLocalization.Get("TermDefinition/LeaveFromAlliance"); } }					// LeaveFromAlliance
			public static string Level		{ get { return ScriptLocalization.Get("TermDefinition/Level"); } }					// Level
			/// <summary>
			/// LevelNecessaryForTheAllianceEstablishment is a single term lookup. Any level number
			/// shown beside it has to come from the caller.
			/// </summary>
			public static string LevelNecessaryForTheAllianceEstablishment		{ get { return ScriptLocalization.Get("TermDefinition/LevelNecessaryForTheAllianceEstablishment"); } }					// LevelNecessaryForTheAllianceEstablishment
			public static string ListOfBookmark		{ get { return ScriptLocalization.Get("TermDefinition/ListOfBookmark"); } }					// ListOfBookmark
			public static string ListOfBuilding		{ get { return ScriptLocalization.Get("TermDefinition/ListOfBuilding"); } }					// ListOfBuilding
			public static string ListOfParticipationApplication		{ get { return ScriptLocalization.Get("TermDefinition/ListOfParticipationApplication"); } }					// ListOfParticipationApplication
			public static string ListOfProductionBuilding		{ get { return ScriptLocalization.Get("TermDefinition/ListOfProductionBuilding"); } }					// ListOfProductionBuilding
			public static string ManagementAllianceMenu		{ get { return ScriptLocalization.Get("TermDefinition/ManagementAllianceMenu"); } }					// ManagementAllianceMenu
			public static string Marshaled		{ get { return ScriptLocalization.Get("TermDefinition/Marshaled"); } }					// Marshaled
			public static string MilitaryMinister		{ get { return ScriptLocalization.Get("TermDefinition/MilitaryMinister"); } }					// MilitaryMinister
			public static string MoveBookmark		{ get { return ScriptLocalization.Get("TermDefinition/MoveBookmark"); } }					// MoveBookmark
			public static string Need		{ get { return ScriptLocalization.Get("TermDefinition/Need"); } }					// Need
			public static string NewAssign		{ get { return ScriptLocalization.Get("TermDefinition/NewAssign"); } }					// NewAssign
			/// <summary>
			/// No, together with NoAllianceHelp through NoWoundedSoldierSelectedFormat, is a run of
			/// independent keys. NoTitle falls later because the list is sorted as text, and its
			/// key is still "TermDefinition/NoTitle".
			/// </summary>
			public static string No		{ get { return ScriptLocalization.Get("TermDefinition/No"); } }					// No
			public static string NoAllianceHelp		{ get { return ScriptLocalization.Get("TermDefinition/NoAllianceHelp"); } }					// NoAllianceHelp
			public static string NoAnnouncement		{ get { return ScriptLocalization.Get("TermDefinition/NoAnnouncement"); } }					// NoAnnouncement
			public static string NoBookmark		{ get { return ScriptLocalization.Get("TermDefinition/NoBookmark"); } }					// NoBookmark
			public static string NoBuilding		{ get { return ScriptLocalization.Get("TermDefinition/NoBuilding"); } }					// NoBuilding
			public static string NoEffectiveTitle		{ get { return ScriptLocalization.Get("TermDefinition/NoEffectiveTitle"); } }					// NoEffectiveTitle
			public static string NoEnhancer		{ get { return ScriptLocalization.Get("TermDefinition/NoEnhancer"); } }					// NoEnhancer
			public static string NoGift		{ get { return ScriptLocalization.Get("TermDefinition/NoGift"); } }					// NoGift
			public static string NoGrantableWish		{ get { return ScriptLocalization.Get("TermDefinition/NoGrantableWish"); } }					// NoGrantableWish
			public static string NoHelpRequest		{ get { return ScriptLocalization.Get("TermDefinition/NoHelpRequest"); } }					// NoHelpRequest
			public static string NoPossessedConsumable		{ get { return ScriptLocalization.Get("TermDefinition/NoPossessedConsumable"); } }					// NoPossessedConsumable
			public static string NoReinforcement		{ get { return ScriptLocalization.Get("TermDefinition/NoReinforcement"); } }					// NoReinforcement
			public static string NoSelectableAllianceSymbol		{ get { return ScriptLocalization.Get("TermDefinition/NoSelectableAllianceSymbol"); } }					// NoSelectableAllianceSymbol
			/// <summary>
			/// NotAuthority, and OperationDisallowedBecauseOfNoAuthority further down, only return
			/// text. Reading them enforces no permission check.
			/// </summary>
			public static string NotAuthority		{ get { return ScriptLocalization.Get("TermDefinition/NotAuthority"); } }					// NotAuthority
			public static string NotFoundAllianceApplyingFor		{ get { return ScriptLocalization.Get("TermDefinition/NotFoundAllianceApplyingFor"); } }					// NotFoundAllianceApplyingFor
			public static string NotFoundAllianceThatSearch		{ get { return ScriptLocalization.Get("TermDefinition/NotFoundAllianceThatSearch"); } }					// NotFoundAllianceThatSearch
			/// <summary>
			/// The key literal here is copied exactly from the property name. Editing one without
			/// the other would leave the property pointing at a different term.
			/// </summary>
			public static string NotFoundUserNameAcord		{ get { return ScriptLocalization.Get("TermDefinition/NotFoundUserNameAcord"); } }					// NotFoundUserNameAcord
			public static string NoTitle		{ get { return ScriptLocalization.Get("TermDefinition/NoTitle"); } }					// NoTitle
			/// <summary>
			/// NoWoundedSoldierSelectedFormat, like NumberOfHealingSoldiersFormat two lines later,
			/// returns the template unfilled for the caller to complete.
			/// </summary>
			public static string NoWoundedSoldierSelectedFormat		{ get { return ScriptLocalization.Get("TermDefinition/NoWoundedSoldierSelectedFormat"); } }					// NoWoundedSoldierSelectedFormat
			public static string NumberOfGifts		{ get { return ScriptLocalization.Get("TermDefinition/NumberOfGifts"); } }					// NumberOfGifts
			public static string NumberOfHealingSoldiersFormat		{ get { return ScriptLocalization.Get("TermDefinition/NumberOfHealingSoldiersFormat"); } }					// NumberOfHealingSoldiersFormat
			public static string NumberOfSoldier		{ get { return ScriptLocalization.Get("TermDefinition/NumberOfSoldier"); } }					// NumberOfSoldier
			public static string NumberOfTroops		{ get { return ScriptLocalization.Get("TermDefinition/NumberOfTroops"); } }					// NumberOfTroops
			public static string OperationDetail		{ get { return ScriptLocalization.Get("TermDefinition/OperationDetail"); } }					// OperationDetail
			public static string OperationDisallowedBecauseOfNoAuthority		{ get { return ScriptLocalization.Get("TermDefinition/OperationDisallowedBecauseOfNoAuthority"); } }					// OperationDisallowedBecauseOfNoAuthority
			public static string Other		{ get { return ScriptLocalization.Get("TermDefinition/Other"); } }					// Other
			public static string OtherWorld		{ get { return ScriptLocalization.Get("TermDefinition/OtherWorld"); } }					// OtherWorld
			public static string OutsideBuilding		{ get { return ScriptLocalization.Get("TermDefinition/OutsideBuilding"); } }					// OutsideBuilding
			/// <summary>
			/// OverwrittenIfPossessed is a plain term lookup and decides nothing about possession
			/// itself.
			/// </summary>
			public static string OverwrittenIfPossessed		{ get { return ScriptLocalization.Get("TermDefinition/OverwrittenIfPossessed"); } }					// OverwrittenIfPossessed
			public static string Participation		{ get { return ScriptLocalization.Get("TermDefinition/Participation"); } }					// Participation
			public static string Permission		{ get { return ScriptLocalization.Get("TermDefinition/Permission"); } }					// Permission
			public static string PermissionNeeded		{ get { return ScriptLocalization.Get("TermDefinition/PermissionNeeded"); } }					// PermissionNeeded
			/// <summary>
			/// PermissionRequireAtTimeOfParticipationApplication and
			/// PermissionSettingOfParticipationApplicationChanged share a long prefix but have
			/// separate keys that resolve independently.
			/// </summary>
			public static string PermissionRequireAtTimeOfParticipationApplication		{ get { return ScriptLocalization.Get("TermDefinition/PermissionRequireAtTimeOfParticipationApplication"); } }					// PermissionRequireAtTimeOfParticipationApplication
			public static string PermissionSettingOfParticipationApplicationChanged		{ get { return ScriptLocalization.Get("TermDefinition/PermissionSettingOfParticipationApplicationChanged"); } }					// PermissionSettingOfParticipationApplicationChanged
			public static string Point		{ get { return ScriptLocalization.Get("TermDefinition/Point"); } }					// Point
			public static string Power		{ get { return ScriptLocalization.Get("TermDefinition/Power"); } }					// Power
			public static string PresentOfNonReceipt		{ get { return ScriptLocalization.Get("TermDefinition/PresentOfNonReceipt"); } }					// PresentOfNonReceipt
			public static string Production		{ get { return ScriptLocalization.Get("TermDefinition/Production"); } }					// Production
			/// <summary>
			/// PromptToReceiveSystemGiftFormat returns its template as stored. The getter supplies
			/// no gift details.
			/// </summary>
			public static string PromptToReceiveSystemGiftFormat		{ get { return ScriptLocalization.Get("TermDefinition/PromptToReceiveSystemGiftFormat"); } }					// PromptToReceiveSystemGiftFormat
			/// <summary>
			/// The Purchase* family runs to PurchaseItemDeniedBecauseOfValiantLockedFormat. Each
			/// denial reason is its own term, so a caller picks the message by choosing the
			/// property.
			/// </summary>
			public static string PurchaseCanceled		{ get { return ScriptLocalization.Get("TermDefinition/PurchaseCanceled"); } }					// PurchaseCanceled
			public static string PurchaseChargeCoin		{ get { return ScriptLocalization.Get("TermDefinition/PurchaseChargeCoin"); } }					// PurchaseChargeCoin
			public static string PurchaseInPlatformDenied		{ get { return ScriptLocalization.Get("TermDefinition/PurchaseInPlatformDenied"); } }					// PurchaseInPlatformDenied
			public static string PurchaseItemDeniedBecauseOfCapacity		{ get { return ScriptLocalization.Get("TermDefinition/PurchaseItemDeniedBecauseOfCapacity"); } }					// PurchaseItemDeniedBecauseOfCapacity
			public static string PurchaseItemDeniedBecauseOfExpiration		{ get { return ScriptLocalization.Get("TermDefinition/PurchaseItemDeniedBecauseOfExpiration"); } }					// PurchaseItemDeniedBecauseOfExpiration
			/// <summary>
			/// PurchaseItemDeniedBecauseOfValiantLockedFormat ends in Format and is returned
			/// unfilled. Any values have to be added by the caller.
			/// </summary>
			public static string PurchaseItemDeniedBecauseOfValiantLockedFormat		{ get { return ScriptLocalization.Get("TermDefinition/PurchaseItemDeniedBecauseOfValiantLockedFormat"); } }					// PurchaseItemDeniedBecauseOfValiantLockedFormat
			public static string Rank		{ get { return ScriptLocalization.Get("TermDefinition/Rank"); } }					// Rank
			/// <summary>
			/// RankChangingFormat is one of several rank-related templates, along with
			/// AllianceRankFormat and ChangeRankCompletedFormat. Each keeps its own key and is
			/// returned without substitution.
			/// </summary>
			public static string RankChangingFormat		{ get { return ScriptLocalization.Get("TermDefinition/RankChangingFormat"); } }					// RankChangingFormat
			public static string Ranking		{ get { return ScriptLocalization.Get("TermDefinition/Ranking"); } }					// Ranking
			public static string Recommendation		{ get { return ScriptLocalization.Get("TermDefinition/Recommendation"); } }					// Recommendation
			public static string RecommendedAlliance		{ get { return ScriptLocalization.Get("TermDefinition/RecommendedAlliance"); } }					// RecommendedAlliance
			public static string RecruitmentOfAllianceMembersSetting		{ get { return ScriptLocalization.Get("TermDefinition/RecruitmentOfAllianceMembersSetting"); } }					// RecruitmentOfAllianceMembersSetting
			/// <summary>
			/// Refusal follows the same pattern as every property above. Adding a new term means
			/// adding another getter with a matching "TermDefinition/"-prefixed literal inside this
			/// class.
			/// </summary>
			public static string Refusal		{ get { return ScriptLocalization.Get("TermDefinition/Refusal"); } }					// Refusal
		}
	}
}
