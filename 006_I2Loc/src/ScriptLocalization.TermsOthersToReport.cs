/*
 * Maps fixed translation keys to typed static properties, grouped into nested static classes
 * inside the partial ScriptLocalization class. Each property getter passes one string literal to
 * ScriptLocalization.Get and returns the result unchanged, so the text is looked up again on every
 * read and nothing in this file stores it. The key is built from the nested class name and the
 * property name: "TermDefinition_ProfileDialog.WinCount" reads
 * "TermDefinition/ProfileDialog/WinCount". No member here depends on another and none takes
 * arguments, so the properties can be read in any order.
 */
namespace I2.Loc
{
    public static partial class ScriptLocalization
    {		
		public static partial class TermDefinition_OthersSystemGiftView
		{
			/// <summary>
			/// The property name and the literal are separate. Renaming the property only changes
			/// call sites. Editing the literal changes which term is read, so the literal must
			/// still name a term that exists for Get to find.
			/// </summary>
			public static string ReceiveGiftFormat {
				get {return ScriptLocalization.Get("TermDefinition/OthersSystemGiftView/ReceiveGiftFormat");}
			}
			/// <summary>
			/// Like every getter here, this one returns whatever Get returns for the literal. Code
			/// that keeps the string in a field keeps the text from that moment, so read the
			/// property again when the text should follow the current lookup.
			/// </summary>
			public static string ThoseGiftThatPastCollectablePeriodWillVanish {
				get {return ScriptLocalization.Get("TermDefinition/OthersSystemGiftView/ThoseGiftThatPastCollectablePeriodWillVanish");}
			}
		}
		/// <summary>
		/// This class is not declared partial, unlike the gift view class above. Its members can
		/// only be added in this one declaration, not spread over other files.
		/// </summary>
		public static class TermDefinition_OthersView
		{
			/// <summary>
			/// The class name swaps the slash of the key for an underscore.
			/// "TermDefinition/OthersView/Blacklist" becomes TermDefinition_OthersView.Blacklist,
			/// which keeps the group part of the key visible at the call site.
			/// </summary>
			public static string Blacklist {
				get {return ScriptLocalization.Get("TermDefinition/OthersView/Blacklist");}
			}
			public static string Configuration {
				get {return ScriptLocalization.Get("TermDefinition/OthersView/Configuration");}
			}
			public static string EditProfile {
				get {return ScriptLocalization.Get("TermDefinition/OthersView/EditProfile");}
			}
			public static string FriendInvitation {
				get {return ScriptLocalization.Get("TermDefinition/OthersView/FriendInvitation");}
			}
			/// <summary>
			/// The literal matches the property name letter for letter, including its spelling.
			/// Both must be changed together if the term is ever renamed at its source.
			/// </summary>
			public static string GoBackToTitileAreYouOk {
				get {return ScriptLocalization.Get("TermDefinition/OthersView/GoBackToTitileAreYouOk");}
			}
			public static string GoBackToTitle {
				get {return ScriptLocalization.Get("TermDefinition/OthersView/GoBackToTitle");}
			}
			public static string OfficialFacebook {
				get {return ScriptLocalization.Get("TermDefinition/OthersView/OfficialFacebook");}
			}
			/// <summary>
			/// The web address is fetched through the same translation lookup as the label above
			/// it, not held as a constant in code. Each language entry can therefore carry its own
			/// address.
			/// </summary>
			public static string OfficialFacebookUrl {
				get {return ScriptLocalization.Get("TermDefinition/OthersView/OfficialFacebookUrl");}
			}
			public static string OfficialSite {
				get {return ScriptLocalization.Get("TermDefinition/OthersView/OfficialSite");}
			}
			public static string OfficialTwitter {
				get {return ScriptLocalization.Get("TermDefinition/OthersView/OfficialTwitter");}
			}
			public static string OfficialTwitterUrl {
				get {return ScriptLocalization.Get("TermDefinition/OthersView/OfficialTwitterUrl");}
			}
			public static string PresentBox {
				get {return ScriptLocalization.Get("TermDefinition/OthersView/PresentBox");}
			}
			public static string PrivacyPolicy {
				get {return ScriptLocalization.Get("TermDefinition/OthersView/PrivacyPolicy");}
			}
			public static string PrivacyPolicyUrl {
				get {return ScriptLocalization.Get("TermDefinition/OthersView/PrivacyPolicyUrl");}
			}
			/// <summary>
			/// World is also declared in TermDefinition_OthersWorldSelectionView. The two read
			/// different keys ("OthersView/World" and "OthersWorldSelectionView/World"), so
			/// changing one translation leaves the other untouched.
			/// </summary>
			public static string World {
				get {return ScriptLocalization.Get("TermDefinition/OthersView/World");}
			}
		}
		/// <summary>
		/// The members ending in Format return text that nothing in this file fills in. Any
		/// placeholder in the translated text is left for the caller to supply after reading the
		/// property.
		/// </summary>
		public static class TermDefinition_OthersWorldSelectionContent
		{
			public static string ClosedToJoining {
				get {return ScriptLocalization.Get("TermDefinition/OthersWorldSelectionContent/ClosedToJoining");}
			}
			/// <summary>
			/// ClosingToJoiningFormat and OpeningToJoiningFormat are separate keys from the plain
			/// ClosedToJoining above. Reading one never falls back to another in this code.
			/// </summary>
			public static string ClosingToJoiningFormat {
				get {return ScriptLocalization.Get("TermDefinition/OthersWorldSelectionContent/ClosingToJoiningFormat");}
			}
			public static string Home {
				get {return ScriptLocalization.Get("TermDefinition/OthersWorldSelectionContent/Home");}
			}
			public static string OpeningToJoiningFormat {
				get {return ScriptLocalization.Get("TermDefinition/OthersWorldSelectionContent/OpeningToJoiningFormat");}
			}
			public static string RemainingVisitTimeFormat {
				get {return ScriptLocalization.Get("TermDefinition/OthersWorldSelectionContent/RemainingVisitTimeFormat");}
			}
			/// <summary>
			/// Return here reads "OthersWorldSelectionContent/Return", while the Return in
			/// TermDefinition_OthersWorldSelectionView reads "OthersWorldSelectionView/Return".
			/// Code that picks a class picks which of the two keys is used.
			/// </summary>
			public static string Return {
				get {return ScriptLocalization.Get("TermDefinition/OthersWorldSelectionContent/Return");}
			}
			public static string Teleport {
				get {return ScriptLocalization.Get("TermDefinition/OthersWorldSelectionContent/Teleport");}
			}
			public static string ToWorld {
				get {return ScriptLocalization.Get("TermDefinition/OthersWorldSelectionContent/ToWorld");}
			}
			public static string UntilTimeToNextWorldAgeFormat {
				get {return ScriptLocalization.Get("TermDefinition/OthersWorldSelectionContent/UntilTimeToNextWorldAgeFormat");}
			}
			public static string Visiting {
				get {return ScriptLocalization.Get("TermDefinition/OthersWorldSelectionContent/Visiting");}
			}
		}
		/// <summary>
		/// Most conditions in this class come as a pair of keys, one ending in InReturning and one
		/// ending in InTeleporting. Each of the pair is its own term, so the two can be worded
		/// differently. A caller must choose the right one for the action it is reporting.
		/// </summary>
		public static class TermDefinition_OthersWorldSelectionView
		{
			public static string CannotEntryInTeleporting {
				get {return ScriptLocalization.Get("TermDefinition/OthersWorldSelectionView/CannotEntryInTeleporting");}
			}
			/// <summary>
			/// This pair follows that pattern. CapturedHeroInReturning reads
			/// "TermDefinition/OthersWorldSelectionView/CapturedHeroInReturning", and the next
			/// property reads the same path with "InTeleporting" as its last part.
			/// </summary>
			public static string CapturedHeroInReturning {
				get {return ScriptLocalization.Get("TermDefinition/OthersWorldSelectionView/CapturedHeroInReturning");}
			}
			public static string CapturedHeroInTeleporting {
				get {return ScriptLocalization.Get("TermDefinition/OthersWorldSelectionView/CapturedHeroInTeleporting");}
			}
			public static string HasEffectiveTitleInReturning {
				get {return ScriptLocalization.Get("TermDefinition/OthersWorldSelectionView/HasEffectiveTitleInReturning");}
			}
			public static string HasEffectiveTitleInTeleporting {
				get {return ScriptLocalization.Get("TermDefinition/OthersWorldSelectionView/HasEffectiveTitleInTeleporting");}
			}
			public static string HasPrisonerInReturning {
				get {return ScriptLocalization.Get("TermDefinition/OthersWorldSelectionView/HasPrisonerInReturning");}
			}
			public static string HasPrisonerInTeleporting {
				get {return ScriptLocalization.Get("TermDefinition/OthersWorldSelectionView/HasPrisonerInTeleporting");}
			}
			public static string HasProgressOfSomethingRankingEventInReturning {
				get {return ScriptLocalization.Get("TermDefinition/OthersWorldSelectionView/HasProgressOfSomethingRankingEventInReturning");}
			}
			public static string HasProgressOfSomethingRankingEventInTeleporting {
				get {return ScriptLocalization.Get("TermDefinition/OthersWorldSelectionView/HasProgressOfSomethingRankingEventInTeleporting");}
			}
			/// <summary>
			/// Of the light mode terms, only the InReturning key is declared in this class. Reading
			/// light mode text for teleporting means adding a property with its own key.
			/// </summary>
			public static string InLightModeInReturning {
				get {return ScriptLocalization.Get("TermDefinition/OthersWorldSelectionView/InLightModeInReturning");}
			}
			/// <summary>
			/// This property and OverStrongholdGradeInTeleportingFormat both end in Format and are
			/// read like any other term. Inserting a grade into the text happens outside this
			/// getter.
			/// </summary>
			public static string LacksStrongholdGradeInTeleportingFormat {
				get {return ScriptLocalization.Get("TermDefinition/OthersWorldSelectionView/LacksStrongholdGradeInTeleportingFormat");}
			}
			public static string LeaderOfAllianceInReturning {
				get {return ScriptLocalization.Get("TermDefinition/OthersWorldSelectionView/LeaderOfAllianceInReturning");}
			}
			public static string LeaderOfAllianceInTeleporting {
				get {return ScriptLocalization.Get("TermDefinition/OthersWorldSelectionView/LeaderOfAllianceInTeleporting");}
			}
			public static string MemberOfAllianceInReturning {
				get {return ScriptLocalization.Get("TermDefinition/OthersWorldSelectionView/MemberOfAllianceInReturning");}
			}
			public static string MemberOfAllianceInTeleporting {
				get {return ScriptLocalization.Get("TermDefinition/OthersWorldSelectionView/MemberOfAllianceInTeleporting");}
			}
			public static string OverStrongholdGradeInTeleportingFormat {
				get {return ScriptLocalization.Get("TermDefinition/OthersWorldSelectionView/OverStrongholdGradeInTeleportingFormat");}
			}
			public static string Return {
				get {return ScriptLocalization.Get("TermDefinition/OthersWorldSelectionView/Return");}
			}
			/// <summary>
			/// The dialog title and body are kept as two keys, ReturnReConfirmationDialogTitle and
			/// ReturnReConfirmationDialogBody. Each is fetched with its own call to Get.
			/// </summary>
			public static string ReturnReConfirmationDialogBody {
				get {return ScriptLocalization.Get("TermDefinition/OthersWorldSelectionView/ReturnReConfirmationDialogBody");}
			}
			public static string ReturnReConfirmationDialogTitle {
				get {return ScriptLocalization.Get("TermDefinition/OthersWorldSelectionView/ReturnReConfirmationDialogTitle");}
			}
			public static string SomethingInMarchingInReturning {
				get {return ScriptLocalization.Get("TermDefinition/OthersWorldSelectionView/SomethingInMarchingInReturning");}
			}
			public static string SomethingInMarchingInTeleporting {
				get {return ScriptLocalization.Get("TermDefinition/OthersWorldSelectionView/SomethingInMarchingInTeleporting");}
			}
			public static string ThereAreNoWorldAvailableForSelection {
				get {return ScriptLocalization.Get("TermDefinition/OthersWorldSelectionView/ThereAreNoWorldAvailableForSelection");}
			}
			public static string UsableColosseumTeleportOnlyHomeWorld {
				get {return ScriptLocalization.Get("TermDefinition/OthersWorldSelectionView/UsableColosseumTeleportOnlyHomeWorld");}
			}
			public static string VisitingCentralInReturning {
				get {return ScriptLocalization.Get("TermDefinition/OthersWorldSelectionView/VisitingCentralInReturning");}
			}
			public static string VisitingCentralInTeleporting {
				get {return ScriptLocalization.Get("TermDefinition/OthersWorldSelectionView/VisitingCentralInTeleporting");}
			}
			public static string World {
				get {return ScriptLocalization.Get("TermDefinition/OthersWorldSelectionView/World");}
			}
			public static string WorldFilterInvalidatedInTeleporting {
				get {return ScriptLocalization.Get("TermDefinition/OthersWorldSelectionView/WorldFilterInvalidatedInTeleporting");}
			}
		}
		/// <summary>
		/// The payment messages are fetched at the moment the property is read, like every term
		/// here. A message shown after a store call reflects the lookup at that time, not at
		/// startup.
		/// </summary>
		public static class TermDefinition_PaymentController
		{
			public static string CouldNotGetStoreProducts {
				get {return ScriptLocalization.Get("TermDefinition/PaymentController/CouldNotGetStoreProducts");}
			}
			public static string FailedToSettlement {
				get {return ScriptLocalization.Get("TermDefinition/PaymentController/FailedToSettlement");}
			}
			/// <summary>
			/// The key's last part is "TimeoutForGetProductIds", exactly the property name. Its
			/// group is "PaymentController", taken from the class name after the underscore.
			/// </summary>
			public static string TimeoutForGetProductIds {
				get {return ScriptLocalization.Get("TermDefinition/PaymentController/TimeoutForGetProductIds");}
			}
			public static string WaitingForSettlementApproval {
				get {return ScriptLocalization.Get("TermDefinition/PaymentController/WaitingForSettlementApproval");}
			}
		}
		/// <summary>
		/// Classes holding a single term or two still follow the same pattern. The dialog name sits
		/// between "TermDefinition/" and the term name in the literal.
		/// </summary>
		public static class TermDefinition_PlayerMissionCompletionDialog
		{
			public static string DirectSendItem {
				get {return ScriptLocalization.Get("TermDefinition/PlayerMissionCompletionDialog/DirectSendItem");}
			}
			public static string Title {
				get {return ScriptLocalization.Get("TermDefinition/PlayerMissionCompletionDialog/Title");}
			}
		}
		public static class TermDefinition_PlayerMissionHeaderContent
		{
			public static string ReceiveAll {
				get {return ScriptLocalization.Get("TermDefinition/PlayerMissionHeaderContent/ReceiveAll");}
			}
		}
		public static class TermDefinition_PlayerMissionSelectionContent
		{
			public static string NoDailyPlayerMission {
				get {return ScriptLocalization.Get("TermDefinition/PlayerMissionSelectionContent/NoDailyPlayerMission");}
			}
		}
		public static class TermDefinition_PointShopConfirmationDialog
		{
			/// <summary>
			/// AfterExchange, AfterRelease, BeforeExchange and BeforeRelease are four separate
			/// keys. Showing a before and after pair means reading two properties, each with its
			/// own Get call.
			/// </summary>
			public static string AfterExchange {
				get {return ScriptLocalization.Get("TermDefinition/PointShopConfirmationDialog/AfterExchange");}
			}
			public static string AfterRelease {
				get {return ScriptLocalization.Get("TermDefinition/PointShopConfirmationDialog/AfterRelease");}
			}
			public static string BeforeExchange {
				get {return ScriptLocalization.Get("TermDefinition/PointShopConfirmationDialog/BeforeExchange");}
			}
			public static string BeforeRelease {
				get {return ScriptLocalization.Get("TermDefinition/PointShopConfirmationDialog/BeforeRelease");}
			}
			public static string ExchangeCount {
				get {return ScriptLocalization.Get("TermDefinition/PointShopConfirmationDialog/ExchangeCount");}
			}
			public static string ExchangeWithFollowingItem {
				get {return ScriptLocalization.Get("TermDefinition/PointShopConfirmationDialog/ExchangeWithFollowingItem");}
			}
			/// <summary>
			/// The release wording and the exchange wording use different keys. A confirmation that
			/// covers both actions needs both FollowingValiantWillBeReleased and
			/// ExchangeWithFollowingItem.
			/// </summary>
			public static string FollowingValiantWillBeReleased {
				get {return ScriptLocalization.Get("TermDefinition/PointShopConfirmationDialog/FollowingValiantWillBeReleased");}
			}
			public static string MedalExchangeConfirmation {
				get {return ScriptLocalization.Get("TermDefinition/PointShopConfirmationDialog/MedalExchangeConfirmation");}
			}
			public static string ValiantReleaseConfirmation {
				get {return ScriptLocalization.Get("TermDefinition/PointShopConfirmationDialog/ValiantReleaseConfirmation");}
			}
		}
		public static class TermDefinition_PointShopItemContent
		{
			public static string ExchangeTimes {
				get {return ScriptLocalization.Get("TermDefinition/PointShopItemContent/ExchangeTimes");}
			}
		}
		/// <summary>
		/// The two NotEnoughMedal properties differ only in the last part of their keys (ToExchange
		/// and ToUnlock). They resolve independently even though they share a prefix.
		/// </summary>
		public static class TermDefinition_PointShopPage
		{
			/// <summary>
			/// ExpiredErrorMessageFormat and ItemNotFoundFormat return raw translated text. Nothing
			/// here inserts values into it.
			/// </summary>
			public static string ExpiredErrorMessageFormat {
				get {return ScriptLocalization.Get("TermDefinition/PointShopPage/ExpiredErrorMessageFormat");}
			}
			public static string ItemNotFoundFormat {
				get {return ScriptLocalization.Get("TermDefinition/PointShopPage/ItemNotFoundFormat");}
			}
			public static string NotEnoughMedalRequiredToExchange {
				get {return ScriptLocalization.Get("TermDefinition/PointShopPage/NotEnoughMedalRequiredToExchange");}
			}
			public static string NotEnoughMedalRequiredToUnlock {
				get {return ScriptLocalization.Get("TermDefinition/PointShopPage/NotEnoughMedalRequiredToUnlock");}
			}
		}
		/// <summary>
		/// These are only display texts for the account dialog. No length, character or match rule
		/// is checked here, and any such check must live elsewhere.
		/// </summary>
		public static class TermDefinition_PortableAccountDialog
		{
			public static string AccountId {
				get {return ScriptLocalization.Get("TermDefinition/PortableAccountDialog/AccountId");}
			}
			public static string EnterAccountId {
				get {return ScriptLocalization.Get("TermDefinition/PortableAccountDialog/EnterAccountId");}
			}
			public static string EnteredPasswordDoesNotMatch {
				get {return ScriptLocalization.Get("TermDefinition/PortableAccountDialog/EnteredPasswordDoesNotMatch");}
			}
			public static string EnterPassword {
				get {return ScriptLocalization.Get("TermDefinition/PortableAccountDialog/EnterPassword");}
			}
			public static string IdAndPasswordCannotBeTheSameString {
				get {return ScriptLocalization.Get("TermDefinition/PortableAccountDialog/IdAndPasswordCannotBeTheSameString");}
			}
			/// <summary>
			/// The text behind IdMustBeCharactersLongFormat and PasswordMustBeCharactersLongFormat
			/// is returned as stored. No length number is put into it by this getter.
			/// </summary>
			public static string IdMustBeCharactersLongFormat {
				get {return ScriptLocalization.Get("TermDefinition/PortableAccountDialog/IdMustBeCharactersLongFormat");}
			}
			public static string Login {
				get {return ScriptLocalization.Get("TermDefinition/PortableAccountDialog/Login");}
			}
			public static string NewAccountId {
				get {return ScriptLocalization.Get("TermDefinition/PortableAccountDialog/NewAccountId");}
			}
			public static string NewPassword {
				get {return ScriptLocalization.Get("TermDefinition/PortableAccountDialog/NewPassword");}
			}
			public static string Password {
				get {return ScriptLocalization.Get("TermDefinition/PortableAccountDialog/Password");}
			}
			public static string PasswordConfirmation {
				get {return ScriptLocalization.Get("TermDefinition/PortableAccountDialog/PasswordConfirmation");}
			}
			public static string PasswordMustBeCharactersLongFormat {
				get {return ScriptLocalization.Get("TermDefinition/PortableAccountDialog/PasswordMustBeCharactersLongFormat");}
			}
			public static string PasswordMustIncludeAllDigitLowercaseUppercase {
				get {return ScriptLocalization.Get("TermDefinition/PortableAccountDialog/PasswordMustIncludeAllDigitLowercaseUppercase");}
			}
			public static string ReenterPassword {
				get {return ScriptLocalization.Get("TermDefinition/PortableAccountDialog/ReenterPassword");}
			}
			public static string SelectWorldToLogin {
				get {return ScriptLocalization.Get("TermDefinition/PortableAccountDialog/SelectWorldToLogin");}
			}
			public static string ThereAreCharactersThatCannotBeIncludedInId {
				get {return ScriptLocalization.Get("TermDefinition/PortableAccountDialog/ThereAreCharactersThatCannotBeIncludedInId");}
			}
			public static string ThereAreCharactersThatCannotBeIncludedInPassword {
				get {return ScriptLocalization.Get("TermDefinition/PortableAccountDialog/ThereAreCharactersThatCannotBeIncludedInPassword");}
			}
			/// <summary>
			/// This property has the longest name in the group, and its literal repeats it after
			/// "TermDefinition/PortableAccountDialog/". A typo in either part would point the
			/// lookup at a different term.
			/// </summary>
			public static string YouCanSelectOneAccountPerWorldWillBeSavedTimesInTotalFormat {
				get {return ScriptLocalization.Get("TermDefinition/PortableAccountDialog/YouCanSelectOneAccountPerWorldWillBeSavedTimesInTotalFormat");}
			}
		}
		public static class TermDefinition_PortableAccountHistoryContent
		{
			/// <summary>
			/// WorldFormat is the only term under "PortableAccountHistoryContent", so the class
			/// wraps one Get call.
			/// </summary>
			public static string WorldFormat {
				get {return ScriptLocalization.Get("TermDefinition/PortableAccountHistoryContent/WorldFormat");}
			}
		}
		public static class TermDefinition_PrisonPage
		{
			/// <summary>
			/// DummyValiant is read through Get like the other prison terms. The text it yields
			/// comes entirely from the translation source.
			/// </summary>
			public static string DummyValiant {
				get {return ScriptLocalization.Get("TermDefinition/PrisonPage/DummyValiant");}
			}
			public static string MaxLevelOfCapturedValiant {
				get {return ScriptLocalization.Get("TermDefinition/PrisonPage/MaxLevelOfCapturedValiant");}
			}
			public static string NoPrisonerFound {
				get {return ScriptLocalization.Get("TermDefinition/PrisonPage/NoPrisonerFound");}
			}
			public static string Prison {
				get {return ScriptLocalization.Get("TermDefinition/PrisonPage/Prison");}
			}
		}
		public static class TermDefinition_ProfileDialog
		{
			public static string BelongingAlliance {
				get {return ScriptLocalization.Get("TermDefinition/ProfileDialog/BelongingAlliance");}
			}
			/// <summary>
			/// Each ProfileDialog term is fetched on demand. A dialog that shows many stats makes
			/// one Get call per property it reads.
			/// </summary>
			public static string CannotInduceUserFromOtherWorld {
				get {return ScriptLocalization.Get("TermDefinition/ProfileDialog/CannotInduceUserFromOtherWorld");}
			}
			public static string LevelWithTagFormat {
				get {return ScriptLocalization.Get("TermDefinition/ProfileDialog/LevelWithTagFormat");}
			}
			public static string LossCount {
				get {return ScriptLocalization.Get("TermDefinition/ProfileDialog/LossCount");}
			}
			public static string MonsterSlain {
				get {return ScriptLocalization.Get("TermDefinition/ProfileDialog/MonsterSlain");}
			}
			public static string MonsterSlainRanking {
				get {return ScriptLocalization.Get("TermDefinition/ProfileDialog/MonsterSlainRanking");}
			}
			public static string PowerRanking {
				get {return ScriptLocalization.Get("TermDefinition/ProfileDialog/PowerRanking");}
			}
			public static string Profile {
				get {return ScriptLocalization.Get("TermDefinition/ProfileDialog/Profile");}
			}
			public static string Recruit {
				get {return ScriptLocalization.Get("TermDefinition/ProfileDialog/Recruit");}
			}
			public static string RecruitedFormat {
				get {return ScriptLocalization.Get("TermDefinition/ProfileDialog/RecruitedFormat");}
			}
			public static string TroopsKnockedOutByAttack {
				get {return ScriptLocalization.Get("TermDefinition/ProfileDialog/TroopsKnockedOutByAttack");}
			}
			/// <summary>
			/// The light mode counts use their own keys, separate from TroopsKnockedOutByAttack and
			/// TroopsKnockedOutByDefense. The key names differ in spelling, "Defence" here and
			/// "Defense" for the plain one, and each literal must be kept exactly as written.
			/// </summary>
			public static string TroopsKnockedOutByAttackAtLightMode {
				get {return ScriptLocalization.Get("TermDefinition/ProfileDialog/TroopsKnockedOutByAttackAtLightMode");}
			}
			public static string TroopsKnockedOutByDefenceAtLightMode {
				get {return ScriptLocalization.Get("TermDefinition/ProfileDialog/TroopsKnockedOutByDefenceAtLightMode");}
			}
			public static string TroopsKnockedOutByDefense {
				get {return ScriptLocalization.Get("TermDefinition/ProfileDialog/TroopsKnockedOutByDefense");}
			}
			public static string WinCount {
				get {return ScriptLocalization.Get("TermDefinition/ProfileDialog/WinCount");}
			}
		}
		public static class TermDefinition_ProfileEditingView
		{
			public static string Comment {
				get {return ScriptLocalization.Get("TermDefinition/ProfileEditingView/Comment");}
			}
			public static string CommentHasBeenUpdated {
				get {return ScriptLocalization.Get("TermDefinition/ProfileEditingView/CommentHasBeenUpdated");}
			}
			/// <summary>
			/// EditProfile is also declared in TermDefinition_OthersView. This one reads
			/// "ProfileEditingView/EditProfile", so the two labels can differ per screen.
			/// </summary>
			public static string EditProfile {
				get {return ScriptLocalization.Get("TermDefinition/ProfileEditingView/EditProfile");}
			}
			public static string Icon {
				get {return ScriptLocalization.Get("TermDefinition/ProfileEditingView/Icon");}
			}
			public static string PlayerName {
				get {return ScriptLocalization.Get("TermDefinition/ProfileEditingView/PlayerName");}
			}
			public static string UpdateComplete {
				get {return ScriptLocalization.Get("TermDefinition/ProfileEditingView/UpdateComplete");}
			}
		}
		public static class TermDefinition_ProfileEffectiveTitleAssignmentDialog
		{
			public static string ChooseKingdomTitle {
				get {return ScriptLocalization.Get("TermDefinition/ProfileEffectiveTitleAssignmentDialog/ChooseKingdomTitle");}
			}
		}
		/// <summary>
		/// AreYouOkToRegisterToBlacklistFormat and RegisteredToBlacklistFormat are separate terms
		/// for the question and the result. Both are returned without formatting.
		/// </summary>
		public static class TermDefinition_ProfileMenuDialog
		{
			public static string AddToBlacklist {
				get {return ScriptLocalization.Get("TermDefinition/ProfileMenuDialog/AddToBlacklist");}
			}
			public static string AdministrationMenu {
				get {return ScriptLocalization.Get("TermDefinition/ProfileMenuDialog/AdministrationMenu");}
			}
			public static string AreYouOkToRegisterToBlacklistFormat {
				get {return ScriptLocalization.Get("TermDefinition/ProfileMenuDialog/AreYouOkToRegisterToBlacklistFormat");}
			}
			public static string CannotAddToBlacklistAnyMore {
				get {return ScriptLocalization.Get("TermDefinition/ProfileMenuDialog/CannotAddToBlacklistAnyMore");}
			}
			public static string ChangeProfile {
				get {return ScriptLocalization.Get("TermDefinition/ProfileMenuDialog/ChangeProfile");}
			}
			public static string GiveKingdomTitle {
				get {return ScriptLocalization.Get("TermDefinition/ProfileMenuDialog/GiveKingdomTitle");}
			}
			public static string RegisteredToBlacklistFormat {
				get {return ScriptLocalization.Get("TermDefinition/ProfileMenuDialog/RegisteredToBlacklistFormat");}
			}
			public static string ThisPlayerIsAlreadyRegistered {
				get {return ScriptLocalization.Get("TermDefinition/ProfileMenuDialog/ThisPlayerIsAlreadyRegistered");}
			}
		}
		public static class TermDefinition_ProfileUserIconSelectionView
		{
			public static string NoIconFound {
				get {return ScriptLocalization.Get("TermDefinition/ProfileUserIconSelectionView/NoIconFound");}
			}
			public static string ProfileIcon {
				get {return ScriptLocalization.Get("TermDefinition/ProfileUserIconSelectionView/ProfileIcon");}
			}
			/// <summary>
			/// SetAsProfile, ProfileIcon and NoIconFound each read their own key under
			/// "ProfileUserIconSelectionView".
			/// </summary>
			public static string SetAsProfile {
				get {return ScriptLocalization.Get("TermDefinition/ProfileUserIconSelectionView/SetAsProfile");}
			}
		}
		public static class TermDefinition_QuestContent
		{
			/// <summary>
			/// CompleteExclamation and the Complete term in TermDefinition_QuestDetailDialog are
			/// distinct keys in different groups. Changing one does not change the other.
			/// </summary>
			public static string CompleteExclamation {
				get {return ScriptLocalization.Get("TermDefinition/QuestContent/CompleteExclamation");}
			}
		}
		public static class TermDefinition_QuestDetailDialog
		{
			public static string Complete {
				get {return ScriptLocalization.Get("TermDefinition/QuestDetailDialog/Complete");}
			}
		}
		public static class TermDefinition_QuestView
		{
			public static string NoQuestFound {
				get {return ScriptLocalization.Get("TermDefinition/QuestView/NoQuestFound");}
			}
		}
		public static class TermDefinition_RankingCategoryContent
		{
			public static string TopFormat {
				get {return ScriptLocalization.Get("TermDefinition/RankingCategoryContent/TopFormat");}
			}
		}
		public static class TermDefinition_RankingContent
		{
			public static string VisitingToColosseum {
				get {return ScriptLocalization.Get("TermDefinition/RankingContent/VisitingToColosseum");}
			}
		}
		public static class TermDefinition_RankingDetailView
		{
			public static string DataCollectionPeriod {
				get {return ScriptLocalization.Get("TermDefinition/RankingDetailView/DataCollectionPeriod");}
			}
			/// <summary>
			/// MyRank also exists in TermDefinition_RankingDialog, reading "RankingDialog/MyRank"
			/// instead of "RankingDetailView/MyRank". Which text appears depends on which class the
			/// caller names.
			/// </summary>
			public static string MyRank {
				get {return ScriptLocalization.Get("TermDefinition/RankingDetailView/MyRank");}
			}
		}
		public static class TermDefinition_RankingDialog
		{
			public static string InProcessing {
				get {return ScriptLocalization.Get("TermDefinition/RankingDialog/InProcessing");}
			}
			public static string MyRank {
				get {return ScriptLocalization.Get("TermDefinition/RankingDialog/MyRank");}
			}
			public static string OutsideRanking {
				get {return ScriptLocalization.Get("TermDefinition/RankingDialog/OutsideRanking");}
			}
		}
		/// <summary>
		/// Overall and OverallWithBrackets, and likewise Weekly and WeeklyWithBrackets, are
		/// separate keys. The bracketed form is its own translated string and is not built from the
		/// plain one here.
		/// </summary>
		public static class TermDefinition_RankingView
		{
			public static string All {
				get {return ScriptLocalization.Get("TermDefinition/RankingView/All");}
			}
			/// <summary>
			/// The property and its key keep the spelling "Indivisual". Renaming only the property
			/// keeps the lookup working; renaming only the literal changes the term that is read.
			/// </summary>
			public static string Indivisual {
				get {return ScriptLocalization.Get("TermDefinition/RankingView/Indivisual");}
			}
			public static string NoRankingFound {
				get {return ScriptLocalization.Get("TermDefinition/RankingView/NoRankingFound");}
			}
			public static string Overall {
				get {return ScriptLocalization.Get("TermDefinition/RankingView/Overall");}
			}
			public static string OverallWithBrackets {
				get {return ScriptLocalization.Get("TermDefinition/RankingView/OverallWithBrackets");}
			}
			public static string RankingFormat {
				get {return ScriptLocalization.Get("TermDefinition/RankingView/RankingFormat");}
			}
			public static string RankingWithinAlliance {
				get {return ScriptLocalization.Get("TermDefinition/RankingView/RankingWithinAlliance");}
			}
			public static string Weekly {
				get {return ScriptLocalization.Get("TermDefinition/RankingView/Weekly");}
			}
			public static string WeeklyWithBrackets {
				get {return ScriptLocalization.Get("TermDefinition/RankingView/WeeklyWithBrackets");}
			}
			public static string WithinAlliance {
				get {return ScriptLocalization.Get("TermDefinition/RankingView/WithinAlliance");}
			}
		}
		public static class TermDefinition_ReportBattleDetailContent
		{
			/// <summary>
			/// Defense is also declared in TermDefinition_ReportDetailBattleReportUserContent with
			/// the key "ReportDetailBattleReportUserContent/Defense". The two resolve
			/// independently.
			/// </summary>
			public static string Defense {
				get {return ScriptLocalization.Get("TermDefinition/ReportBattleDetailContent/Defense");}
			}
		}
		public static class TermDefinition_ReportBattleDetailStandbyContent
		{
			/// <summary>
			/// This key spells "Defence", and its group is the standby content class. Lookup uses
			/// the literal exactly as written.
			/// </summary>
			public static string DefencePendingSoldierCount {
				get {return ScriptLocalization.Get("TermDefinition/ReportBattleDetailStandbyContent/DefencePendingSoldierCount");}
			}
		}
		/// <summary>
		/// Survived, Lost, InjuredDamaged and DefeatedTroopsCount are four independent keys. A
		/// report row that shows all of them makes four Get calls.
		/// </summary>
		public static class TermDefinition_ReportBattleDetailUserContent
		{
			public static string DefeatedTroopsCount {
				get {return ScriptLocalization.Get("TermDefinition/ReportBattleDetailUserContent/DefeatedTroopsCount");}
			}
			public static string InjuredDamaged {
				get {return ScriptLocalization.Get("TermDefinition/ReportBattleDetailUserContent/InjuredDamaged");}
			}
			public static string Lost {
				get {return ScriptLocalization.Get("TermDefinition/ReportBattleDetailUserContent/Lost");}
			}
			public static string Survived {
				get {return ScriptLocalization.Get("TermDefinition/ReportBattleDetailUserContent/Survived");}
			}
		}
		public static class TermDefinition_ReportBattleDetailView
		{
			public static string BattleDetail {
				get {return ScriptLocalization.Get("TermDefinition/ReportBattleDetailView/BattleDetail");}
			}
		}
		public static class TermDefinition_ReportDetailBattleReportContent
		{
			public static string BattlesDetail {
				get {return ScriptLocalization.Get("TermDefinition/ReportDetailBattleReportContent/BattlesDetail");}
			}
			public static string DefencePendingSomeSoldiersDueToOverSoldierCapacityInDefense {
				get {return ScriptLocalization.Get("TermDefinition/ReportDetailBattleReportContent/DefencePendingSomeSoldiersDueToOverSoldierCapacityInDefense");}
			}
			/// <summary>
			/// GainedResources is also declared in TermDefinition_ReportDetailCollectionContent.
			/// Here it reads "ReportDetailBattleReportContent/GainedResources", so battle reports
			/// and collection reports can word it differently.
			/// </summary>
			public static string GainedResources {
				get {return ScriptLocalization.Get("TermDefinition/ReportDetailBattleReportContent/GainedResources");}
			}
			public static string RewardedItem {
				get {return ScriptLocalization.Get("TermDefinition/ReportDetailBattleReportContent/RewardedItem");}
			}
			public static string SinceThereWereNoSurvivorsUnableToObtainDetailedReport {
				get {return ScriptLocalization.Get("TermDefinition/ReportDetailBattleReportContent/SinceThereWereNoSurvivorsUnableToObtainDetailedReport");}
			}
			public static string TakenResources {
				get {return ScriptLocalization.Get("TermDefinition/ReportDetailBattleReportContent/TakenResources");}
			}
		}
		public static class TermDefinition_ReportDetailBattleReportUserContent
		{
			/// <summary>
			/// The user content terms, such as DamagedWeapon, LostWeapon and TotalDamage, are plain
			/// lookups. DamageFormat's text is returned without any value filled in.
			/// </summary>
			public static string DamagedWeapon {
				get {return ScriptLocalization.Get("TermDefinition/ReportDetailBattleReportUserContent/DamagedWeapon");}
			}
			public static string DamageFormat {
				get {return ScriptLocalization.Get("TermDefinition/ReportDetailBattleReportUserContent/DamageFormat");}
			}
			public static string Defense {
				get {return ScriptLocalization.Get("TermDefinition/ReportDetailBattleReportUserContent/Defense");}
			}
			public static string GainedHeroExp {
				get {return ScriptLocalization.Get("TermDefinition/ReportDetailBattleReportUserContent/GainedHeroExp");}
			}
			public static string LostPower {
				get {return ScriptLocalization.Get("TermDefinition/ReportDetailBattleReportUserContent/LostPower");}
			}
			public static string LostSoldiers {
				get {return ScriptLocalization.Get("TermDefinition/ReportDetailBattleReportUserContent/LostSoldiers");}
			}
			public static string LostWeapon {
				get {return ScriptLocalization.Get("TermDefinition/ReportDetailBattleReportUserContent/LostWeapon");}
			}
			public static string TotalDamage {
				get {return ScriptLocalization.Get("TermDefinition/ReportDetailBattleReportUserContent/TotalDamage");}
			}
			public static string TotalTroopsCount {
				get {return ScriptLocalization.Get("TermDefinition/ReportDetailBattleReportUserContent/TotalTroopsCount");}
			}
		}
		public static class TermDefinition_ReportDetailCollectionContent
		{
			/// <summary>
			/// The last group wraps two keys, "ReportDetailCollectionContent/GainedResources" and
			/// "ReportDetailCollectionContent/GainedReward". Both are fetched fresh on each read,
			/// like every term above.
			/// </summary>
			public static string GainedResources {
				get {return ScriptLocalization.Get("TermDefinition/ReportDetailCollectionContent/GainedResources");}
			}
			public static string GainedReward {
				get {return ScriptLocalization.Get("TermDefinition/ReportDetailCollectionContent/GainedReward");}
			}
		}
	}
}
