/*
 * Exposes localized interface text as read-only static properties, grouped into nested static
 * classes inside ScriptLocalization. Every property builds its lookup key from three
 * slash-separated parts: the literal TermDefinition, the nested class name after its underscore,
 * and the property name. It then returns whatever ScriptLocalization.Get gives for that key.
 * Nothing here keeps state, so each read is a fresh lookup and no call order is required. The
 * nested classes only scope names, which lets the same property name appear under several groups,
 * each with its own key.
 */
namespace I2.Loc
{
	public static partial class ScriptLocalization
	{
		/// <summary>
		/// The nested static class only scopes its properties and cannot be instantiated. Callers
		/// reach the text through the full path, such as
		/// ScriptLocalization.TermDefinition_FieldMarchValiantContent.Participate. The part of the
		/// class name after the underscore is repeated as the middle segment of every key inside
		/// it.
		/// </summary>
		public static class TermDefinition_FieldMarchValiantContent
		{
			/// <summary>
			/// The key is a hand-written literal and is not derived from the property. Group
			/// FieldMarchValiantContent plus name
			/// CannotJoinBecauseOfWouldYouLikeToRecoverLifeFormat gives
			/// TermDefinition/FieldMarchValiantContent/CannotJoinBecauseOfWouldYouLikeToRecoverLifeFormat.
			/// Renaming the property leaves the lookup unchanged. Editing the string makes Get look
			/// up a term under the new path instead.
			/// </summary>
			public static string CannotJoinBecauseOfWouldYouLikeToRecoverLifeFormat { get{ return ScriptLocalization.Get ("TermDefinition/FieldMarchValiantContent/CannotJoinBecauseOfWouldYouLikeToRecoverLifeFormat"); } }
			/// <summary>
			/// There is no setter and no backing field, so the property cannot be assigned and
			/// stores nothing; every read calls Get again. A caller that saves the returned string
			/// in its own field keeps that text, even if Get would later return something
			/// different.
			/// </summary>
			public static string Participate { get{ return ScriptLocalization.Get ("TermDefinition/FieldMarchValiantContent/Participate"); } }
		}
		/// <summary>
		/// Destination and Retreat also appear in TermDefinition_OperationContent. Because they
		/// live in different nested classes they are separate members. Their keys differ in the
		/// middle segment, so each group's term can carry its own translation.
		/// </summary>
		public static class TermDefinition_FieldMovableObjectDialog
		{
			/// <summary>
			/// Resolves TermDefinition/FieldMovableObjectDialog/Destination, not the
			/// TermDefinition/OperationContent/Destination key used by the same-named property
			/// further down. Swapping one reference for the other changes which term is shown, even
			/// though the code still compiles.
			/// </summary>
			public static string Destination { get{ return ScriptLocalization.Get ("TermDefinition/FieldMovableObjectDialog/Destination"); } }
			public static string Retreat { get{ return ScriptLocalization.Get ("TermDefinition/FieldMovableObjectDialog/Retreat"); } }
			public static string SpeedUp { get{ return ScriptLocalization.Get ("TermDefinition/FieldMovableObjectDialog/SpeedUp"); } }
		}
		/// <summary>
		/// A group may hold a single term and the pattern does not change with size. Adding a term
		/// means adding one more getter whose literal repeats this class's segment, here FieldPage,
		/// between TermDefinition and the new name.
		/// </summary>
		public static class TermDefinition_FieldPage
		{
			public static string FailedToLoadFieldInformationMovingToYourBase { get{ return ScriptLocalization.Get ("TermDefinition/FieldPage/FailedToLoadFieldInformationMovingToYourBase"); } }
		}
		public static class TermDefinition_FieldPositionNavigatableDialog
		{
			/// <summary>
			/// Names ending in Format keep that suffix inside the key too, as in
			/// TermDefinition/FieldPositionNavigatableDialog/BookmarkFormat. The getter supplies
			/// only the key and no values, so nothing in this code fills in any placeholders the
			/// returned text may hold.
			/// </summary>
			public static string BookmarkFormat { get{ return ScriptLocalization.Get ("TermDefinition/FieldPositionNavigatableDialog/BookmarkFormat"); } }
			public static string CopyToClipboardFormat { get{ return ScriptLocalization.Get ("TermDefinition/FieldPositionNavigatableDialog/CopyToClipboardFormat"); } }
			public static string MoveToFormat { get{ return ScriptLocalization.Get ("TermDefinition/FieldPositionNavigatableDialog/MoveToFormat"); } }
			public static string OperationOnFormat { get{ return ScriptLocalization.Get ("TermDefinition/FieldPositionNavigatableDialog/OperationOnFormat"); } }
		}
		/// <summary>
		/// The Model suffix on the class name is carried into the key segment, giving paths such as
		/// TermDefinition/FieldPositionSendDialogModel/ShareCoordinateInChat. Dropping the suffix
		/// from the class name alone would leave the literals unchanged and out of step with the
		/// class.
		/// </summary>
		public static class TermDefinition_FieldPositionSendDialogModel
		{
			public static string ShareCoordinateInChat { get{ return ScriptLocalization.Get ("TermDefinition/FieldPositionSendDialogModel/ShareCoordinateInChat"); } }
			/// <summary>
			/// Long names are kept verbatim, so the property name and the last key segment match
			/// character for character. Shortening only the property keeps the lookup as it is.
			/// Shortening only the literal makes Get search under a different path.
			/// </summary>
			public static string WillShareThisCoordinateWithAllianceMemberMessageWillBeSentToAllianceChat { get{ return ScriptLocalization.Get ("TermDefinition/FieldPositionSendDialogModel/WillShareThisCoordinateWithAllianceMemberMessageWillBeSentToAllianceChat"); } }
		}
		/// <summary>
		/// The nine getters here are independent of one another. Their order has no effect on any
		/// lookup, so a new term can be added anywhere in the class as long as its name is unique
		/// within it.
		/// </summary>
		public static class TermDefinition_FieldRallyAttackPromotionDialog
		{
			public static string AttackPreparation { get{ return ScriptLocalization.Get ("TermDefinition/FieldRallyAttackPromotionDialog/AttackPreparation"); } }
			public static string CannotRallyAttackBecauseRalliedSoldierCountIsZeroRallyingSoliderCountCanBeIncreasedByLevelingUpMilitaryOffice { get{ return ScriptLocalization.Get ("TermDefinition/FieldRallyAttackPromotionDialog/CannotRallyAttackBecauseRalliedSoldierCountIsZeroRallyingSoliderCountCanBeIncreasedByLevelingUpMilitaryOffice"); } }
			public static string CongregateDuration { get{ return ScriptLocalization.Get ("TermDefinition/FieldRallyAttackPromotionDialog/CongregateDuration"); } }
			public static string MaxCongregation { get{ return ScriptLocalization.Get ("TermDefinition/FieldRallyAttackPromotionDialog/MaxCongregation"); } }
			public static string MaxSoliderCount { get{ return ScriptLocalization.Get ("TermDefinition/FieldRallyAttackPromotionDialog/MaxSoliderCount"); } }
			public static string MaxSquadCount { get{ return ScriptLocalization.Get ("TermDefinition/FieldRallyAttackPromotionDialog/MaxSquadCount"); } }
			public static string NotEnoughRequiredResource { get{ return ScriptLocalization.Get ("TermDefinition/FieldRallyAttackPromotionDialog/NotEnoughRequiredResource"); } }
			public static string RequiredResource { get{ return ScriptLocalization.Get ("TermDefinition/FieldRallyAttackPromotionDialog/RequiredResource"); } }
			public static string SetTheTimeToCallForParticipatingMemberOfRallyAttack { get{ return ScriptLocalization.Get ("TermDefinition/FieldRallyAttackPromotionDialog/SetTheTimeToCallForParticipatingMemberOfRallyAttack"); } }
		}
		/// <summary>
		/// This class has its own segment, FieldRallyAttackPromotionDurationContent, separate from
		/// the similarly named dialog group above. Moving the getter into that dialog class would
		/// not change its key, because the string is a literal, and the class segment and key would
		/// then disagree.
		/// </summary>
		public static class TermDefinition_FieldRallyAttackPromotionDurationContent
		{
			/// <summary>
			/// The text comes back unfilled, and no minute value reaches this code. Whatever number
			/// the caller shows must be combined with the returned text outside this getter.
			/// </summary>
			public static string ForMinutesFormat { get{ return ScriptLocalization.Get ("TermDefinition/FieldRallyAttackPromotionDurationContent/ForMinutesFormat"); } }
		}
		public static class TermDefinition_FieldSearchDialog
		{
			public static string Jump { get{ return ScriptLocalization.Get ("TermDefinition/FieldSearchDialog/Jump"); } }
			public static string JumpingToIndicatedCoordinate { get{ return ScriptLocalization.Get ("TermDefinition/FieldSearchDialog/JumpingToIndicatedCoordinate"); } }
			public static string SearchCoordinate { get{ return ScriptLocalization.Get ("TermDefinition/FieldSearchDialog/SearchCoordinate"); } }
		}
		public static class TermDefinition_FieldView
		{
			public static string RecommendedFieldBossIsNotFoundFormat { get{ return ScriptLocalization.Get ("TermDefinition/FieldView/RecommendedFieldBossIsNotFoundFormat"); } }
		}
		/// <summary>
		/// City and Map are short, general names. Only the Footer segment in their keys, for
		/// example TermDefinition/Footer/Map, separates them from any like-named term in another
		/// group.
		/// </summary>
		public static class TermDefinition_Footer
		{
			public static string City { get{ return ScriptLocalization.Get ("TermDefinition/Footer/City"); } }
			public static string Map { get{ return ScriptLocalization.Get ("TermDefinition/Footer/Map"); } }
		}
		public static class TermDefinition_GalleryCategoryContent
		{
			public static string Expedition { get{ return ScriptLocalization.Get ("TermDefinition/GalleryCategoryContent/Expedition"); } }
		}
		/// <summary>
		/// AbilityName is defined here and again in TermDefinition_GalleryDetailEquipmentContent.
		/// The keys are TermDefinition/GalleryDetailEnhancerContent/AbilityName and
		/// TermDefinition/GalleryDetailEquipmentContent/AbilityName, so changing the text of one
		/// term leaves the other untouched.
		/// </summary>
		public static class TermDefinition_GalleryDetailEnhancerContent
		{
			public static string AbilityName { get{ return ScriptLocalization.Get ("TermDefinition/GalleryDetailEnhancerContent/AbilityName"); } }
		}
		public static class TermDefinition_GalleryDetailEquipmentContent
		{
			public static string AbilityCandidate { get{ return ScriptLocalization.Get ("TermDefinition/GalleryDetailEquipmentContent/AbilityCandidate"); } }
			public static string AbilityName { get{ return ScriptLocalization.Get ("TermDefinition/GalleryDetailEquipmentContent/AbilityName"); } }
		}
		public static class TermDefinition_GalleryDetailExpeditionContent
		{
			public static string ExpeditionCount { get{ return ScriptLocalization.Get ("TermDefinition/GalleryDetailExpeditionContent/ExpeditionCount"); } }
			public static string RewardHeader { get{ return ScriptLocalization.Get ("TermDefinition/GalleryDetailExpeditionContent/RewardHeader"); } }
		}
		public static class TermDefinition_GalleryDetailFieldBossContent
		{
			public static string AttackCount { get{ return ScriptLocalization.Get ("TermDefinition/GalleryDetailFieldBossContent/AttackCount"); } }
			public static string BattleRecord { get{ return ScriptLocalization.Get ("TermDefinition/GalleryDetailFieldBossContent/BattleRecord"); } }
			public static string KillCount { get{ return ScriptLocalization.Get ("TermDefinition/GalleryDetailFieldBossContent/KillCount"); } }
		}
		public static class TermDefinition_GalleryDetailPage
		{
			public static string AbilityEffectLabel { get{ return ScriptLocalization.Get ("TermDefinition/GalleryDetailPage/AbilityEffectLabel"); } }
		}
		/// <summary>
		/// GalleryDetailPage and GalleryDetailPageModel are distinct groups with distinct key
		/// segments. A term added to the wrong class still compiles, but it is looked up under the
		/// other class's path only if its literal says so, because the literal alone decides the
		/// key.
		/// </summary>
		public static class TermDefinition_GalleryDetailPageModel
		{
			public static string DetailWindow { get{ return ScriptLocalization.Get ("TermDefinition/GalleryDetailPageModel/DetailWindow"); } }
		}
		public static class TermDefinition_GalleryPage
		{
			public static string Archive { get{ return ScriptLocalization.Get ("TermDefinition/GalleryPage/Archive"); } }
		}
		public static class TermDefinition_GallerySummaryDialog
		{
			public static string CompletedExpeditionAbilityCount { get{ return ScriptLocalization.Get ("TermDefinition/GallerySummaryDialog/CompletedExpeditionAbilityCount"); } }
			public static string RegisteredCount { get{ return ScriptLocalization.Get ("TermDefinition/GallerySummaryDialog/RegisteredCount"); } }
		}
		public static class TermDefinition_GlobalPositionManager
		{
			/// <summary>
			/// The getter returns the same text whichever world is meant. Nothing in this code
			/// receives or checks the world in question.
			/// </summary>
			public static string IndicatedWorldDoesNotExist { get{ return ScriptLocalization.Get ("TermDefinition/GlobalPositionManager/IndicatedWorldDoesNotExist"); } }
		}
		public static class TermDefinition_GoldConsumptionDialogUserExtensions
		{
			public static string ShowConfirmGoldConsumptionTextFormat { get{ return ScriptLocalization.Get ("TermDefinition/GoldConsumptionDialogUserExtensions/ShowConfirmGoldConsumptionTextFormat"); } }
		}
		public static class TermDefinition_HeaderInformationResourceContent
		{
			public static string HourlyLabel { get{ return ScriptLocalization.Get ("TermDefinition/HeaderInformationResourceContent/HourlyLabel"); } }
		}
		public static class TermDefinition_HelpPage
		{
			/// <summary>
			/// Get receives the complete string literal. A typo in either key here is not caught at
			/// compile time and only shows up in whatever Get returns when the property is read.
			/// </summary>
			public static string HelpNotFound { get{ return ScriptLocalization.Get ("TermDefinition/HelpPage/HelpNotFound"); } }
			public static string SearchResult { get{ return ScriptLocalization.Get ("TermDefinition/HelpPage/SearchResult"); } }
		}
		public static class TermDefinition_HospitalForDefensePageModel
		{
			public static string EventRepairDefensiveWeapon { get{ return ScriptLocalization.Get ("TermDefinition/HospitalForDefensePageModel/EventRepairDefensiveWeapon"); } }
		}
		public static class TermDefinition_HospitalPageModel
		{
			public static string EventHospital { get{ return ScriptLocalization.Get ("TermDefinition/HospitalPageModel/EventHospital"); } }
		}
		public static class TermDefinition_HospitalPageView
		{
			public static string EmptyFormat { get{ return ScriptLocalization.Get ("TermDefinition/HospitalPageView/EmptyFormat"); } }
		}
		public static class TermDefinition_IConsumableDialogUser
		{
			public static string AllianceLevelIsNotEnoughAllianceLevelOrHigherCanPurchaseFormat { get{ return ScriptLocalization.Get ("TermDefinition/IConsumableDialogUser/AllianceLevelIsNotEnoughAllianceLevelOrHigherCanPurchaseFormat"); } }
			public static string CurrentlyNotForSale { get{ return ScriptLocalization.Get ("TermDefinition/IConsumableDialogUser/CurrentlyNotForSale"); } }
			public static string LackingAlliancePointAlliancePointCanBeObtainedByAllianceHelpOrAllianceGift { get{ return ScriptLocalization.Get ("TermDefinition/IConsumableDialogUser/LackingAlliancePointAlliancePointCanBeObtainedByAllianceHelpOrAllianceGift"); } }
			public static string PurchasingGoldWillBeSpentAreYouOkFormat { get{ return ScriptLocalization.Get ("TermDefinition/IConsumableDialogUser/PurchasingGoldWillBeSpentAreYouOkFormat"); } }
		}
		public static class TermDefinition_ICraftEquipmentDialogUser
		{
			public static string CardIsSetMoreThanCardSlotAfterEquipmentEnhancingPleaseEnhanceAfterRemovingCard { get{ return ScriptLocalization.Get ("TermDefinition/ICraftEquipmentDialogUser/CardIsSetMoreThanCardSlotAfterEquipmentEnhancingPleaseEnhanceAfterRemovingCard"); } }
			public static string EquipmentCraftIsAlreadyCompleted { get{ return ScriptLocalization.Get ("TermDefinition/ICraftEquipmentDialogUser/EquipmentCraftIsAlreadyCompleted"); } }
			public static string MaximumCardSlot { get{ return ScriptLocalization.Get ("TermDefinition/ICraftEquipmentDialogUser/MaximumCardSlot"); } }
			public static string OtherEquipmentCraftingIsInProgressDoYouWantToSpeedUp { get{ return ScriptLocalization.Get ("TermDefinition/ICraftEquipmentDialogUser/OtherEquipmentCraftingIsInProgressDoYouWantToSpeedUp"); } }
		}
		public static class TermDefinition_InventorySortDialog
		{
			public static string AscendingOrder { get{ return ScriptLocalization.Get ("TermDefinition/InventorySortDialog/AscendingOrder"); } }
			public static string DescendingOrder { get{ return ScriptLocalization.Get ("TermDefinition/InventorySortDialog/DescendingOrder"); } }
		}
		public static class TermDefinition_InventoryView
		{
			public static string Card { get{ return ScriptLocalization.Get ("TermDefinition/InventoryView/Card"); } }
			public static string Equip { get{ return ScriptLocalization.Get ("TermDefinition/InventoryView/Equip"); } }
			public static string MedalShop { get{ return ScriptLocalization.Get ("TermDefinition/InventoryView/MedalShop"); } }
			public static string ProfileIcon { get{ return ScriptLocalization.Get ("TermDefinition/InventoryView/ProfileIcon"); } }
		}
		public static class TermDefinition_ItemizedGainContent
		{
			public static string BaseValue { get{ return ScriptLocalization.Get ("TermDefinition/ItemizedGainContent/BaseValue"); } }
			public static string Institution { get{ return ScriptLocalization.Get ("TermDefinition/ItemizedGainContent/Institution"); } }
		}
		/// <summary>
		/// Free appears both here and in TermDefinition_JobShorteningButtons, with keys
		/// TermDefinition/JobIndicatorContent/Free and TermDefinition/JobShorteningButtons/Free.
		/// The two are looked up independently, so identical wording in one language does not tie
		/// them together.
		/// </summary>
		public static class TermDefinition_JobIndicatorContent
		{
			public static string AllianceHelpFormat { get{ return ScriptLocalization.Get ("TermDefinition/JobIndicatorContent/AllianceHelpFormat"); } }
			public static string Free { get{ return ScriptLocalization.Get ("TermDefinition/JobIndicatorContent/Free"); } }
			public static string ShortTimeDaysAndHoursFormat { get{ return ScriptLocalization.Get ("TermDefinition/JobIndicatorContent/ShortTimeDaysAndHoursFormat"); } }
		}
		public static class TermDefinition_JobLayout
		{
			public static string OverflowCountFormat { get{ return ScriptLocalization.Get ("TermDefinition/JobLayout/OverflowCountFormat"); } }
		}
		public static class TermDefinition_JobShorteningButtons
		{
			public static string Free { get{ return ScriptLocalization.Get ("TermDefinition/JobShorteningButtons/Free"); } }
		}
		public static class TermDefinition_LoginBonusDailyDialog
		{
			public static string Next { get{ return ScriptLocalization.Get ("TermDefinition/LoginBonusDailyDialog/Next"); } }
		}
		public static class TermDefinition_LotteryRewardDialog
		{
			public static string ContentsOfThisChestAreDisclosed { get{ return ScriptLocalization.Get ("TermDefinition/LotteryRewardDialog/ContentsOfThisChestAreDisclosed"); } }
			public static string LotteryCandidateList { get{ return ScriptLocalization.Get ("TermDefinition/LotteryRewardDialog/LotteryCandidateList"); } }
			public static string WillObtainOneFromTheFollowingCandiates { get{ return ScriptLocalization.Get ("TermDefinition/LotteryRewardDialog/WillObtainOneFromTheFollowingCandiates"); } }
		}
		public static class TermDefinition_LoyaltyPointView
		{
			public static string AlliancePoint { get{ return ScriptLocalization.Get ("TermDefinition/LoyaltyPointView/AlliancePoint"); } }
		}
		public static class TermDefinition_MainScene
		{
			public static string ClosingApplicationAreYouOk { get{ return ScriptLocalization.Get ("TermDefinition/MainScene/ClosingApplicationAreYouOk"); } }
			public static string Retry { get{ return ScriptLocalization.Get ("TermDefinition/MainScene/Retry"); } }
		}
		public static partial class TermDefinition_MaterialDetailView
		{
			/// <summary>
			/// This class is declared partial, so the compiler merges every declaration of
			/// TermDefinition_MaterialDetailView into one class. Any property added under this
			/// class must use a name not already taken anywhere in that merged class, or the build
			/// fails.
			/// </summary>
			public static string EquipmentToUseThisMaterial { get{ return ScriptLocalization.Get ("TermDefinition/MaterialDetailView/EquipmentToUseThisMaterial"); } }
		}
		public static class TermDefinition_MaterialInventoryView
		{
			public static string YouDoNotHaveMaterialItem { get{ return ScriptLocalization.Get ("TermDefinition/MaterialInventoryView/YouDoNotHaveMaterialItem"); } }
		}
		public static class TermDefinition_MemorialTitleSelectionView
		{
			public static string AchievementItem { get{ return ScriptLocalization.Get ("TermDefinition/MemorialTitleSelectionView/AchievementItem"); } }
			public static string SetInProfile { get{ return ScriptLocalization.Get ("TermDefinition/MemorialTitleSelectionView/SetInProfile"); } }
			public static string YouDoNotHaveMemorialTitle { get{ return ScriptLocalization.Get ("TermDefinition/MemorialTitleSelectionView/YouDoNotHaveMemorialTitle"); } }
		}
		public static class TermDefinition_MissionPage
		{
			public static string DailyPlayerMissionTab { get{ return ScriptLocalization.Get ("TermDefinition/MissionPage/DailyPlayerMissionTab"); } }
			public static string GalleryQuestTab { get{ return ScriptLocalization.Get ("TermDefinition/MissionPage/GalleryQuestTab"); } }
		}
		public static class TermDefinition_MoviePlayerDialog
		{
			public static string PlaybackMovieInLandscapeMode { get{ return ScriptLocalization.Get ("TermDefinition/MoviePlayerDialog/PlaybackMovieInLandscapeMode"); } }
		}
		public static partial class TermDefinition_NotificationRequest
		{
			/// <summary>
			/// This partial class is the largest group in this file, with 68 getters, all keyed
			/// under TermDefinition/NotificationRequest/. Their order has no effect on lookups. The
			/// names are sorted alphabetically without regard to case, as ExchangedWithFormat
			/// before ExchangeMedal shows, and keeping that order makes a repeated name easy to
			/// spot.
			/// </summary>
			public static string ArrivedAtDestination { get{ return ScriptLocalization.Get ("TermDefinition/NotificationRequest/ArrivedAtDestination"); } }
			public static string ArrivedAtFormat { get{ return ScriptLocalization.Get ("TermDefinition/NotificationRequest/ArrivedAtFormat"); } }
			public static string BookmarkHasBeenCreated { get{ return ScriptLocalization.Get ("TermDefinition/NotificationRequest/BookmarkHasBeenCreated"); } }
			public static string BuildingHasBeenMoved { get{ return ScriptLocalization.Get ("TermDefinition/NotificationRequest/BuildingHasBeenMoved"); } }
			public static string CompletedLevelResearchFormat { get{ return ScriptLocalization.Get ("TermDefinition/NotificationRequest/CompletedLevelResearchFormat"); } }
			public static string ConcatenateWithAndFormat { get{ return ScriptLocalization.Get ("TermDefinition/NotificationRequest/ConcatenateWithAndFormat"); } }
			public static string ConstructionComplete { get{ return ScriptLocalization.Get ("TermDefinition/NotificationRequest/ConstructionComplete"); } }
			public static string CraftOfCompleteFormat { get{ return ScriptLocalization.Get ("TermDefinition/NotificationRequest/CraftOfCompleteFormat"); } }
			public static string CreateBookmark { get{ return ScriptLocalization.Get ("TermDefinition/NotificationRequest/CreateBookmark"); } }
			public static string DestroyedBuilding { get{ return ScriptLocalization.Get ("TermDefinition/NotificationRequest/DestroyedBuilding"); } }
			public static string DestructionComplete { get{ return ScriptLocalization.Get ("TermDefinition/NotificationRequest/DestructionComplete"); } }
			public static string EnhanceOfCompleteFormat { get{ return ScriptLocalization.Get ("TermDefinition/NotificationRequest/EnhanceOfCompleteFormat"); } }
			public static string EquipmentCreationComplete { get{ return ScriptLocalization.Get ("TermDefinition/NotificationRequest/EquipmentCreationComplete"); } }
			public static string EquipmentEnhanceComplete { get{ return ScriptLocalization.Get ("TermDefinition/NotificationRequest/EquipmentEnhanceComplete"); } }
			public static string EquipmentReceiveReward { get{ return ScriptLocalization.Get ("TermDefinition/NotificationRequest/EquipmentReceiveReward"); } }
			public static string ExchangedWithFormat { get{ return ScriptLocalization.Get ("TermDefinition/NotificationRequest/ExchangedWithFormat"); } }
			public static string ExchangeMedal { get{ return ScriptLocalization.Get ("TermDefinition/NotificationRequest/ExchangeMedal"); } }
			public static string ExecuteHelp { get{ return ScriptLocalization.Get ("TermDefinition/NotificationRequest/ExecuteHelp"); } }
			public static string ExpeditionPreparationComplete { get{ return ScriptLocalization.Get ("TermDefinition/NotificationRequest/ExpeditionPreparationComplete"); } }
			/// <summary>
			/// ExpeditionPreparationComplete and ExpeditionPreparationCompleteDescription are two
			/// unrelated keys passed to Get. The longer key is not built from the shorter one, so
			/// each term needs its own entry under its full path.
			/// </summary>
			public static string ExpeditionPreparationCompleteDescription { get{ return ScriptLocalization.Get ("TermDefinition/NotificationRequest/ExpeditionPreparationCompleteDescription"); } }
			public static string FinishedBuildingFormat { get{ return ScriptLocalization.Get ("TermDefinition/NotificationRequest/FinishedBuildingFormat"); } }
			public static string FinishedGatheringAndStartedToReturn { get{ return ScriptLocalization.Get ("TermDefinition/NotificationRequest/FinishedGatheringAndStartedToReturn"); } }
			public static string FinishedGatheringFromAndStartedToReturnFormat { get{ return ScriptLocalization.Get ("TermDefinition/NotificationRequest/FinishedGatheringFromAndStartedToReturnFormat"); } }
			public static string GainedBonusReward { get{ return ScriptLocalization.Get ("TermDefinition/NotificationRequest/GainedBonusReward"); } }
			public static string GainedConversationReward { get{ return ScriptLocalization.Get ("TermDefinition/NotificationRequest/GainedConversationReward"); } }
			public static string GainedGuideReward { get{ return ScriptLocalization.Get ("TermDefinition/NotificationRequest/GainedGuideReward"); } }
			public static string GainedStoryReward { get{ return ScriptLocalization.Get ("TermDefinition/NotificationRequest/GainedStoryReward"); } }
			public static string GatheringComplete { get{ return ScriptLocalization.Get ("TermDefinition/NotificationRequest/GatheringComplete"); } }
			public static string HealingCompleteFormat { get{ return ScriptLocalization.Get ("TermDefinition/NotificationRequest/HealingCompleteFormat"); } }
			public static string HelpedAllianceMember { get{ return ScriptLocalization.Get ("TermDefinition/NotificationRequest/HelpedAllianceMember"); } }
			public static string HelpRequest { get{ return ScriptLocalization.Get ("TermDefinition/NotificationRequest/HelpRequest"); } }
			public static string HeroLevelReachedFormat { get{ return ScriptLocalization.Get ("TermDefinition/NotificationRequest/HeroLevelReachedFormat"); } }
			public static string HeroLevelUp { get{ return ScriptLocalization.Get ("TermDefinition/NotificationRequest/HeroLevelUp"); } }
			public static string LevelUpComplete { get{ return ScriptLocalization.Get ("TermDefinition/NotificationRequest/LevelUpComplete"); } }
			public static string LevelWasSetToFormat { get{ return ScriptLocalization.Get ("TermDefinition/NotificationRequest/LevelWasSetToFormat"); } }
			public static string LifeRecoveryOrEnergyGainFormat { get{ return ScriptLocalization.Get ("TermDefinition/NotificationRequest/LifeRecoveryOrEnergyGainFormat"); } }
			public static string MedalPriceFormat { get{ return ScriptLocalization.Get ("TermDefinition/NotificationRequest/MedalPriceFormat"); } }
			public static string MoveBuilding { get{ return ScriptLocalization.Get ("TermDefinition/NotificationRequest/MoveBuilding"); } }
			public static string PlayerMissionCompleteRewardFormat { get{ return ScriptLocalization.Get ("TermDefinition/NotificationRequest/PlayerMissionCompleteRewardFormat"); } }
			public static string PrepareRally { get{ return ScriptLocalization.Get ("TermDefinition/NotificationRequest/PrepareRally"); } }
			public static string RallyComplete { get{ return ScriptLocalization.Get ("TermDefinition/NotificationRequest/RallyComplete"); } }
			public static string ReceivedGalleryQuestCompletionRewardFormat { get{ return ScriptLocalization.Get ("TermDefinition/NotificationRequest/ReceivedGalleryQuestCompletionRewardFormat"); } }
			public static string ReceivedGiftFormat { get{ return ScriptLocalization.Get ("TermDefinition/NotificationRequest/ReceivedGiftFormat"); } }
			public static string ReceivedQuestCompletionRewardFormat { get{ return ScriptLocalization.Get ("TermDefinition/NotificationRequest/ReceivedQuestCompletionRewardFormat"); } }
			public static string ReceivedRewardFormat { get{ return ScriptLocalization.Get ("TermDefinition/NotificationRequest/ReceivedRewardFormat"); } }
			public static string ReceiveRankRewardFormat { get{ return ScriptLocalization.Get ("TermDefinition/NotificationRequest/ReceiveRankRewardFormat"); } }
			public static string Recovery { get{ return ScriptLocalization.Get ("TermDefinition/NotificationRequest/Recovery"); } }
			public static string RequestedHelpToFightLevelAllianceMemberFormat { get{ return ScriptLocalization.Get ("TermDefinition/NotificationRequest/RequestedHelpToFightLevelAllianceMemberFormat"); } }
			public static string ResearchComplete { get{ return ScriptLocalization.Get ("TermDefinition/NotificationRequest/ResearchComplete"); } }
			public static string SellItem { get{ return ScriptLocalization.Get ("TermDefinition/NotificationRequest/SellItem"); } }
			public static string SendCoordinateToAllianceChat { get{ return ScriptLocalization.Get ("TermDefinition/NotificationRequest/SendCoordinateToAllianceChat"); } }
			public static string SentHelpRequestToAllianceMember { get{ return ScriptLocalization.Get ("TermDefinition/NotificationRequest/SentHelpRequestToAllianceMember"); } }
			public static string SentMessageToAllianceChatRegardingCoordinateFormat { get{ return ScriptLocalization.Get ("TermDefinition/NotificationRequest/SentMessageToAllianceChatRegardingCoordinateFormat"); } }
			public static string ShortenFormat { get{ return ScriptLocalization.Get ("TermDefinition/NotificationRequest/ShortenFormat"); } }
			public static string SoldierCompleteFormat { get{ return ScriptLocalization.Get ("TermDefinition/NotificationRequest/SoldierCompleteFormat"); } }
			public static string SoldierHealingFormat { get{ return ScriptLocalization.Get ("TermDefinition/NotificationRequest/SoldierHealingFormat"); } }
			public static string SoldierTrainingFormat { get{ return ScriptLocalization.Get ("TermDefinition/NotificationRequest/SoldierTrainingFormat"); } }
			public static string SoldItemFormat { get{ return ScriptLocalization.Get ("TermDefinition/NotificationRequest/SoldItemFormat"); } }
			/// <summary>
			/// A one-word name like Start is only distinct from the StartedMarch and
			/// StartMarchingFormat terms nearby because each key spells out its full last segment.
			/// The NotificationRequest segment separates it from any Start in other groups.
			/// </summary>
			public static string Start { get{ return ScriptLocalization.Get ("TermDefinition/NotificationRequest/Start"); } }
			public static string StartedMarch { get{ return ScriptLocalization.Get ("TermDefinition/NotificationRequest/StartedMarch"); } }
			public static string StartedRallyAttack { get{ return ScriptLocalization.Get ("TermDefinition/NotificationRequest/StartedRallyAttack"); } }
			public static string StartedToMarchTowardFormat { get{ return ScriptLocalization.Get ("TermDefinition/NotificationRequest/StartedToMarchTowardFormat"); } }
			public static string StartedToPrepareForRallyAttack { get{ return ScriptLocalization.Get ("TermDefinition/NotificationRequest/StartedToPrepareForRallyAttack"); } }
			public static string StartMarchingFormat { get{ return ScriptLocalization.Get ("TermDefinition/NotificationRequest/StartMarchingFormat"); } }
			public static string UnlockedWithFormat { get{ return ScriptLocalization.Get ("TermDefinition/NotificationRequest/UnlockedWithFormat"); } }
			public static string UsedOfFormat { get{ return ScriptLocalization.Get ("TermDefinition/NotificationRequest/UsedOfFormat"); } }
			public static string VisitingLimitColosseumWorld { get{ return ScriptLocalization.Get ("TermDefinition/NotificationRequest/VisitingLimitColosseumWorld"); } }
			public static string YouAreAboutToBeAttackedOrScouted { get{ return ScriptLocalization.Get ("TermDefinition/NotificationRequest/YouAreAboutToBeAttackedOrScouted"); } }
		}
		/// <summary>
		/// This group is separate from TermDefinition_NotificationRequest despite the similar name.
		/// Its single term resolves under TermDefinition/NotificationView/, so moving text between
		/// the two groups means changing the literal, not just the class.
		/// </summary>
		public static class TermDefinition_NotificationView
		{
			public static string NotificationDescriptionFormat { get{ return ScriptLocalization.Get ("TermDefinition/NotificationView/NotificationDescriptionFormat"); } }
		}
		/// <summary>
		/// This class shares the names Destination and Retreat with
		/// TermDefinition_FieldMovableObjectDialog. Inside this class they resolve as
		/// TermDefinition/OperationContent/Destination and TermDefinition/OperationContent/Retreat,
		/// so the two pairs can be translated differently.
		/// </summary>
		public static class TermDefinition_OperationContent
		{
			public static string Chase { get{ return ScriptLocalization.Get ("TermDefinition/OperationContent/Chase"); } }
			public static string Destination { get{ return ScriptLocalization.Get ("TermDefinition/OperationContent/Destination"); } }
			public static string Disband { get{ return ScriptLocalization.Get ("TermDefinition/OperationContent/Disband"); } }
			public static string Retreat { get{ return ScriptLocalization.Get ("TermDefinition/OperationContent/Retreat"); } }
			public static string SoldierCount { get{ return ScriptLocalization.Get ("TermDefinition/OperationContent/SoldierCount"); } }
		}
		public static class TermDefinition_OperationDetailDialog
		{
			public static string HeroName { get{ return ScriptLocalization.Get ("TermDefinition/OperationDetailDialog/HeroName"); } }
			public static string SomeOfTheDetailsAreUnknownDueToLackOfSufficientWatchTowerLevel { get{ return ScriptLocalization.Get ("TermDefinition/OperationDetailDialog/SomeOfTheDetailsAreUnknownDueToLackOfSufficientWatchTowerLevel"); } }
			public static string TroopsComposition { get{ return ScriptLocalization.Get ("TermDefinition/OperationDetailDialog/TroopsComposition"); } }
		}
		public static class TermDefinition_OperationDialog
		{
			public static string ListOfCurrentMarch { get{ return ScriptLocalization.Get ("TermDefinition/OperationDialog/ListOfCurrentMarch"); } }
			public static string NoCurrentlyMarchingTroopsFound { get{ return ScriptLocalization.Get ("TermDefinition/OperationDialog/NoCurrentlyMarchingTroopsFound"); } }
		}
		public static partial class TermDefinition_OperationScoutDialog
		{
			/// <summary>
			/// This is the third partial group in this file, so the same merging rule applies:
			/// members from every declaration of TermDefinition_OperationScoutDialog form one
			/// class. The OperationScoutDialog segment is typed into the literal and not taken from
			/// the class name.
			/// </summary>
			public static string CannotScoutBecauseItAlreadyHasBeenDominated { get{ return ScriptLocalization.Get ("TermDefinition/OperationScoutDialog/CannotScoutBecauseItAlreadyHasBeenDominated"); } }
		}
	}
}
