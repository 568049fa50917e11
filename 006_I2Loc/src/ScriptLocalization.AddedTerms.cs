/*
 * Localized text exposed as static string properties, grouped by page. Every getter passes a fixed
 * term key to ScriptLocalization.Get and returns the result unchanged. Nothing is cached, so each
 * read looks the term up again in the language current at that moment. The property name is the
 * key's last segment, and in each TermDefinition_X class the middle segment is X. All the classes
 * are partial, so these members join any other declarations of the same classes, and a duplicate
 * property name among them would not compile.
 */
namespace I2.Loc
{
	/// <summary>
	/// Terms the pages read that the other ScriptLocalization files lack; same key pattern, "TermDefinition/&lt;Page&gt;/&lt;Name&gt;".
	/// </summary>
	public static partial class ScriptLocalization
	{
		public static partial class TermDefinition
		{
			/// <summary>
			/// Unlike the page classes, this group's keys have only two segments; for example,
			/// GiftHistory reads "TermDefinition/GiftHistory". Renaming a property does not rename
			/// its term, so the string literal must change along with it.
			/// </summary>
			public static string GalleryTermNameEquipment		{ get { return ScriptLocalization.Get("TermDefinition/GalleryTermNameEquipment"); } }
			public static string GiftHistory		{ get { return ScriptLocalization.Get("TermDefinition/GiftHistory"); } }
			/// <summary>
			/// The two confirmation messages are separate terms, and each getter returns whatever
			/// text its term holds with nothing substituted.
			/// </summary>
			public static string MessageMemberForKickOutConfirmation		{ get { return ScriptLocalization.Get("TermDefinition/MessageMemberForKickOutConfirmation"); } }
			public static string MessageMemberForSwitchLeaderConfirmation		{ get { return ScriptLocalization.Get("TermDefinition/MessageMemberForSwitchLeaderConfirmation"); } }
			public static string NoGiftHistory		{ get { return ScriptLocalization.Get("TermDefinition/NoGiftHistory"); } }
			/// <summary>
			/// Each access repeats the lookup, so a caller that stores the returned string keeps
			/// the old language after a language switch.
			/// </summary>
			public static string ProcessBusy		{ get { return ScriptLocalization.Get("TermDefinition/ProcessBusy"); } }
			public static string ReceivedDateTime		{ get { return ScriptLocalization.Get("TermDefinition/ReceivedDateTime"); } }
			public static string ReceivedReward		{ get { return ScriptLocalization.Get("TermDefinition/ReceivedReward"); } }
			/// <summary>
			/// The keys repeat the property names character for character, digits and underscore
			/// included. A lookup matches only the exact key text, so the spelling stays as written
			/// in both places.
			/// </summary>
			public static string TutourialDialog3_4		{ get { return ScriptLocalization.Get("TermDefinition/TutourialDialog3_4"); } }
			public static string TutourialDialog3_5		{ get { return ScriptLocalization.Get("TermDefinition/TutourialDialog3_5"); } }
			/// <summary>
			/// The list is alphabetical except for this last entry. Order has no effect on lookup.
			/// </summary>
			public static string HeroFilterTypeValiant		{ get { return ScriptLocalization.Get("TermDefinition/HeroFilterTypeValiant"); } }
		}

		public static partial class TermDefinition_AllianceBoardMenuDialog
		{
			/// <summary>
			/// Example of the three-segment pattern: class TermDefinition_AllianceBoardMenuDialog
			/// with property PinToTheTopOfTheTopic reads
			/// "TermDefinition/AllianceBoardMenuDialog/PinToTheTopOfTheTopic".
			/// </summary>
			public static string ConfirmNotifyData		{ get { return ScriptLocalization.Get("TermDefinition/AllianceBoardMenuDialog/ConfirmNotifyData"); } }
			public static string ConfirmRemoveData		{ get { return ScriptLocalization.Get("TermDefinition/AllianceBoardMenuDialog/ConfirmRemoveData"); } }
			public static string PinToTheTopOfTheTopic		{ get { return ScriptLocalization.Get("TermDefinition/AllianceBoardMenuDialog/PinToTheTopOfTheTopic"); } }
			public static string UnpinFromTheTop		{ get { return ScriptLocalization.Get("TermDefinition/AllianceBoardMenuDialog/UnpinFromTheTop"); } }
		}

