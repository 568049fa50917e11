/*
 * Exposes localized UI text as static read-only string properties, grouped into nested static
 * classes by screen, dialog or shared topic. Each getter passes one fixed key to Get and returns
 * the result unchanged. Every key has the form TermDefinition/<Group>/<Name>, where the middle
 * segment matches the nested class name after its TermDefinition_ prefix and the last segment
 * matches the property name. Callers can therefore write a checked member access such as
 * ScriptLocalization.TermDefinition_ValiantView.Status instead of a raw string. Nothing is cached,
 * no state is shared, and there is no call order to follow.
 */
namespace I2.Loc
{
	public static partial class ScriptLocalization
	{
		public static partial class TermDefinition_TermExtensions
		{
			/// <summary>
			/// Only the literal string decides which term is fetched, so renaming a property leaves
			/// its lookup unchanged, while editing the literal makes it ask Get for a different
			/// key. Properties follow their keys in alphabetical order with case ignored:
			/// AttackingEnemys sorts before AttackingEnemySoldiers because 'e' comes before 'o'
			/// once case is set aside. Keeping new entries in that order keeps each class easy to
			/// compare with the key list.
			/// </summary>
			public static string MarchTypeRallyMarshal { get { return Get("TermDefinition/TermExtensions/MarchTypeRallyMarshal"); } }
			/// <summary>
			/// Each getter calls Get on every read, so two reads of the same property can differ if
			/// Get returns something else in between, for example after a language switch, if Get's
			/// result depends on the current language.
			/// </summary>
			public static string MarchTypeReinforcement { get { return Get("TermDefinition/TermExtensions/MarchTypeReinforcement"); } }
			public static string MarchTypeTransport { get { return Get("TermDefinition/TermExtensions/MarchTypeTransport"); } }
			public static string MoveToWaitingTeleportPageWhenReturning { get { return Get("TermDefinition/TermExtensions/MoveToWaitingTeleportPageWhenReturning"); } }
			public static string MoveToWaitingTeleportPageWhenTeleporting { get { return Get("TermDefinition/TermExtensions/MoveToWaitingTeleportPageWhenTeleporting"); } }
			/// <summary>
			/// Ore, Stone and Wood are three unrelated keys in the same group. Nothing here maps a
			/// resource value to its text, so any code that chooses among them picks the property
			/// itself.
			/// </summary>
			public static string Ore { get { return Get("TermDefinition/TermExtensions/Ore"); } }
			/// <summary>
			/// Names ending in Format only mark the kind of text. The getter returns the stored
			/// term as is and inserts no values, so any placeholders are filled wherever the result
			/// is used.
			/// </summary>
			public static string OwnedCountFormat { get { return Get("TermDefinition/TermExtensions/OwnedCountFormat"); } }
			public static string PerHourFormat { get { return Get("TermDefinition/TermExtensions/PerHourFormat"); } }
			/// <summary>
			/// PeriodToPeriod has no Format suffix but is still returned raw. The getters never
			/// check whether a term holds placeholders.
			/// </summary>
			public static string PeriodToPeriod { get { return Get("TermDefinition/TermExtensions/PeriodToPeriod"); } }
			public static string PointShopCategoryTypeConsumable { get { return Get("TermDefinition/TermExtensions/PointShopCategoryTypeConsumable"); } }
			public static string PointShopCategoryTypeLimited { get { return Get("TermDefinition/TermExtensions/PointShopCategoryTypeLimited"); } }
			public static string PointShopCategoryTypeOther { get { return Get("TermDefinition/TermExtensions/PointShopCategoryTypeOther"); } }
			public static string ProduceFormat { get { return Get("TermDefinition/TermExtensions/ProduceFormat"); } }
			/// <summary>
			/// The three push notification modes are separate terms. A caller holding a mode value
			/// has to pick the matching property, because no getter here takes an argument.
			/// </summary>
			public static string PushNotificationEnabledModeAnyDayTime { get { return Get("TermDefinition/TermExtensions/PushNotificationEnabledModeAnyDayTime"); } }
			public static string PushNotificationEnabledModeAnyOff { get { return Get("TermDefinition/TermExtensions/PushNotificationEnabledModeAnyOff"); } }
			public static string PushNotificationEnabledModeAnyTime { get { return Get("TermDefinition/TermExtensions/PushNotificationEnabledModeAnyTime"); } }
			public static string RallyAttackSkinDescription { get { return Get("TermDefinition/TermExtensions/RallyAttackSkinDescription"); } }
			public static string RareMedal { get { return Get("TermDefinition/TermExtensions/RareMedal"); } }
			/// <summary>
			/// ReinforcementSoldiersCount and ReinforcementSquadCount differ only in the middle
			/// word and resolve to two separate terms. Choosing the wrong one compiles and runs but
			/// shows the other text.
			/// </summary>
			public static string ReinforcementSoldiersCount { get { return Get("TermDefinition/TermExtensions/ReinforcementSoldiersCount"); } }
			public static string ReinforcementSquadCount { get { return Get("TermDefinition/TermExtensions/ReinforcementSquadCount"); } }
			public static string ReinforcementTypeFormat { get { return Get("TermDefinition/TermExtensions/ReinforcementTypeFormat"); } }
			public static string RemainderVipActivationTime { get { return Get("TermDefinition/TermExtensions/RemainderVipActivationTime"); } }
			public static string RewardPlanTroopsSkinUnlockFormat { get { return Get("TermDefinition/TermExtensions/RewardPlanTroopsSkinUnlockFormat"); } }
			/// <summary>
			/// The RewardPlanType entries and the two RewardPlan...UnlockFormat entries share a
			/// prefix only by name. Keys nest just one level below TermDefinition, so all of them
			/// live under TermExtensions.
			/// </summary>
			public static string RewardPlanTypeExp { get { return Get("TermDefinition/TermExtensions/RewardPlanTypeExp"); } }
			public static string RewardPlanTypeFriendshipPoint { get { return Get("TermDefinition/TermExtensions/RewardPlanTypeFriendshipPoint"); } }
			public static string RewardPlanTypeUserIcon { get { return Get("TermDefinition/TermExtensions/RewardPlanTypeUserIcon"); } }
			public static string RewardPlanTypeValiantUnlock { get { return Get("TermDefinition/TermExtensions/RewardPlanTypeValiantUnlock"); } }
			public static string RewardPlanValiantSkinUnlockFormat { get { return Get("TermDefinition/TermExtensions/RewardPlanValiantSkinUnlockFormat"); } }
			public static string ScoutSkinDescription { get { return Get("TermDefinition/TermExtensions/ScoutSkinDescription"); } }
			/// <summary>
			/// The five SoldierCreateValidation keys are flat siblings, not a sub-group. Adding
			/// another validation message means adding another property with its own full literal
			/// here.
			/// </summary>
			public static string SoldierCreateValidationAlreadyInCreating { get { return Get("TermDefinition/TermExtensions/SoldierCreateValidationAlreadyInCreating"); } }
			public static string SoldierCreateValidationCapacityLimit { get { return Get("TermDefinition/TermExtensions/SoldierCreateValidationCapacityLimit"); } }
			public static string SoldierCreateValidationResourceDepletion { get { return Get("TermDefinition/TermExtensions/SoldierCreateValidationResourceDepletion"); } }
			public static string SoldierCreateValidationSoldier { get { return Get("TermDefinition/TermExtensions/SoldierCreateValidationSoldier"); } }
			public static string SoldierCreateValidationWeapon { get { return Get("TermDefinition/TermExtensions/SoldierCreateValidationWeapon"); } }
			public static string SoldierPower { get { return Get("TermDefinition/TermExtensions/SoldierPower"); } }
			public static string Stone { get { return Get("TermDefinition/TermExtensions/Stone"); } }
			public static string SuperRareMedal { get { return Get("TermDefinition/TermExtensions/SuperRareMedal"); } }
			/// <summary>
			/// The ThisWill... keys form a family of descriptions with no index. Their order in
			/// code follows the alphabetical key order, not any order in which a screen may list
			/// them.
			/// </summary>
			public static string ThisWillSenseEnemyAttack { get { return Get("TermDefinition/TermExtensions/ThisWillSenseEnemyAttack"); } }
			public static string ThisWillTellAttackingEnemysEstimatedTimeOfArrival { get { return Get("TermDefinition/TermExtensions/ThisWillTellAttackingEnemysEstimatedTimeOfArrival"); } }
			public static string ThisWillTellAttackingEnemySoldiersCompositionAndHeroLevel { get { return Get("TermDefinition/TermExtensions/ThisWillTellAttackingEnemySoldiersCompositionAndHeroLevel"); } }
			public static string ThisWillTellAttackingEnemySoldiersCount { get { return Get("TermDefinition/TermExtensions/ThisWillTellAttackingEnemySoldiersCount"); } }
			public static string ThisWillTellAttackingEnemysPlayerNameAndCoordinate { get { return Get("TermDefinition/TermExtensions/ThisWillTellAttackingEnemysPlayerNameAndCoordinate"); } }
			public static string ThisWillTellDefendingHero { get { return Get("TermDefinition/TermExtensions/ThisWillTellDefendingHero"); } }
			public static string ThisWillTellDefendingSquadCount { get { return Get("TermDefinition/TermExtensions/ThisWillTellDefendingSquadCount"); } }
			public static string ThisWillTellDefendingSquadDetail { get { return Get("TermDefinition/TermExtensions/ThisWillTellDefendingSquadDetail"); } }
			public static string ThisWillTellHowMuchResourceIsStored { get { return Get("TermDefinition/TermExtensions/ThisWillTellHowMuchResourceIsStored"); } }
			public static string ThisWillTellIfAttackingEnemyIsWithHero { get { return Get("TermDefinition/TermExtensions/ThisWillTellIfAttackingEnemyIsWithHero"); } }
			/// <summary>
			/// The key must match the stored term character for character. Correcting the spelling
			/// in the literal alone would make Get look up a key that may not exist.
			/// </summary>
			public static string ThisWillTellPlayerNameOfWhoSendedTheReinforcement { get { return Get("TermDefinition/TermExtensions/ThisWillTellPlayerNameOfWhoSendedTheReinforcement"); } }
			public static string ThisWillTellSoldierCountAndTypesOfReinforcementSquad { get { return Get("TermDefinition/TermExtensions/ThisWillTellSoldierCountAndTypesOfReinforcementSquad"); } }
			public static string ThisWillTellUsageStatusOfBoostItems { get { return Get("TermDefinition/TermExtensions/ThisWillTellUsageStatusOfBoostItems"); } }
			/// <summary>
			/// Like the other keys, this literal is compared as written. Renaming the property is
			/// enough to change how callers spell it without touching the term.
			/// </summary>
			public static string ThisWillTellWhatBuildingsAreContructed { get { return Get("TermDefinition/TermExtensions/ThisWillTellWhatBuildingsAreContructed"); } }
			/// <summary>
			/// The digit belongs to the key text. With no indexer, a caller holding a tier number
			/// must branch to TierType0 or TierType1 itself. A third tier needs a new property, and
			/// only if such a term exists.
			/// </summary>
			public static string TierType0 { get { return Get("TermDefinition/TermExtensions/TierType0"); } }
			public static string TierType1 { get { return Get("TermDefinition/TermExtensions/TierType1"); } }
			/// <summary>
			/// UntilDisappearFormat, UntilReleaseFormat and UntilSealFormat are three keys with
			/// parallel names. Each returns only its own raw text, so callers fill in any remaining
			/// time themselves.
			/// </summary>
			public static string UntilDisappearFormat { get { return Get("TermDefinition/TermExtensions/UntilDisappearFormat"); } }
			public static string UntilReleaseFormat { get { return Get("TermDefinition/TermExtensions/UntilReleaseFormat"); } }
			public static string UntilSealFormat { get { return Get("TermDefinition/TermExtensions/UntilSealFormat"); } }
			/// <summary>
			/// There are eleven ValiantAvailability entries, one per key. No method turns an
			/// availability value into text, so callers need the same set of branches and must add
			/// one when a new state term appears.
			/// </summary>
			public static string ValiantAvailabilityAvailable { get { return Get("TermDefinition/TermExtensions/ValiantAvailabilityAvailable"); } }
			/// <summary>
			/// This key's suffix is spelled Marshall. Lookups depend on the literal exactly as
			/// written, so search for the string as it stands when renaming.
			/// </summary>
			public static string ValiantAvailabilityCannotMarshall { get { return Get("TermDefinition/TermExtensions/ValiantAvailabilityCannotMarshall"); } }
			public static string ValiantAvailabilityCaptured { get { return Get("TermDefinition/TermExtensions/ValiantAvailabilityCaptured"); } }
			public static string ValiantAvailabilityDead { get { return Get("TermDefinition/TermExtensions/ValiantAvailabilityDead"); } }
			public static string ValiantAvailabilityGoBack { get { return Get("TermDefinition/TermExtensions/ValiantAvailabilityGoBack"); } }
			public static string ValiantAvailabilityLackEnergy { get { return Get("TermDefinition/TermExtensions/ValiantAvailabilityLackEnergy"); } }
			public static string ValiantAvailabilityLackMaxEnergy { get { return Get("TermDefinition/TermExtensions/ValiantAvailabilityLackMaxEnergy"); } }
			public static string ValiantAvailabilityOnCollection { get { return Get("TermDefinition/TermExtensions/ValiantAvailabilityOnCollection"); } }
			public static string ValiantAvailabilityOnMarch { get { return Get("TermDefinition/TermExtensions/ValiantAvailabilityOnMarch"); } }
			public static string ValiantAvailabilityRallyPreparation { get { return Get("TermDefinition/TermExtensions/ValiantAvailabilityRallyPreparation"); } }
			public static string ValiantAvailabilitySealed { get { return Get("TermDefinition/TermExtensions/ValiantAvailabilitySealed"); } }
			/// <summary>
			/// VipPoint under TermExtensions is not related in code to
			/// TermDefinition_VipBonusIndexedContent below. They share no members or keys.
			/// </summary>
			public static string VipPoint { get { return Get("TermDefinition/TermExtensions/VipPoint"); } }
			public static string WarResult { get { return Get("TermDefinition/TermExtensions/WarResult"); } }
			public static string Wood { get { return Get("TermDefinition/TermExtensions/Wood"); } }
		}
		/// <summary>
		/// Each nested class is independent and static. Adding a group means adding a class whose
		/// name repeats the key's middle segment after the TermDefinition_ prefix, following the
		/// pattern every group in this declaration uses.
		/// </summary>
		public static class TermDefinition_TermsOfServiceDialog
		{
			/// <summary>
			/// Agree and Disagree are separate terms, so each button text can be translated or
			/// changed without affecting the other.
			/// </summary>
			public static string Agree { get { return Get("TermDefinition/TermsOfServiceDialog/Agree"); } }
			public static string Disagree { get { return Get("TermDefinition/TermsOfServiceDialog/Disagree"); } }
			public static string TermsAgreement { get { return Get("TermDefinition/TermsOfServiceDialog/TermsAgreement"); } }
		}
		public static class TermDefinition_ThumbnailBase
		{
			/// <summary>
			/// A group can hold a single key. The class still exists only to supply the
			/// ThumbnailBase segment of the path.
			/// </summary>
			public static string BoostThumbnailDummyValiantFormat { get { return Get("TermDefinition/ThumbnailBase/BoostThumbnailDummyValiantFormat"); } }
		}
		public static class TermDefinition_TransmigrateConfirmDialog
		{
			/// <summary>
			/// Four of the transmigrate keys end in Format and are returned without substitution,
			/// like every other getter here.
			/// </summary>
			public static string LastConfirmationFormat { get { return Get("TermDefinition/TransmigrateConfirmDialog/LastConfirmationFormat"); } }
			public static string LastNoticeFormat { get { return Get("TermDefinition/TransmigrateConfirmDialog/LastNoticeFormat"); } }
			public static string PreviousConfirmationFormat { get { return Get("TermDefinition/TransmigrateConfirmDialog/PreviousConfirmationFormat"); } }
			public static string PreviousNoticeFormat { get { return Get("TermDefinition/TransmigrateConfirmDialog/PreviousNoticeFormat"); } }
			public static string Transmigrate { get { return Get("TermDefinition/TransmigrateConfirmDialog/Transmigrate"); } }
			/// <summary>
			/// The three Unusable... keys and the one Usable... key each name one condition.
			/// Nothing here checks a condition; it only supplies the text a caller chooses to show.
			/// </summary>
			public static string UnusableTransmigrateTeleportHasAlliance { get { return Get("TermDefinition/TransmigrateConfirmDialog/UnusableTransmigrateTeleportHasAlliance"); } }
			public static string UnusableTransmigrateTeleportInMarching { get { return Get("TermDefinition/TransmigrateConfirmDialog/UnusableTransmigrateTeleportInMarching"); } }
			public static string UnusableTransmigrateTeleportMissingValiantHero { get { return Get("TermDefinition/TransmigrateConfirmDialog/UnusableTransmigrateTeleportMissingValiantHero"); } }
			public static string UsableTransmigrateTeleportOnlyHomeWorld { get { return Get("TermDefinition/TransmigrateConfirmDialog/UsableTransmigrateTeleportOnlyHomeWorld"); } }
		}
		public static class TermDefinition_TreasureBoxInventoryConfirmationContent
		{
			/// <summary>
			/// WouldYouLikeToOpenTimesFormat comes back as stored. Any count is inserted after the
			/// call, not by Get here.
			/// </summary>
			public static string WouldYouLikeToOpenTimesFormat { get { return Get("TermDefinition/TreasureBoxInventoryConfirmationContent/WouldYouLikeToOpenTimesFormat"); } }
		}
		public static class TermDefinition_TreasureBoxInventoryView
		{
			/// <summary>
			/// NoChestFound is a plain term with no Format suffix.
			/// </summary>
			public static string NoChestFound { get { return Get("TermDefinition/TreasureBoxInventoryView/NoChestFound"); } }
		}
		public static class TermDefinition_TroopsSkinSelectionPage
		{
			/// <summary>
			/// The four skin-selection labels are independent keys under TroopsSkinSelectionPage.
			/// ScoutSkinDescription and RallyAttackSkinDescription sit in TermExtensions and are
			/// different terms.
			/// </summary>
			public static string Collection { get { return Get("TermDefinition/TroopsSkinSelectionPage/Collection"); } }
			public static string GoOrReinforcementOrRallyMarshal { get { return Get("TermDefinition/TroopsSkinSelectionPage/GoOrReinforcementOrRallyMarshal"); } }
			public static string RallyAttack { get { return Get("TermDefinition/TroopsSkinSelectionPage/RallyAttack"); } }
			public static string Scout { get { return Get("TermDefinition/TroopsSkinSelectionPage/Scout"); } }
		}
		public static class TermDefinition_TroopsSuiteConfigPage
		{
			/// <summary>
			/// AreYouOkOverwriting and ConfirmOverwrite are two distinct keys in one group.
			/// Swapping them still compiles, so check each call site by name.
			/// </summary>
			public static string AreYouOkOverwriting { get { return Get("TermDefinition/TroopsSuiteConfigPage/AreYouOkOverwriting"); } }
			public static string CanNotSaveIllegalSoldierQuantity { get { return Get("TermDefinition/TroopsSuiteConfigPage/CanNotSaveIllegalSoldierQuantity"); } }
			public static string ChangeSuiteButNotSavedData { get { return Get("TermDefinition/TroopsSuiteConfigPage/ChangeSuiteButNotSavedData"); } }
			public static string ConfirmOverwrite { get { return Get("TermDefinition/TroopsSuiteConfigPage/ConfirmOverwrite"); } }
			public static string LeavePageButNotSavedData { get { return Get("TermDefinition/TroopsSuiteConfigPage/LeavePageButNotSavedData"); } }
			public static string Save { get { return Get("TermDefinition/TroopsSuiteConfigPage/Save"); } }
			/// <summary>
			/// SoldierQuantityBoostSetting and SoldierQuantitySetting differ by one word and are
			/// separate terms; the Boost one sorts first because 'B' comes before 'S'.
			/// </summary>
			public static string SoldierQuantityBoostSetting { get { return Get("TermDefinition/TroopsSuiteConfigPage/SoldierQuantityBoostSetting"); } }
			public static string SoldierQuantitySetting { get { return Get("TermDefinition/TroopsSuiteConfigPage/SoldierQuantitySetting"); } }
			public static string TroopsSuite { get { return Get("TermDefinition/TroopsSuiteConfigPage/TroopsSuite"); } }
			public static string ValiantSetting { get { return Get("TermDefinition/TroopsSuiteConfigPage/ValiantSetting"); } }
		}
		public static class TermDefinition_UserSearchDialog
		{
			/// <summary>
			/// The two UserSearchDialog keys and the single UserSearchDialogContent key are in
			/// different groups. UserSearchDialogContent.Add and UserSearchDialog.AddDestination do
			/// not share a term.
			/// </summary>
			public static string AddDestination { get { return Get("TermDefinition/UserSearchDialog/AddDestination"); } }
			public static string CouldNotFindThePlayer { get { return Get("TermDefinition/UserSearchDialog/CouldNotFindThePlayer"); } }
		}
		public static class TermDefinition_UserSearchDialogContent
		{
			public static string Add { get { return Get("TermDefinition/UserSearchDialogContent/Add"); } }
		}
		public static class TermDefinition_ValiantCapturedPage
		{
			/// <summary>
			/// The ValiantCapturedPage labels are plain terms. ToRelease and ToSeal resolve
			/// independently of the UntilReleaseFormat and UntilSealFormat keys in TermExtensions.
			/// </summary>
			public static string Capturer { get { return Get("TermDefinition/ValiantCapturedPage/Capturer"); } }
			public static string DuringCapturedTime { get { return Get("TermDefinition/ValiantCapturedPage/DuringCapturedTime"); } }
			public static string ToRelease { get { return Get("TermDefinition/ValiantCapturedPage/ToRelease"); } }
			public static string ToSeal { get { return Get("TermDefinition/ValiantCapturedPage/ToSeal"); } }
		}
		public static class TermDefinition_ValiantConfirmationView
		{
			/// <summary>
			/// HeroAbility and NotLearned also appear in TermDefinition_ValiantStatusInfoContent
			/// with different keys. The two screens read separate terms that may hold different
			/// text.
			/// </summary>
			public static string HeroAbility { get { return Get("TermDefinition/ValiantConfirmationView/HeroAbility"); } }
			public static string NotLearned { get { return Get("TermDefinition/ValiantConfirmationView/NotLearned"); } }
		}
		public static class TermDefinition_ValiantEquipmentSuiteMenuDialog
		{
			/// <summary>
			/// DialogTitle is the only key of ValiantEquipmentSuiteMenuDialog.
			/// </summary>
			public static string DialogTitle { get { return Get("TermDefinition/ValiantEquipmentSuiteMenuDialog/DialogTitle"); } }
		}
		public static class TermDefinition_ValiantEquipmentSuiteSwapPage
		{
			/// <summary>
			/// PageTitle here and in ValiantEquipmentSuiteSymbolSelectionPage are different keys.
			/// The class qualifier decides which one a caller gets.
			/// </summary>
			public static string PageTitle { get { return Get("TermDefinition/ValiantEquipmentSuiteSwapPage/PageTitle"); } }
			public static string SwapSuite { get { return Get("TermDefinition/ValiantEquipmentSuiteSwapPage/SwapSuite"); } }
		}
		public static class TermDefinition_ValiantEquipmentSuiteSymbolSelectionPage
		{
			/// <summary>
			/// The six symbol-selection keys are flat labels. Foundation, MonsterSlain and War have
			/// no shared prefix, so nothing here groups them apart from the page label keys.
			/// </summary>
			public static string EquipmentAbilitySummary { get { return Get("TermDefinition/ValiantEquipmentSuiteSymbolSelectionPage/EquipmentAbilitySummary"); } }
			public static string Foundation { get { return Get("TermDefinition/ValiantEquipmentSuiteSymbolSelectionPage/Foundation"); } }
			public static string MonsterSlain { get { return Get("TermDefinition/ValiantEquipmentSuiteSymbolSelectionPage/MonsterSlain"); } }
			public static string PageTitle { get { return Get("TermDefinition/ValiantEquipmentSuiteSymbolSelectionPage/PageTitle"); } }
			public static string SymbolSelection { get { return Get("TermDefinition/ValiantEquipmentSuiteSymbolSelectionPage/SymbolSelection"); } }
			public static string War { get { return Get("TermDefinition/ValiantEquipmentSuiteSymbolSelectionPage/War"); } }
		}
		public static class TermDefinition_ValiantEquipmentSuiteToggleContent
		{
			/// <summary>
			/// SuiteNameFormat is returned raw like the other Format keys.
			/// </summary>
			public static string SuiteNameFormat { get { return Get("TermDefinition/ValiantEquipmentSuiteToggleContent/SuiteNameFormat"); } }
		}
		public static partial class TermDefinition_ValiantFriendshipPointStoryPage
		{
			/// <summary>
			/// Unlike most neighboring classes this one is declared partial, so any member added to
			/// the same class in another declaration must not reuse these property names.
			/// </summary>
			public static string AddSeparator { get { return Get("TermDefinition/ValiantFriendshipPointStoryPage/AddSeparator"); } }
			public static string NeedFriendshipLevelConfirmConditionFormat { get { return Get("TermDefinition/ValiantFriendshipPointStoryPage/NeedFriendshipLevelConfirmConditionFormat"); } }
			public static string SeeStoryConditionFormat { get { return Get("TermDefinition/ValiantFriendshipPointStoryPage/SeeStoryConditionFormat"); } }
			public static string StoriesNotFound { get { return Get("TermDefinition/ValiantFriendshipPointStoryPage/StoriesNotFound"); } }
		}
		public static class TermDefinition_ValiantFriendshipPointStoryReleaseDialog
		{
			/// <summary>
			/// HasBeenUnlockedFormat is the only key of its dialog group and is not formatted here.
			/// </summary>
			public static string HasBeenUnlockedFormat { get { return Get("TermDefinition/ValiantFriendshipPointStoryReleaseDialog/HasBeenUnlockedFormat"); } }
		}
		public static class TermDefinition_ValiantFriendshipPointStoryView
		{
			/// <summary>
			/// UnlockCondition is the last segment of three different keys, in
			/// ValiantFriendshipPointStoryView, ValiantSelectionView and
			/// ValiantStatusCoreAbilityConditionContent, and each class fetches its own term.
			/// </summary>
			public static string UnlockCondition { get { return Get("TermDefinition/ValiantFriendshipPointStoryView/UnlockCondition"); } }
		}
		public static class TermDefinition_ValiantLevelupConfirmDialog
		{
			public static string GainedSkillPoint { get { return Get("TermDefinition/ValiantLevelupConfirmDialog/GainedSkillPoint"); } }
			public static string LevelUpExclamationPoint { get { return Get("TermDefinition/ValiantLevelupConfirmDialog/LevelUpExclamationPoint"); } }
			/// <summary>
			/// MaxInParenthesis is a separate term, so any parentheses shown come from the stored
			/// text, not from code here.
			/// </summary>
			public static string MaxInParenthesis { get { return Get("TermDefinition/ValiantLevelupConfirmDialog/MaxInParenthesis"); } }
		}
		public static class TermDefinition_ValiantMovieSelectionDialog
		{
			/// <summary>
			/// The 2 in Opening2MovieTitle and Promotion2MovieTitle is part of the key. These keys
			/// sort before OpeningMovieTitle and PromotionMovieTitle because '2' comes before 'M'.
			/// </summary>
			public static string Opening2MovieTitle { get { return Get("TermDefinition/ValiantMovieSelectionDialog/Opening2MovieTitle"); } }
			public static string OpeningMovieTitle { get { return Get("TermDefinition/ValiantMovieSelectionDialog/OpeningMovieTitle"); } }
			public static string Promotion2MovieTitle { get { return Get("TermDefinition/ValiantMovieSelectionDialog/Promotion2MovieTitle"); } }
			public static string PromotionMovieTitle { get { return Get("TermDefinition/ValiantMovieSelectionDialog/PromotionMovieTitle"); } }
			public static string TitleText { get { return Get("TermDefinition/ValiantMovieSelectionDialog/TitleText"); } }
		}
		public static class TermDefinition_ValiantSealedPage
		{
			/// <summary>
			/// SummonAgain is the single key of ValiantSealedPage.
			/// </summary>
			public static string SummonAgain { get { return Get("TermDefinition/ValiantSealedPage/SummonAgain"); } }
		}
		public static class TermDefinition_ValiantSelectionPage
		{
			/// <summary>
			/// HeroStorySelection and Movie are plain labels in ValiantSelectionPage, separate from
			/// ValiantMovieSelectionDialog's TitleText.
			/// </summary>
			public static string HeroStorySelection { get { return Get("TermDefinition/ValiantSelectionPage/HeroStorySelection"); } }
			public static string Movie { get { return Get("TermDefinition/ValiantSelectionPage/Movie"); } }
		}
		public static class TermDefinition_ValiantSelectionView
		{
			/// <summary>
			/// This UnlockCondition shares only its last segment with the other two UnlockCondition
			/// keys. ValiantUnlock sits next to it in the same group.
			/// </summary>
			public static string UnlockCondition { get { return Get("TermDefinition/ValiantSelectionView/UnlockCondition"); } }
			public static string ValiantUnlock { get { return Get("TermDefinition/ValiantSelectionView/ValiantUnlock"); } }
		}
		public static class TermDefinition_ValiantSkillTreeDetailDialog
		{
			/// <summary>
			/// PointFormat is returned as stored. Any point number is inserted by the caller.
			/// </summary>
			public static string PointFormat { get { return Get("TermDefinition/ValiantSkillTreeDetailDialog/PointFormat"); } }
		}
		public static class TermDefinition_ValiantSkillTreeView
		{
			/// <summary>
			/// Reset is the only key of ValiantSkillTreeView.
			/// </summary>
			public static string Reset { get { return Get("TermDefinition/ValiantSkillTreeView/Reset"); } }
		}
		public static class TermDefinition_ValiantSkinSelectionPage
		{
			/// <summary>
			/// ValiantSkinSelection is the only key of ValiantSkinSelectionPage.
			/// </summary>
			public static string ValiantSkinSelection { get { return Get("TermDefinition/ValiantSkinSelectionPage/ValiantSkinSelection"); } }
		}
		public static class TermDefinition_ValiantStatusBonusCategoryContent
		{
			/// <summary>
			/// Bonus is also a key under ValiantStatusView. The two are separate terms reached
			/// through different classes.
			/// </summary>
			public static string Bonus { get { return Get("TermDefinition/ValiantStatusBonusCategoryContent/Bonus"); } }
		}
		public static class TermDefinition_ValiantStatusCoreAbilityConditionContent
		{
			/// <summary>
			/// Condition and UnlockCondition are two keys in one group, and this UnlockCondition is
			/// separate from the ones in the view classes.
			/// </summary>
			public static string Condition { get { return Get("TermDefinition/ValiantStatusCoreAbilityConditionContent/Condition"); } }
			public static string UnlockCondition { get { return Get("TermDefinition/ValiantStatusCoreAbilityConditionContent/UnlockCondition"); } }
		}
		public static class TermDefinition_ValiantStatusCoreAbilityConditionContentModel
		{
			/// <summary>
			/// ValiantStatusCoreAbilityConditionContentModel is its own path segment, distinct from
			/// ValiantStatusCoreAbilityConditionContent above, even though one name extends the
			/// other.
			/// </summary>
			public static string UnlockConditionFormat { get { return Get("TermDefinition/ValiantStatusCoreAbilityConditionContentModel/UnlockConditionFormat"); } }
		}
		public static class TermDefinition_ValiantStatusInfoContent
		{
			/// <summary>
			/// CannotIncreaseFriendshipFurther sits with this group's own HeroAbility and
			/// NotLearned terms, which are independent of the ValiantConfirmationView keys of the
			/// same names.
			/// </summary>
			public static string CannotIncreaseFriendshipFurther { get { return Get("TermDefinition/ValiantStatusInfoContent/CannotIncreaseFriendshipFurther"); } }
			public static string HeroAbility { get { return Get("TermDefinition/ValiantStatusInfoContent/HeroAbility"); } }
			public static string NotLearned { get { return Get("TermDefinition/ValiantStatusInfoContent/NotLearned"); } }
		}
		public static class TermDefinition_ValiantStatusView
		{
			/// <summary>
			/// The four ValiantStatusView labels are separate from the similarly named terms in
			/// ValiantStatusBonusCategoryContent and ValiantStatusInfoContent.
			/// </summary>
			public static string Bonus { get { return Get("TermDefinition/ValiantStatusView/Bonus"); } }
			public static string CoreAbility { get { return Get("TermDefinition/ValiantStatusView/CoreAbility"); } }
			public static string HeroStatus { get { return Get("TermDefinition/ValiantStatusView/HeroStatus"); } }
			public static string Profile { get { return Get("TermDefinition/ValiantStatusView/Profile"); } }
		}
		public static class TermDefinition_ValiantUnlockInfoDialog
		{
			/// <summary>
			/// GoToChargeCoinShop and GoToPointShop are label terms only. Nothing here opens a
			/// shop.
			/// </summary>
			public static string GoToChargeCoinShop { get { return Get("TermDefinition/ValiantUnlockInfoDialog/GoToChargeCoinShop"); } }
			public static string GoToPointShop { get { return Get("TermDefinition/ValiantUnlockInfoDialog/GoToPointShop"); } }
		}
		public static class TermDefinition_ValiantView
		{
			/// <summary>
			/// The two ConfirmEquipmentSuite keys and the one ConfirmTroopsSuite key are separate
			/// terms, so there is no troops-suite title key in this group to pair with its
			/// description.
			/// </summary>
			public static string ConfirmEquipmentSuiteUnlockConditionDescription { get { return Get("TermDefinition/ValiantView/ConfirmEquipmentSuiteUnlockConditionDescription"); } }
			public static string ConfirmEquipmentSuiteUnlockConditionTitle { get { return Get("TermDefinition/ValiantView/ConfirmEquipmentSuiteUnlockConditionTitle"); } }
			public static string ConfirmTroopsSuiteUnlockConditionDescription { get { return Get("TermDefinition/ValiantView/ConfirmTroopsSuiteUnlockConditionDescription"); } }
			public static string Status { get { return Get("TermDefinition/ValiantView/Status"); } }
			/// <summary>
			/// This long name is used exactly as spelled in the key, and a caller gets the text
			/// only by this exact property.
			/// </summary>
			public static string YouAreUnableToFightCannotStartMarchUntilLifeFullyRecovers { get { return Get("TermDefinition/ValiantView/YouAreUnableToFightCannotStartMarchUntilLifeFullyRecovers"); } }
		}
		public static class TermDefinition_VipBonusIndexedContent
		{
			/// <summary>
			/// The VipBonusIndexedContent group has six keys, and every getter takes no index. Any
			/// choice by position is made outside these getters.
			/// </summary>
			public static string AutoRepeatAttackForSelfSummonedFieldBoss { get { return Get("TermDefinition/VipBonusIndexedContent/AutoRepeatAttackForSelfSummonedFieldBoss"); } }
			public static string AutoRepeatAttackForUniqueFieldBoss { get { return Get("TermDefinition/VipBonusIndexedContent/AutoRepeatAttackForUniqueFieldBoss"); } }
			/// <summary>
			/// DailyQuantityFormat is the one Format key in its group and is returned without any
			/// quantity filled in.
			/// </summary>
			public static string DailyQuantityFormat { get { return Get("TermDefinition/VipBonusIndexedContent/DailyQuantityFormat"); } }
			public static string OpenAllAllianceGift { get { return Get("TermDefinition/VipBonusIndexedContent/OpenAllAllianceGift"); } }
			/// <summary>
			/// RecommendFieldBoss and RecommendSameTypeFieldBoss are distinct terms that differ
			/// only by SameType in the name.
			/// </summary>
			public static string RecommendFieldBoss { get { return Get("TermDefinition/VipBonusIndexedContent/RecommendFieldBoss"); } }
			public static string RecommendSameTypeFieldBoss { get { return Get("TermDefinition/VipBonusIndexedContent/RecommendSameTypeFieldBoss"); } }
		}
	}
}
