/*
 * Supplies localized text to UI code as static string properties, grouped into nested static
 * classes inside the partial ScriptLocalization class. Each getter passes one literal term key to
 * ScriptLocalization.Get and returns that result directly. The classes therefore hold no fields,
 * share no state and need no call order, and each read is a fresh lookup. Keys are built as
 * TermDefinition/, then the class name without its TermDefinition_ prefix, then the property name.
 * For example, TermDefinition_ShopItemListView.NoItemFound reads
 * TermDefinition/ShopItemListView/NoItemFound. That correspondence is kept by hand in the string
 * literals, not derived from the names at run time.
 */
using UnityEngine;
using I2.Loc;

using System.Runtime.CompilerServices;
using System.ComponentModel;

namespace I2.Loc{
#region Binding_Common
public static partial class ScriptLocalization
{
/// <summary>
/// The class name carries the key's middle segment, ReportDetailExpeditionContent, after the
/// TermDefinition_ prefix. That makes a call site easy to map to its term, but only by convention,
/// because each getter spells its whole key out as a literal.
/// </summary>
public static class TermDefinition_ReportDetailExpeditionContent {
/// <summary>
/// Nothing is cached. Each read calls ScriptLocalization.Get again with this key, so a caller that
/// stores the returned string keeps whatever text Get produced at that moment rather than
/// re-reading it later.
/// </summary>
public static string AbilityDescription { get { return ScriptLocalization.Get ("TermDefinition/ReportDetailExpeditionContent/AbilityDescription"); } }
/// <summary>
/// Renaming this property would not change the key, because the key is a literal. To point it at
/// another term, edit the string itself and keep it in the TermDefinition/ClassSegment/Name form
/// used throughout.
/// </summary>
public static string RewardHeader { get { return ScriptLocalization.Get ("TermDefinition/ReportDetailExpeditionContent/RewardHeader"); } }
}
/// <summary>
/// These two terms share the middle segment ReportDetailFieldBossContent. Both keys differ only in
/// their last segment, so each property looks up its own independent entry.
/// </summary>
public static class TermDefinition_ReportDetailFieldBossContent {
/// <summary>
/// Traced through: reading TermDefinition_ReportDetailFieldBossContent.GainedExperiencePoint calls
/// Get with "TermDefinition/ReportDetailFieldBossContent/GainedExperiencePoint" and returns its
/// result unchanged.
/// </summary>
public static string GainedExperiencePoint { get { return ScriptLocalization.Get ("TermDefinition/ReportDetailFieldBossContent/GainedExperiencePoint"); } }
public static string GainedReward { get { return ScriptLocalization.Get ("TermDefinition/ReportDetailFieldBossContent/GainedReward"); } }
}
/// <summary>
/// This single-term class and the next one keep their keys apart through the middle segment:
/// ...ExpAllianceContent/AllianceExp here and ...ExpValiantContent/ValiantExp below.
/// </summary>
public static class TermDefinition_ReportDetailFieldBossExpAllianceContent {
public static string AllianceExp { get { return ScriptLocalization.Get ("TermDefinition/ReportDetailFieldBossExpAllianceContent/AllianceExp"); } }
}
public static class TermDefinition_ReportDetailFieldBossExpValiantContent {
public static string ValiantExp { get { return ScriptLocalization.Get ("TermDefinition/ReportDetailFieldBossExpValiantContent/ValiantExp"); } }
}
/// <summary>
/// This is a one-property class. Adding another term for the same screen means adding another
/// getter here whose key keeps the ReportDetailOpponentValiantSealedContent middle segment.
/// </summary>
public static class TermDefinition_ReportDetailOpponentValiantSealedContent {
public static string GainedDarkCrystal { get { return ScriptLocalization.Get ("TermDefinition/ReportDetailOpponentValiantSealedContent/GainedDarkCrystal"); } }
}
/// <summary>
/// Its key, TermDefinition/ReportDetailOwnValiantSealedContent/LostFriendship, shares no segment
/// after the prefix with the opponent variant above, so the two texts can be changed separately.
/// </summary>
public static class TermDefinition_ReportDetailOwnValiantSealedContent {
public static string LostFriendship { get { return ScriptLocalization.Get ("TermDefinition/ReportDetailOwnValiantSealedContent/LostFriendship"); } }
}
/// <summary>
/// This holds the one term for the report detail page. Its getter, like the rest, takes no
/// arguments and performs no fallback of its own.
/// </summary>
public static class TermDefinition_ReportDetailPage {
public static string PageBackByError { get { return ScriptLocalization.Get ("TermDefinition/ReportDetailPage/PageBackByError"); } }
}
/// <summary>
/// Reinforcement and ReinforcementPlayer are unrelated keys even though one name starts with the
/// other. Get receives each full string, so there is no prefix matching between them here.
/// </summary>
public static class TermDefinition_ReportDetailScoutContent {
public static string Institution { get { return ScriptLocalization.Get ("TermDefinition/ReportDetailScoutContent/Institution"); } }
public static string Reinforcement { get { return ScriptLocalization.Get ("TermDefinition/ReportDetailScoutContent/Reinforcement"); } }
public static string ReinforcementPlayer { get { return ScriptLocalization.Get ("TermDefinition/ReportDetailScoutContent/ReinforcementPlayer"); } }
}
/// <summary>
/// SelectRank here reads ReportMailAddressSelectionAllianceMemberDialog/SelectRank, and the class
/// at the next dialog has its own SelectRank key. Editing one term's text leaves the other as it
/// was.
/// </summary>
public static class TermDefinition_ReportMailAddressSelectionAllianceMemberDialog {
public static string AllianceMember { get { return ScriptLocalization.Get ("TermDefinition/ReportMailAddressSelectionAllianceMemberDialog/AllianceMember"); } }
public static string NoMatchRankAllianceMember { get { return ScriptLocalization.Get ("TermDefinition/ReportMailAddressSelectionAllianceMemberDialog/NoMatchRankAllianceMember"); } }
public static string SelectRank { get { return ScriptLocalization.Get ("TermDefinition/ReportMailAddressSelectionAllianceMemberDialog/SelectRank"); } }
/// <summary>
/// The getter takes no parameters, so any values that this Format term expects must be substituted
/// by the caller after reading it. The same holds for every property in this file whose name ends
/// in Format.
/// </summary>
public static string YouCanOnlyAddMaximumOfDestinationsFormat { get { return ScriptLocalization.Get ("TermDefinition/ReportMailAddressSelectionAllianceMemberDialog/YouCanOnlyAddMaximumOfDestinationsFormat"); } }
}
public static class TermDefinition_ReportMailAddressSelectionAllianceRankContentModel {
/// <summary>
/// This reads TermDefinition/ReportMailAddressSelectionAllianceRankContentModel/AllRank. The middle
/// segment ends in ContentModel rather than View or Dialog, following the class name exactly.
/// </summary>
public static string AllRank { get { return ScriptLocalization.Get ("TermDefinition/ReportMailAddressSelectionAllianceRankContentModel/AllRank"); } }
}
public static class TermDefinition_ReportMailAddressSelectionAllianceRankDialog {
/// <summary>
/// This has the same property name as the SelectRank in the alliance member dialog class, but a
/// different key, so the two can hold different translations.
/// </summary>
public static string SelectRank { get { return ScriptLocalization.Get ("TermDefinition/ReportMailAddressSelectionAllianceRankDialog/SelectRank"); } }
}
public static class TermDefinition_ReportMailAddressSelectionContent {
/// <summary>
/// This single term reads
/// TermDefinition/ReportMailAddressSelectionContent/AllAllianceMembersWithBrackets, built the same
/// way as the others: prefix, class segment, property name.
/// </summary>
public static string AllAllianceMembersWithBrackets { get { return ScriptLocalization.Get ("TermDefinition/ReportMailAddressSelectionContent/AllAllianceMembersWithBrackets"); } }
}
/// <summary>
/// There are seven independent getters here. Their declaration order has no effect on lookup,
/// because each one builds nothing and simply passes its own literal.
/// </summary>
public static class TermDefinition_ReportMailAddressSelectionView {
public static string AddAllAllianceMembers { get { return ScriptLocalization.Get ("TermDefinition/ReportMailAddressSelectionView/AddAllAllianceMembers"); } }
public static string AddAllianceMemberToDestinations { get { return ScriptLocalization.Get ("TermDefinition/ReportMailAddressSelectionView/AddAllianceMemberToDestinations"); } }
public static string AddDestinations { get { return ScriptLocalization.Get ("TermDefinition/ReportMailAddressSelectionView/AddDestinations"); } }
public static string AddFromAllianceMember { get { return ScriptLocalization.Get ("TermDefinition/ReportMailAddressSelectionView/AddFromAllianceMember"); } }
/// <summary>
/// CountFormat also appears in TermDefinition_ReportMailCreationView. Because the middle segments
/// differ, the two keys are distinct, and a caller must pick the class that matches the term it
/// wants.
/// </summary>
public static string CountFormat { get { return ScriptLocalization.Get ("TermDefinition/ReportMailAddressSelectionView/CountFormat"); } }
/// <summary>
/// Destinations here and Destinations in the mail creation class resolve to different keys.
/// Likewise, ListOfDestinations below is separate from the one in the receive user list dialog.
/// </summary>
public static string Destinations { get { return ScriptLocalization.Get ("TermDefinition/ReportMailAddressSelectionView/Destinations"); } }
public static string ListOfDestinations { get { return ScriptLocalization.Get ("TermDefinition/ReportMailAddressSelectionView/ListOfDestinations"); } }
}
/// <summary>
/// This is the largest group in the file, with thirteen getters, all reading keys under
/// TermDefinition/ReportMailCreationView/. Each of them re-runs the lookup on every access.
/// </summary>
public static class TermDefinition_ReportMailCreationView {
public static string Body { get { return ScriptLocalization.Get ("TermDefinition/ReportMailCreationView/Body"); } }
public static string BodyIsEmpty { get { return ScriptLocalization.Get ("TermDefinition/ReportMailCreationView/BodyIsEmpty"); } }
/// <summary>
/// The key repeats the property name character for character. The identically named property in
/// TermDefinition_ReportMailDetailView reads TermDefinition/ReportMailDetailView/ instead, so the
/// two are separate entries.
/// </summary>
public static string CofirmTranslateMailBodyFormat { get { return ScriptLocalization.Get ("TermDefinition/ReportMailCreationView/CofirmTranslateMailBodyFormat"); } }
/// <summary>
/// Both this term and ReportMailCountFormat below are Format terms under the same class segment,
/// yet they are looked up independently. Filling either one is left to the caller.
/// </summary>
public static string CountFormat { get { return ScriptLocalization.Get ("TermDefinition/ReportMailCreationView/CountFormat"); } }
public static string CreateMail { get { return ScriptLocalization.Get ("TermDefinition/ReportMailCreationView/CreateMail"); } }
public static string DestinationIsNotSet { get { return ScriptLocalization.Get ("TermDefinition/ReportMailCreationView/DestinationIsNotSet"); } }
public static string Destinations { get { return ScriptLocalization.Get ("TermDefinition/ReportMailCreationView/Destinations"); } }
public static string InputBody { get { return ScriptLocalization.Get ("TermDefinition/ReportMailCreationView/InputBody"); } }
public static string MailTitle { get { return ScriptLocalization.Get ("TermDefinition/ReportMailCreationView/MailTitle"); } }
public static string OriginalMessage { get { return ScriptLocalization.Get ("TermDefinition/ReportMailCreationView/OriginalMessage"); } }
/// <summary>
/// The names overlap, but this key ends in ReportMailCountFormat and does not share an entry with
/// CountFormat two getters above.
/// </summary>
public static string ReportMailCountFormat { get { return ScriptLocalization.Get ("TermDefinition/ReportMailCreationView/ReportMailCountFormat"); } }
public static string Subject { get { return ScriptLocalization.Get ("TermDefinition/ReportMailCreationView/Subject"); } }
public static string TitleIsNotSet { get { return ScriptLocalization.Get ("TermDefinition/ReportMailCreationView/TitleIsNotSet"); } }
}
/// <summary>
/// This dialog class exposes only ListOfDestinations, under its own middle segment
/// ReportMailDetailReceiveUserListDialog.
/// </summary>
public static class TermDefinition_ReportMailDetailReceiveUserListDialog {
public static string ListOfDestinations { get { return ScriptLocalization.Get ("TermDefinition/ReportMailDetailReceiveUserListDialog/ListOfDestinations"); } }
}
/// <summary>
/// Three detail-view terms, including a Format term whose placeholders, if any, are filled by the
/// caller.
/// </summary>
public static class TermDefinition_ReportMailDetailView {
public static string CofirmTranslateMailBodyFormat { get { return ScriptLocalization.Get ("TermDefinition/ReportMailDetailView/CofirmTranslateMailBodyFormat"); } }
public static string CopyToClipboard { get { return ScriptLocalization.Get ("TermDefinition/ReportMailDetailView/CopyToClipboard"); } }
public static string OtherCountFormat { get { return ScriptLocalization.Get ("TermDefinition/ReportMailDetailView/OtherCountFormat"); } }
}
/// <summary>
/// Three terms for the share menu dialog. HasNoAlliance and ShareReport are plain strings fetched
/// on each read.
/// </summary>
public static class TermDefinition_ReportShareMenuDialog {
public static string HasNoAlliance { get { return ScriptLocalization.Get ("TermDefinition/ReportShareMenuDialog/HasNoAlliance"); } }
public static string ShareReport { get { return ScriptLocalization.Get ("TermDefinition/ReportShareMenuDialog/ShareReport"); } }
public static string ShareReportWithAllianceChatGroup { get { return ScriptLocalization.Get ("TermDefinition/ReportShareMenuDialog/ShareReportWithAllianceChatGroup"); } }
}
/// <summary>
/// Nine terms live under the ReportView segment, for example Inbox and SentBox. Each getter calls
/// Get with its own literal and returns the result without change.
/// </summary>
public static class TermDefinition_ReportView {
public static string CreateNew { get { return ScriptLocalization.Get ("TermDefinition/ReportView/CreateNew"); } }
public static string Deselect { get { return ScriptLocalization.Get ("TermDefinition/ReportView/Deselect"); } }
public static string Inbox { get { return ScriptLocalization.Get ("TermDefinition/ReportView/Inbox"); } }
public static string NoMailFound { get { return ScriptLocalization.Get ("TermDefinition/ReportView/NoMailFound"); } }
public static string Protect { get { return ScriptLocalization.Get ("TermDefinition/ReportView/Protect"); } }
public static string Report { get { return ScriptLocalization.Get ("TermDefinition/ReportView/Report"); } }
public static string SelectAll { get { return ScriptLocalization.Get ("TermDefinition/ReportView/SelectAll"); } }
public static string SentBox { get { return ScriptLocalization.Get ("TermDefinition/ReportView/SentBox"); } }
/// <summary>
/// This Format term is returned unfilled. The caller substitutes whatever values it expects after
/// reading the property.
/// </summary>
public static string WillDeleteMessagesAreYouOkFormat { get { return ScriptLocalization.Get ("TermDefinition/ReportView/WillDeleteMessagesAreYouOkFormat"); } }
}
/// <summary>
/// This starts six one-property requirement classes. Each keeps its own middle segment, so terms
/// with equal last segments do not collide.
/// </summary>
public static class TermDefinition_RequirementBuildingContent {
public static string RequiredLevelFormat { get { return ScriptLocalization.Get ("TermDefinition/RequirementBuildingContent/RequiredLevelFormat"); } }
}
public static class TermDefinition_RequirementConsumableContent {
/// <summary>
/// QuantityOfLack appears in both RequirementConsumableContent and RequirementMaterialContent. The
/// keys differ in their middle segment, so the two texts are looked up separately.
/// </summary>
public static string QuantityOfLack { get { return ScriptLocalization.Get ("TermDefinition/RequirementConsumableContent/QuantityOfLack"); } }
}
public static class TermDefinition_RequirementItemContent {
public static string Requirement { get { return ScriptLocalization.Get ("TermDefinition/RequirementItemContent/Requirement"); } }
}
public static class TermDefinition_RequirementMaterialContent {
public static string QuantityOfLack { get { return ScriptLocalization.Get ("TermDefinition/RequirementMaterialContent/QuantityOfLack"); } }
}
public static class TermDefinition_RequirementResearchContent {
/// <summary>
/// This reads TermDefinition/RequirementResearchContent/PrerequisiteSkillForResearchComplete and
/// takes no arguments.
/// </summary>
public static string PrerequisiteSkillForResearchComplete { get { return ScriptLocalization.Get ("TermDefinition/RequirementResearchContent/PrerequisiteSkillForResearchComplete"); } }
}
public static class TermDefinition_RequirementWorldAgeContent {
/// <summary>
/// This is a Format term: the getter returns it unfilled, and the caller completes it.
/// </summary>
public static string AfterWorldAgeFormat { get { return ScriptLocalization.Get ("TermDefinition/RequirementWorldAgeContent/AfterWorldAgeFormat"); } }
}
public static class TermDefinition_ResearchSummaryAbilityTreeContent {
/// <summary>
/// This is the single Format term of the research summary ability tree content. As elsewhere, the
/// getter does no formatting.
/// </summary>
public static string ResearchAchievementFormat { get { return ScriptLocalization.Get ("TermDefinition/ResearchSummaryAbilityTreeContent/ResearchAchievementFormat"); } }
}
public static class TermDefinition_ResearchSummaryDialog {
public static string CompletedResearchCount { get { return ScriptLocalization.Get ("TermDefinition/ResearchSummaryDialog/CompletedResearchCount"); } }
/// <summary>
/// The key copies this very long property name in full, with no shortening. Any edit to the literal
/// has to reproduce the term's exact spelling for the lookup to ask for the same entry.
/// </summary>
public static string HarnessingPowerOfMotherCrystalByResearchWillGenerateVariousAdministrativeOrBattleBonusResearchAndBuildingCanPerformSimultaneously { get { return ScriptLocalization.Get ("TermDefinition/ResearchSummaryDialog/HarnessingPowerOfMotherCrystalByResearchWillGenerateVariousAdministrativeOrBattleBonusResearchAndBuildingCanPerformSimultaneously"); } }
}
public static class TermDefinition_ResearchView {
public static string CompletedResearch { get { return ScriptLocalization.Get ("TermDefinition/ResearchView/CompletedResearch"); } }
/// <summary>
/// This is a Format term under ResearchView. It sits beside CompletedResearch, whose key differs
/// only in its last segment.
/// </summary>
public static string LackOfWorldAgeForResearchFormat { get { return ScriptLocalization.Get ("TermDefinition/ResearchView/LackOfWorldAgeForResearchFormat"); } }
}
public static class TermDefinition_RewardAcquisitionDialog {
/// <summary>
/// This reads TermDefinition/RewardAcquisitionDialog/ObtainedItem on each access.
/// </summary>
public static string ObtainedItem { get { return ScriptLocalization.Get ("TermDefinition/RewardAcquisitionDialog/ObtainedItem"); } }
}
/// <summary>
/// Three reward thumbnail terms. The two FollowingEffectWillBeActivated names differ in their
/// endings, so they map to separate keys.
/// </summary>
public static class TermDefinition_RewardThumbnailContent {
public static string FollowingEffectWillBeActivatedByAttachingToEquipment { get { return ScriptLocalization.Get ("TermDefinition/RewardThumbnailContent/FollowingEffectWillBeActivatedByAttachingToEquipment"); } }
public static string FollowingEffectWillBeActivatedByEquipingHero { get { return ScriptLocalization.Get ("TermDefinition/RewardThumbnailContent/FollowingEffectWillBeActivatedByEquipingHero"); } }
public static string GetValiantUniqueAbility { get { return ScriptLocalization.Get ("TermDefinition/RewardThumbnailContent/GetValiantUniqueAbility"); } }
}
/// <summary>
/// Four terms for the multiple-purchase dialog. BuyItemFormat is the only Format term here and is
/// filled by the caller.
/// </summary>
public static class TermDefinition_ShopItemBuyMultipleDialog {
public static string AfterBuy { get { return ScriptLocalization.Get ("TermDefinition/ShopItemBuyMultipleDialog/AfterBuy"); } }
public static string BeforeBuy { get { return ScriptLocalization.Get ("TermDefinition/ShopItemBuyMultipleDialog/BeforeBuy"); } }
public static string BuyItemFormat { get { return ScriptLocalization.Get ("TermDefinition/ShopItemBuyMultipleDialog/BuyItemFormat"); } }
public static string Quantity { get { return ScriptLocalization.Get ("TermDefinition/ShopItemBuyMultipleDialog/Quantity"); } }
}
public static class TermDefinition_ShopItemListView {
/// <summary>
/// This reads TermDefinition/ShopItemListView/NoItemFound, which is the example used in the key
/// pattern.
/// </summary>
public static string NoItemFound { get { return ScriptLocalization.Get ("TermDefinition/ShopItemListView/NoItemFound"); } }
}
/// <summary>
/// Two status terms for the ranking event side menu entry, each a separate key.
/// </summary>
public static class TermDefinition_SideMenuRankingEventContent {
public static string InProgress { get { return ScriptLocalization.Get ("TermDefinition/SideMenuRankingEventContent/InProgress"); } }
public static string PreinitiationProgress { get { return ScriptLocalization.Get ("TermDefinition/SideMenuRankingEventContent/PreinitiationProgress"); } }
}
public static class TermDefinition_SideMenuSkuItemContent {
/// <summary>
/// This reads TermDefinition/SideMenuSkuItemContent/DuringSale.
/// </summary>
public static string DuringSale { get { return ScriptLocalization.Get ("TermDefinition/SideMenuSkuItemContent/DuringSale"); } }
}
/// <summary>
/// ToTheTowerOfWisdom and ToTheTowerOfWisdomFormat are distinct keys. The caller chooses between
/// the plain text and the Format text; neither getter derives one from the other.
/// </summary>
public static class TermDefinition_SideMenuView {
public static string Description { get { return ScriptLocalization.Get ("TermDefinition/SideMenuView/Description"); } }
public static string Mission { get { return ScriptLocalization.Get ("TermDefinition/SideMenuView/Mission"); } }
public static string ToTheTowerOfWisdom { get { return ScriptLocalization.Get ("TermDefinition/SideMenuView/ToTheTowerOfWisdom"); } }
public static string ToTheTowerOfWisdomFormat { get { return ScriptLocalization.Get ("TermDefinition/SideMenuView/ToTheTowerOfWisdomFormat"); } }
}
public static class TermDefinition_SmallChatView {
/// <summary>
/// Two chat view terms. The second one's long key is matched exactly as written.
/// </summary>
public static string Erroneous { get { return ScriptLocalization.Get ("TermDefinition/SmallChatView/Erroneous"); } }
public static string MessageWillNotBeDisplayedSinceRecordingModeIsActive { get { return ScriptLocalization.Get ("TermDefinition/SmallChatView/MessageWillNotBeDisplayedSinceRecordingModeIsActive"); } }
}
/// <summary>
/// The Enhancer classes here and the Material classes below mirror each other.
/// CannotEnhanceFurther, HowManyWouldYouLikeToEnhance, EnhanceOne and EnhanceMultiple each exist
/// under both segments, so each pair can carry different text.
/// </summary>
public static class TermDefinition_SmithyCombineEnhancerContent {
public static string CannotEnhanceFurther { get { return ScriptLocalization.Get ("TermDefinition/SmithyCombineEnhancerContent/CannotEnhanceFurther"); } }
/// <summary>
/// This is a Format term. Its counterpart in SmithyCombineMaterialContent is named GradeFormat and
/// is a separate key.
/// </summary>
public static string GradeInParenthesisFormat { get { return ScriptLocalization.Get ("TermDefinition/SmithyCombineEnhancerContent/GradeInParenthesisFormat"); } }
}
public static class TermDefinition_SmithyCombineEnhancerPage {
public static string HowManyWouldYouLikeToEnhance { get { return ScriptLocalization.Get ("TermDefinition/SmithyCombineEnhancerPage/HowManyWouldYouLikeToEnhance"); } }
}
public static class TermDefinition_SmithyCombineEnhancerSelectionView {
/// <summary>
/// This reads TermDefinition/SmithyCombineEnhancerSelectionView/NoCardFound.
/// </summary>
public static string NoCardFound { get { return ScriptLocalization.Get ("TermDefinition/SmithyCombineEnhancerSelectionView/NoCardFound"); } }
}
public static class TermDefinition_SmithyCombineEnhancerView {
/// <summary>
/// EnhanceMultiple and EnhanceOne read keys under SmithyCombineEnhancerView. The same names in
/// SmithyCombineMaterialView resolve elsewhere.
/// </summary>
public static string EnhanceMultiple { get { return ScriptLocalization.Get ("TermDefinition/SmithyCombineEnhancerView/EnhanceMultiple"); } }
public static string EnhanceOne { get { return ScriptLocalization.Get ("TermDefinition/SmithyCombineEnhancerView/EnhanceOne"); } }
public static string LackMaterial { get { return ScriptLocalization.Get ("TermDefinition/SmithyCombineEnhancerView/LackMaterial"); } }
}
public static class TermDefinition_SmithyCombineMaterialContent {
/// <summary>
/// This is the material-side CannotEnhanceFurther, distinct from the enhancer-side key with the
/// same last segment.
/// </summary>
public static string CannotEnhanceFurther { get { return ScriptLocalization.Get ("TermDefinition/SmithyCombineMaterialContent/CannotEnhanceFurther"); } }
public static string GradeFormat { get { return ScriptLocalization.Get ("TermDefinition/SmithyCombineMaterialContent/GradeFormat"); } }
}
public static class TermDefinition_SmithyCombineMaterialPage {
public static string HowManyWouldYouLikeToEnhance { get { return ScriptLocalization.Get ("TermDefinition/SmithyCombineMaterialPage/HowManyWouldYouLikeToEnhance"); } }
}
public static class TermDefinition_SmithyCombineMaterialSelectionView {
/// <summary>
/// EnhanceMaterial occurs both here and in SmithyCombineMaterialView. The selection view and the
/// view therefore read separate entries.
/// </summary>
public static string EnhanceMaterial { get { return ScriptLocalization.Get ("TermDefinition/SmithyCombineMaterialSelectionView/EnhanceMaterial"); } }
public static string NoMaterialFound { get { return ScriptLocalization.Get ("TermDefinition/SmithyCombineMaterialSelectionView/NoMaterialFound"); } }
}
public static class TermDefinition_SmithyCombineMaterialView {
public static string EnhanceMaterial { get { return ScriptLocalization.Get ("TermDefinition/SmithyCombineMaterialView/EnhanceMaterial"); } }
public static string EnhanceMultiple { get { return ScriptLocalization.Get ("TermDefinition/SmithyCombineMaterialView/EnhanceMultiple"); } }
public static string EnhanceOne { get { return ScriptLocalization.Get ("TermDefinition/SmithyCombineMaterialView/EnhanceOne"); } }
}
/// <summary>
/// Five confirmation terms. The last two are declared out of alphabetical order, which has no
/// effect, because each getter is independent.
/// </summary>
public static class TermDefinition_SmithyCraftConfirmationDialog {
/// <summary>
/// The same property name under SmithyRedrawConfirmationDialog reads its own key, so the two
/// dialogs can show different wording.
/// </summary>
public static string CannotEquipBecauseYouAreBelowTheLevelRequiredToEquip { get { return ScriptLocalization.Get ("TermDefinition/SmithyCraftConfirmationDialog/CannotEquipBecauseYouAreBelowTheLevelRequiredToEquip"); } }
public static string WouldYouLikeToThisEquipmentFormat { get { return ScriptLocalization.Get ("TermDefinition/SmithyCraftConfirmationDialog/WouldYouLikeToThisEquipmentFormat"); } }
public static string YouAlreadyHaveThisEquipmentAreYouSureToCraftSameAccessoryCanBeEquippedInTwoPlacesAtTheSameTime { get { return ScriptLocalization.Get ("TermDefinition/SmithyCraftConfirmationDialog/YouAlreadyHaveThisEquipmentAreYouSureToCraftSameAccessoryCanBeEquippedInTwoPlacesAtTheSameTime"); } }
public static string WouldYouLikeToEvolveThisEquipment { get { return ScriptLocalization.Get ("TermDefinition/SmithyCraftConfirmationDialog/WouldYouLikeToEvolveThisEquipment"); } }
public static string ConfirmRemoveTheEnhancerAfterEvolutionFormat { get { return ScriptLocalization.Get ("TermDefinition/SmithyCraftConfirmationDialog/ConfirmRemoveTheEnhancerAfterEvolutionFormat"); } }
}
public static class TermDefinition_SmithyCraftEquipmentHistoryContent {
/// <summary>
/// Four craft history entry terms, three of them Format terms that the caller fills.
/// </summary>
public static string AwakenObtainedFormat { get { return ScriptLocalization.Get ("TermDefinition/SmithyCraftEquipmentHistoryContent/AwakenObtainedFormat"); } }
public static string BigSuccessEquipmentWithGradeCompletedFormat { get { return ScriptLocalization.Get ("TermDefinition/SmithyCraftEquipmentHistoryContent/BigSuccessEquipmentWithGradeCompletedFormat"); } }
public static string FoundCardObtainedFormat { get { return ScriptLocalization.Get ("TermDefinition/SmithyCraftEquipmentHistoryContent/FoundCardObtainedFormat"); } }
public static string SelectedFormat { get { return ScriptLocalization.Get ("TermDefinition/SmithyCraftEquipmentHistoryContent/SelectedFormat"); } }
}
public static class TermDefinition_SmithyCraftEquipmentHistoryView {
/// <summary>
/// CraftHistory also appears under SmithyView. The two keys differ in their middle segment.
/// </summary>
public static string CraftHistory { get { return ScriptLocalization.Get ("TermDefinition/SmithyCraftEquipmentHistoryView/CraftHistory"); } }
public static string CraftHistoryIsEmpty { get { return ScriptLocalization.Get ("TermDefinition/SmithyCraftEquipmentHistoryView/CraftHistoryIsEmpty"); } }
}
public static class TermDefinition_SmithyCraftEquipmentRecipeDialog {
/// <summary>
/// Next and Prev are short last segments. They resolve only under SmithyCraftEquipmentRecipeDialog,
/// so they do not clash with similar words elsewhere.
/// </summary>
public static string Next { get { return ScriptLocalization.Get ("TermDefinition/SmithyCraftEquipmentRecipeDialog/Next"); } }
public static string Prev { get { return ScriptLocalization.Get ("TermDefinition/SmithyCraftEquipmentRecipeDialog/Prev"); } }
}
public static class TermDefinition_SmithyCraftEquipmentReportDialog {
/// <summary>
/// Four report dialog terms, fetched fresh on every read.
/// </summary>
public static string CraftReport { get { return ScriptLocalization.Get ("TermDefinition/SmithyCraftEquipmentReportDialog/CraftReport"); } }
public static string FoundFormat { get { return ScriptLocalization.Get ("TermDefinition/SmithyCraftEquipmentReportDialog/FoundFormat"); } }
public static string IfContinueToCraft { get { return ScriptLocalization.Get ("TermDefinition/SmithyCraftEquipmentReportDialog/IfContinueToCraft"); } }
public static string ObtainedCard { get { return ScriptLocalization.Get ("TermDefinition/SmithyCraftEquipmentReportDialog/ObtainedCard"); } }
}
public static class TermDefinition_SmithyCraftEquipmentSelectionView {
/// <summary>
/// EventEquipment here and in SmithyEquipmentSeriesSelectionPage are separate keys with the same
/// last segment.
/// </summary>
public static string EventEquipment { get { return ScriptLocalization.Get ("TermDefinition/SmithyCraftEquipmentSelectionView/EventEquipment"); } }
public static string NoEquipmentThatCanBeCraftedFormat { get { return ScriptLocalization.Get ("TermDefinition/SmithyCraftEquipmentSelectionView/NoEquipmentThatCanBeCraftedFormat"); } }
}
public static class TermDefinition_SmithyCraftEquipmentView {
/// <summary>
/// Five craft view labels. Enhance here is a different key from Enhance in
/// SmithyUpgradeEquipmentComparisonPage.
/// </summary>
public static string Compare { get { return ScriptLocalization.Get ("TermDefinition/SmithyCraftEquipmentView/Compare"); } }
public static string Create { get { return ScriptLocalization.Get ("TermDefinition/SmithyCraftEquipmentView/Create"); } }
public static string Enhance { get { return ScriptLocalization.Get ("TermDefinition/SmithyCraftEquipmentView/Enhance"); } }
public static string Recipe { get { return ScriptLocalization.Get ("TermDefinition/SmithyCraftEquipmentView/Recipe"); } }
public static string UntilCompletion { get { return ScriptLocalization.Get ("TermDefinition/SmithyCraftEquipmentView/UntilCompletion"); } }
}
public static class TermDefinition_SmithyEquipmentSeriesSelectionPage {
public static string EventEquipment { get { return ScriptLocalization.Get ("TermDefinition/SmithyEquipmentSeriesSelectionPage/EventEquipment"); } }
/// <summary>
/// This reads TermDefinition/SmithyEquipmentSeriesSelectionPage/EventEquipmentNotFound, next to
/// EventEquipment in the same class.
/// </summary>
public static string EventEquipmentNotFound { get { return ScriptLocalization.Get ("TermDefinition/SmithyEquipmentSeriesSelectionPage/EventEquipmentNotFound"); } }
}
public static class TermDefinition_SmithyInstanceAbilityCandidateListDialog {
/// <summary>
/// This single term sits under the SmithyInstanceAbilityCandidateListDialog segment.
/// </summary>
public static string AwakenAbilityCandidate { get { return ScriptLocalization.Get ("TermDefinition/SmithyInstanceAbilityCandidateListDialog/AwakenAbilityCandidate"); } }
}
public static class TermDefinition_SmithyInventoryEquipmentSelectionPage {
/// <summary>
/// Four selection page terms. The two Format terms at the end are returned unfilled.
/// </summary>
public static string CannotEnhanceThisEquipmentFurther { get { return ScriptLocalization.Get ("TermDefinition/SmithyInventoryEquipmentSelectionPage/CannotEnhanceThisEquipmentFurther"); } }
public static string CannotSelectThisEquipmentBecauseEnhancementIsInProgress { get { return ScriptLocalization.Get ("TermDefinition/SmithyInventoryEquipmentSelectionPage/CannotSelectThisEquipmentBecauseEnhancementIsInProgress"); } }
public static string NoEquipmentThatCanBeEnhancedFoundFormat { get { return ScriptLocalization.Get ("TermDefinition/SmithyInventoryEquipmentSelectionPage/NoEquipmentThatCanBeEnhancedFoundFormat"); } }
public static string NoEquipmentThatCanBeShuffledFormat { get { return ScriptLocalization.Get ("TermDefinition/SmithyInventoryEquipmentSelectionPage/NoEquipmentThatCanBeShuffledFormat"); } }
}
public static class TermDefinition_SmithyRedrawConfirmationDialog {
public static string CannotEquipBecauseYouAreBelowTheLevelRequiredToEquip { get { return ScriptLocalization.Get ("TermDefinition/SmithyRedrawConfirmationDialog/CannotEquipBecauseYouAreBelowTheLevelRequiredToEquip"); } }
public static string DoYouWantToShuffleThisEquipmentAwakenAbility { get { return ScriptLocalization.Get ("TermDefinition/SmithyRedrawConfirmationDialog/DoYouWantToShuffleThisEquipmentAwakenAbility"); } }
/// <summary>
/// Shuffle appears here and in SmithyRedrawInstanceAbilityPage with distinct keys.
/// </summary>
public static string Shuffle { get { return ScriptLocalization.Get ("TermDefinition/SmithyRedrawConfirmationDialog/Shuffle"); } }
}
public static class TermDefinition_SmithyRedrawInstanceAbilityPage {
public static string AbilityCandidate { get { return ScriptLocalization.Get ("TermDefinition/SmithyRedrawInstanceAbilityPage/AbilityCandidate"); } }
public static string Shuffle { get { return ScriptLocalization.Get ("TermDefinition/SmithyRedrawInstanceAbilityPage/Shuffle"); } }
}
public static class TermDefinition_SmithyRedrawInstanceAbilityReportDialog {
/// <summary>
/// Six report dialog terms. ConcludedWithDoYouWantToShuffleAgainFormat is the one the caller must
/// fill.
/// </summary>
public static string AwakenAbilityReport { get { return ScriptLocalization.Get ("TermDefinition/SmithyRedrawInstanceAbilityReportDialog/AwakenAbilityReport"); } }
public static string AwakenAbilityToAttachToEquipmentIsNotSet { get { return ScriptLocalization.Get ("TermDefinition/SmithyRedrawInstanceAbilityReportDialog/AwakenAbilityToAttachToEquipmentIsNotSet"); } }
public static string AwakenShuffleReport { get { return ScriptLocalization.Get ("TermDefinition/SmithyRedrawInstanceAbilityReportDialog/AwakenShuffleReport"); } }
public static string Certainty { get { return ScriptLocalization.Get ("TermDefinition/SmithyRedrawInstanceAbilityReportDialog/Certainty"); } }
public static string ConcludedWithDoYouWantToShuffleAgainFormat { get { return ScriptLocalization.Get ("TermDefinition/SmithyRedrawInstanceAbilityReportDialog/ConcludedWithDoYouWantToShuffleAgainFormat"); } }
public static string SelectWhichAwakenAbilityToAttachToThisEquipment { get { return ScriptLocalization.Get ("TermDefinition/SmithyRedrawInstanceAbilityReportDialog/SelectWhichAwakenAbilityToAttachToThisEquipment"); } }
}
public static class TermDefinition_SmithyUpgradeEquipmentComparisonPage {
/// <summary>
/// These are comparison page labels. This class's Enhance is independent of the craft view's
/// Enhance.
/// </summary>
public static string CompareEquipment { get { return ScriptLocalization.Get ("TermDefinition/SmithyUpgradeEquipmentComparisonPage/CompareEquipment"); } }
public static string Enhance { get { return ScriptLocalization.Get ("TermDefinition/SmithyUpgradeEquipmentComparisonPage/Enhance"); } }
}
public static class TermDefinition_SmithyUpgradeEquipmentRecipeSelectionPage {
/// <summary>
/// Two recipe selection terms, each looked up with its full literal key.
/// </summary>
public static string NoRecipeIsAvailableForSelection { get { return ScriptLocalization.Get ("TermDefinition/SmithyUpgradeEquipmentRecipeSelectionPage/NoRecipeIsAvailableForSelection"); } }
public static string SelectEquipmentEnhancementRecipe { get { return ScriptLocalization.Get ("TermDefinition/SmithyUpgradeEquipmentRecipeSelectionPage/SelectEquipmentEnhancementRecipe"); } }
}
public static class TermDefinition_SmithyView {
/// <summary>
/// Two smithy view labels. CraftHistory here duplicates a last segment used under
/// SmithyCraftEquipmentHistoryView.
/// </summary>
public static string Blacksmith { get { return ScriptLocalization.Get ("TermDefinition/SmithyView/Blacksmith"); } }
public static string CraftHistory { get { return ScriptLocalization.Get ("TermDefinition/SmithyView/CraftHistory"); } }
}
public static class TermDefinition_SocialController {
/// <summary>
/// This reads TermDefinition/SocialController/FailedUserAuthorize. The middle segment follows the
/// class name even though it ends in Controller.
/// </summary>
public static string FailedUserAuthorize { get { return ScriptLocalization.Get ("TermDefinition/SocialController/FailedUserAuthorize"); } }
}
public static class TermDefinition_SoldierContent {
/// <summary>
/// Two soldier content terms. RequiresResearchesFormat is filled by the caller after reading it.
/// </summary>
public static string AndWithNewlineSeparator { get { return ScriptLocalization.Get ("TermDefinition/SoldierContent/AndWithNewlineSeparator"); } }
public static string RequiresResearchesFormat { get { return ScriptLocalization.Get ("TermDefinition/SoldierContent/RequiresResearchesFormat"); } }
}
public static partial class TermDefinition_SoldierCreationDialog {
/// <summary>
/// The enclosing class is declared partial, unlike the others in this file, so further declarations
/// with the same name can add members to it. These four getters follow the same literal key
/// pattern.
/// </summary>
public static string CurrentSoldierFormat { get { return ScriptLocalization.Get ("TermDefinition/SoldierCreationDialog/CurrentSoldierFormat"); } }
public static string IsAlreadyCompletedFormat { get { return ScriptLocalization.Get ("TermDefinition/SoldierCreationDialog/IsAlreadyCompletedFormat"); } }
public static string IsAlreadyInWouldYouLikeToSpeedUpFormat { get { return ScriptLocalization.Get ("TermDefinition/SoldierCreationDialog/IsAlreadyInWouldYouLikeToSpeedUpFormat"); } }
/// <summary>
/// This is a Format term like the three above it. All four return unfilled text that the caller
/// completes.
/// </summary>
public static string PleaseSetCountToFormat { get { return ScriptLocalization.Get ("TermDefinition/SoldierCreationDialog/PleaseSetCountToFormat"); } }
}
}
#endregion
}