		public static partial class TermDefinition_BoostDailyBarrierSettingDialog
		{
			/// <summary>
			/// Moving a property to another class also means changing its key's middle segment;
			/// otherwise it keeps reading this page's term.
			/// </summary>
			public static string CannotReserveApproachedMaintenance		{ get { return ScriptLocalization.Get("TermDefinition/BoostDailyBarrierSettingDialog/CannotReserveApproachedMaintenance"); } }
			public static string TitleCannotBeReserved		{ get { return ScriptLocalization.Get("TermDefinition/BoostDailyBarrierSettingDialog/TitleCannotBeReserved"); } }
		}

		public static partial class TermDefinition_ChargeCoinShopFilterHeroAbilitiesDialog
		{
			/// <summary>
			/// Title exists in five classes here, and each reads a different key, so only the class
			/// name tells the callers' Titles apart.
			/// </summary>
			public static string Title		{ get { return ScriptLocalization.Get("TermDefinition/ChargeCoinShopFilterHeroAbilitiesDialog/Title"); } }
		}

		public static partial class TermDefinition_ChargeCoinShopValiantDialog
		{
			/// <summary>
			/// A property ending in Format returns the raw translation; any placeholders in it are
			/// filled by the caller, not here. FriendShipLevelFormat keeps that exact casing in its
			/// key.
			/// </summary>
			public static string FriendShipLevelFormat		{ get { return ScriptLocalization.Get("TermDefinition/ChargeCoinShopValiantDialog/FriendShipLevelFormat"); } }
			public static string StoryReadReward		{ get { return ScriptLocalization.Get("TermDefinition/ChargeCoinShopValiantDialog/StoryReadReward"); } }
		}

		public static partial class TermDefinition_ChargeCoinShopValiantPage
		{
			public static string NoPurchase		{ get { return ScriptLocalization.Get("TermDefinition/ChargeCoinShopValiantPage/NoPurchase"); } }
			public static string SoldOut		{ get { return ScriptLocalization.Get("TermDefinition/ChargeCoinShopValiantPage/SoldOut"); } }
			public static string Title		{ get { return ScriptLocalization.Get("TermDefinition/ChargeCoinShopValiantPage/Title"); } }
			public static string UnlockedGroup		{ get { return ScriptLocalization.Get("TermDefinition/ChargeCoinShopValiantPage/UnlockedGroup"); } }
		}

		public static partial class TermDefinition_CityBuildingGradeListDialog
		{
			public static string DestroyConfirmFormat		{ get { return ScriptLocalization.Get("TermDefinition/CityBuildingGradeListDialog/DestroyConfirmFormat"); } }
		}

		public static partial class TermDefinition_CitySummaryExpeditionContent
		{
			/// <summary>
			/// HeaderText here and ExpeditionDetails in the next class sit under page names that
			/// differ only by Content and Page. The middle segment keeps their terms apart.
			/// </summary>
			public static string HeaderText		{ get { return ScriptLocalization.Get("TermDefinition/CitySummaryExpeditionContent/HeaderText"); } }
		}

		public static partial class TermDefinition_CitySummaryExpeditionPage
		{
			public static string ExpeditionDetails		{ get { return ScriptLocalization.Get("TermDefinition/CitySummaryExpeditionPage/ExpeditionDetails"); } }
		}

		public static partial class TermDefinition_ColosseumRankingEventDetailDialog
		{
			public static string EventOverview		{ get { return ScriptLocalization.Get("TermDefinition/ColosseumRankingEventDetailDialog/EventOverview"); } }
		}

		public static partial class TermDefinition_Common
		{
			/// <summary>
			/// Ok here reads "TermDefinition/Common/Ok" and is a different term from any Ok
			/// declared in another group.
			/// </summary>
			public static string AdvanceCeil		{ get { return ScriptLocalization.Get("TermDefinition/Common/AdvanceCeil"); } }
			public static string CannotExceedCount		{ get { return ScriptLocalization.Get("TermDefinition/Common/CannotExceedCount"); } }
			public static string EqualToOrMoreThan		{ get { return ScriptLocalization.Get("TermDefinition/Common/EqualToOrMoreThan"); } }
			public static string EquipmentEvolution		{ get { return ScriptLocalization.Get("TermDefinition/Common/EquipmentEvolution"); } }
			public static string EvolveEquipment		{ get { return ScriptLocalization.Get("TermDefinition/Common/EvolveEquipment"); } }
			public static string Favorability		{ get { return ScriptLocalization.Get("TermDefinition/Common/Favorability"); } }
			public static string NonPlayerCharacter		{ get { return ScriptLocalization.Get("TermDefinition/Common/NonPlayerCharacter"); } }
			public static string Ok		{ get { return ScriptLocalization.Get("TermDefinition/Common/Ok"); } }
			public static string OtherStories		{ get { return ScriptLocalization.Get("TermDefinition/Common/OtherStories"); } }
			public static string SearchTarget		{ get { return ScriptLocalization.Get("TermDefinition/Common/SearchTarget"); } }
		}

		public static partial class TermDefinition_ConsumableUseDialogManager
		{
			/// <summary>
			/// EquipmentEvolutionSpeedUp is its own key, unrelated to EquipmentEvolution and
			/// EvolveEquipment in Common.
			/// </summary>
			public static string EquipmentEvolutionSpeedUp		{ get { return ScriptLocalization.Get("TermDefinition/ConsumableUseDialogManager/EquipmentEvolutionSpeedUp"); } }
			/// <summary>
			/// The whole long name is also the key's last segment. Get receives the full literal,
			/// so the two must stay identical.
			/// </summary>
			public static string ThereIsExistingTransmigratingInformationContinuingWillOverwriteTheExistingInformationTransferItem		{ get { return ScriptLocalization.Get("TermDefinition/ConsumableUseDialogManager/ThereIsExistingTransmigratingInformationContinuingWillOverwriteTheExistingInformationTransferItem"); } }
			public static string TransmigrationTeleport		{ get { return ScriptLocalization.Get("TermDefinition/ConsumableUseDialogManager/TransmigrationTeleport"); } }
		}

		public static partial class TermDefinition_EquipmentComparisonContent
		{
			/// <summary>
			/// AfterEvolution and BeforeEvolution are independent terms; pairing them on screen is
			/// up to the caller.
			/// </summary>
			public static string AfterEvolution		{ get { return ScriptLocalization.Get("TermDefinition/EquipmentComparisonContent/AfterEvolution"); } }
			public static string BeforeEvolution		{ get { return ScriptLocalization.Get("TermDefinition/EquipmentComparisonContent/BeforeEvolution"); } }
		}

		public static partial class TermDefinition_FieldBossDialog
		{
			/// <summary>
			/// Ranking here and Rankings in MapDetailWindow are separate terms, differing in both
			/// segment and name.
			/// </summary>
			public static string Ranking		{ get { return ScriptLocalization.Get("TermDefinition/FieldBossDialog/Ranking"); } }
		}

		public static partial class TermDefinition_FieldBossRewardDialog
		{
			public static string FirstAttackRewardDescription		{ get { return ScriptLocalization.Get("TermDefinition/FieldBossRewardDialog/FirstAttackRewardDescription"); } }
			public static string FirstAttackRewardHeader		{ get { return ScriptLocalization.Get("TermDefinition/FieldBossRewardDialog/FirstAttackRewardHeader"); } }
		}

		public static partial class TermDefinition_FieldDetailDialog
		{
			public static string DriftingFieldBossTraceReminder		{ get { return ScriptLocalization.Get("TermDefinition/FieldDetailDialog/DriftingFieldBossTraceReminder"); } }
		}

		public static partial class TermDefinition_FieldDriftingFieldBossTraceDialog
		{
			public static string FirstAttackerDescriptionText		{ get { return ScriptLocalization.Get("TermDefinition/FieldDriftingFieldBossTraceDialog/FirstAttackerDescriptionText"); } }
			public static string FirstAttackerHeaderText		{ get { return ScriptLocalization.Get("TermDefinition/FieldDriftingFieldBossTraceDialog/FirstAttackerHeaderText"); } }
			/// <summary>
			/// The property and key share the spelling RainkingHeaderText. A lookup under any other
			/// spelling would read a different term.
			/// </summary>
			public static string RainkingHeaderText		{ get { return ScriptLocalization.Get("TermDefinition/FieldDriftingFieldBossTraceDialog/RainkingHeaderText"); } }
			public static string Title		{ get { return ScriptLocalization.Get("TermDefinition/FieldDriftingFieldBossTraceDialog/Title"); } }
		}

		public static partial class TermDefinition_GirlsDetailPartsDevelop
		{
			public static string SkinObtained		{ get { return ScriptLocalization.Get("TermDefinition/GirlsDetailPartsDevelop/SkinObtained"); } }
		}

		public static partial class TermDefinition_MapDetailWindow
		{
			public static string Rankings		{ get { return ScriptLocalization.Get("TermDefinition/MapDetailWindow/Rankings"); } }
		}

		public static partial class TermDefinition_MaterialDetailView
		{
			public static string DroppedFieldBossName		{ get { return ScriptLocalization.Get("TermDefinition/MaterialDetailView/DroppedFieldBossName"); } }
		}

		public static partial class TermDefinition_NotificationRequest
		{
			public static string EquipmentEvolutionComplete		{ get { return ScriptLocalization.Get("TermDefinition/NotificationRequest/EquipmentEvolutionComplete"); } }
			public static string EvolutionOfCompleteFormat		{ get { return ScriptLocalization.Get("TermDefinition/NotificationRequest/EvolutionOfCompleteFormat"); } }
		}

		public static partial class TermDefinition_OthersGameOptionEnvironmentContent
		{
			public static string PlaySoundCautionText		{ get { return ScriptLocalization.Get("TermDefinition/OthersGameOptionEnvironmentContent/PlaySoundCautionText"); } }
			public static string PlaysNotificationSound		{ get { return ScriptLocalization.Get("TermDefinition/OthersGameOptionEnvironmentContent/PlaysNotificationSound"); } }
		}

		public static partial class TermDefinition_OthersGameOptionNotificationContent
		{
			/// <summary>
			/// The five PushNotificationOptionDetail terms share a prefix in both property and key.
			/// The prefix is part of the last segment, not a segment of its own.
			/// </summary>
			public static string PushNotificationOptionDetailAttackingStronghold		{ get { return ScriptLocalization.Get("TermDefinition/OthersGameOptionNotificationContent/PushNotificationOptionDetailAttackingStronghold"); } }
			public static string PushNotificationOptionDetailDesc		{ get { return ScriptLocalization.Get("TermDefinition/OthersGameOptionNotificationContent/PushNotificationOptionDetailDesc"); } }
			public static string PushNotificationOptionDetailHeader		{ get { return ScriptLocalization.Get("TermDefinition/OthersGameOptionNotificationContent/PushNotificationOptionDetailHeader"); } }
			public static string PushNotificationOptionDetailRallyAttackingStronghold		{ get { return ScriptLocalization.Get("TermDefinition/OthersGameOptionNotificationContent/PushNotificationOptionDetailRallyAttackingStronghold"); } }
			public static string PushNotificationOptionDetailScoutingStronghold		{ get { return ScriptLocalization.Get("TermDefinition/OthersGameOptionNotificationContent/PushNotificationOptionDetailScoutingStronghold"); } }
		}

		public static partial class TermDefinition_SmithyAdditionalRedrawInstanceAbilityConfirmDialog
		{
			/// <summary>
			/// CandidatesHeader is declared again in the next class. Confirm in this page name is
			/// part of the middle segment, so the two read separate terms.
			/// </summary>
			public static string CandidatesHeader		{ get { return ScriptLocalization.Get("TermDefinition/SmithyAdditionalRedrawInstanceAbilityConfirmDialog/CandidatesHeader"); } }
		}

		public static partial class TermDefinition_SmithyAdditionalRedrawInstanceAbilityDialog
		{
			public static string CandidatesHeader		{ get { return ScriptLocalization.Get("TermDefinition/SmithyAdditionalRedrawInstanceAbilityDialog/CandidatesHeader"); } }
			public static string Confirm		{ get { return ScriptLocalization.Get("TermDefinition/SmithyAdditionalRedrawInstanceAbilityDialog/Confirm"); } }
			public static string Description		{ get { return ScriptLocalization.Get("TermDefinition/SmithyAdditionalRedrawInstanceAbilityDialog/Description"); } }
			public static string Title		{ get { return ScriptLocalization.Get("TermDefinition/SmithyAdditionalRedrawInstanceAbilityDialog/Title"); } }
		}

		public static partial class TermDefinition_SmithyEquipmentEvolutionPage
		{
			/// <summary>
			/// The selection page's term ends in Format and this one does not; they are separate
			/// keys on separate pages.
			/// </summary>
			public static string DontHaveEvolvableEquipment		{ get { return ScriptLocalization.Get("TermDefinition/SmithyEquipmentEvolutionPage/DontHaveEvolvableEquipment"); } }
		}

		public static partial class TermDefinition_SmithyEquipmentEvolutionSelectionPage
		{
			public static string NoEvolvableEquipmentFormat		{ get { return ScriptLocalization.Get("TermDefinition/SmithyEquipmentEvolutionSelectionPage/NoEvolvableEquipmentFormat"); } }
		}

		public static partial class TermDefinition_TermExtensions
		{
			public static string CraftEquipmentInfoLackCoinToEvolve		{ get { return ScriptLocalization.Get("TermDefinition/TermExtensions/CraftEquipmentInfoLackCoinToEvolve"); } }
			public static string CraftEquipmentInfoLackEquipmentToEvolve		{ get { return ScriptLocalization.Get("TermDefinition/TermExtensions/CraftEquipmentInfoLackEquipmentToEvolve"); } }
			public static string EquipmentRecipeTypeEvolution		{ get { return ScriptLocalization.Get("TermDefinition/TermExtensions/EquipmentRecipeTypeEvolution"); } }
			public static string FieldDetailActionDriftingFieldBossTrace		{ get { return ScriptLocalization.Get("TermDefinition/TermExtensions/FieldDetailActionDriftingFieldBossTrace"); } }
			public static string FieldDetailTypeDriftingFieldBossTrace		{ get { return ScriptLocalization.Get("TermDefinition/TermExtensions/FieldDetailTypeDriftingFieldBossTrace"); } }
			public static string JobTypeEvolutionEquipment		{ get { return ScriptLocalization.Get("TermDefinition/TermExtensions/JobTypeEvolutionEquipment"); } }
		}

		public static partial class TermDefinition_ValiantFriendshipPointStoryPage
		{
			/// <summary>
			/// Four of these seven terms end in Format. ConjunctionText and Return are plain
			/// strings, returned exactly as Get gives them.
			/// </summary>
			public static string AdditionalDisplayFormat		{ get { return ScriptLocalization.Get("TermDefinition/ValiantFriendshipPointStoryPage/AdditionalDisplayFormat"); } }
			public static string ConjunctionText		{ get { return ScriptLocalization.Get("TermDefinition/ValiantFriendshipPointStoryPage/ConjunctionText"); } }
			public static string NecessityFormat		{ get { return ScriptLocalization.Get("TermDefinition/ValiantFriendshipPointStoryPage/NecessityFormat"); } }
			public static string Return		{ get { return ScriptLocalization.Get("TermDefinition/ValiantFriendshipPointStoryPage/Return"); } }
			public static string SeeStoryLevelFormat		{ get { return ScriptLocalization.Get("TermDefinition/ValiantFriendshipPointStoryPage/SeeStoryLevelFormat"); } }
			public static string SeeStoryRarityFormat		{ get { return ScriptLocalization.Get("TermDefinition/ValiantFriendshipPointStoryPage/SeeStoryRarityFormat"); } }
			public static string SeeStoryRewardPlanFormat		{ get { return ScriptLocalization.Get("TermDefinition/ValiantFriendshipPointStoryPage/SeeStoryRewardPlanFormat"); } }
		}

		public static partial class TermDefinition_VipDetailPage
		{
			/// <summary>
			/// RankBonuses on VipDetailPage and Bonuses on VipPage are different keys.
			/// </summary>
			public static string RankBonuses		{ get { return ScriptLocalization.Get("TermDefinition/VipDetailPage/RankBonuses"); } }
		}

		public static partial class TermDefinition_VipPage
		{
			/// <summary>
			/// Each of these eleven terms is a separate Get call, so a page that reads all of them
			/// makes eleven lookups every time.
			/// </summary>
			public static string Activate		{ get { return ScriptLocalization.Get("TermDefinition/VipPage/Activate"); } }
			public static string ActiveTime		{ get { return ScriptLocalization.Get("TermDefinition/VipPage/ActiveTime"); } }
			public static string BonusIsNothing		{ get { return ScriptLocalization.Get("TermDefinition/VipPage/BonusIsNothing"); } }
			public static string Bonuses		{ get { return ScriptLocalization.Get("TermDefinition/VipPage/Bonuses"); } }
			public static string Description		{ get { return ScriptLocalization.Get("TermDefinition/VipPage/Description"); } }
			public static string Extend		{ get { return ScriptLocalization.Get("TermDefinition/VipPage/Extend"); } }
			public static string NotActive		{ get { return ScriptLocalization.Get("TermDefinition/VipPage/NotActive"); } }
			public static string RankList		{ get { return ScriptLocalization.Get("TermDefinition/VipPage/RankList"); } }
			public static string RankReward		{ get { return ScriptLocalization.Get("TermDefinition/VipPage/RankReward"); } }
			public static string RankUp		{ get { return ScriptLocalization.Get("TermDefinition/VipPage/RankUp"); } }
			public static string VipRoom		{ get { return ScriptLocalization.Get("TermDefinition/VipPage/VipRoom"); } }
		}

		public static partial class TermDefinition_VipRankListPage
		{
			/// <summary>
			/// VipRankList repeats its page name inside the property, but the key still has three
			/// segments.
			/// </summary>
			public static string VipRankList		{ get { return ScriptLocalization.Get("TermDefinition/VipRankListPage/VipRankList"); } }
		}

		public static partial class TermDefinition_VipRankRewardContent
		{
			/// <summary>
			/// Received here is distinct from ReceivedReward and ReceivedDateTime in the
			/// two-segment group.
			/// </summary>
			public static string RankRewardTitleFormat		{ get { return ScriptLocalization.Get("TermDefinition/VipRankRewardContent/RankRewardTitleFormat"); } }
			public static string Received		{ get { return ScriptLocalization.Get("TermDefinition/VipRankRewardContent/Received"); } }
		}

		public static partial class TermDefinition_VipRankRewardPage
		{
			public static string NoReward		{ get { return ScriptLocalization.Get("TermDefinition/VipRankRewardPage/NoReward"); } }
		}

		public static partial class TermDefinition_WarEventTimeAttackDialog
		{
			/// <summary>
			/// Summon and Summoning are two separate terms; choosing between them is left to the
			/// caller.
			/// </summary>
			public static string League		{ get { return ScriptLocalization.Get("TermDefinition/WarEventTimeAttackDialog/League"); } }
			public static string Summon		{ get { return ScriptLocalization.Get("TermDefinition/WarEventTimeAttackDialog/Summon"); } }
			public static string Summoning		{ get { return ScriptLocalization.Get("TermDefinition/WarEventTimeAttackDialog/Summoning"); } }
			public static string Title		{ get { return ScriptLocalization.Get("TermDefinition/WarEventTimeAttackDialog/Title"); } }
		}

		public static partial class TermDefinition_WatchtowerDialog
		{
			/// <summary>
			/// The class says Watchtower while the property says WatchTower. The key keeps both as
			/// written: "TermDefinition/WatchtowerDialog/WatchTower".
			/// </summary>
			public static string NoEnemyAttackFound		{ get { return ScriptLocalization.Get("TermDefinition/WatchtowerDialog/NoEnemyAttackFound"); } }
			public static string WatchTower		{ get { return ScriptLocalization.Get("TermDefinition/WatchtowerDialog/WatchTower"); } }
		}
	}
}
