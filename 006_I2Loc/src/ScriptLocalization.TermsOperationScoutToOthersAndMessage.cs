/*
 * Turns fixed localization term keys into static string properties, nested under
 * ScriptLocalization and grouped by the screen or dialog they belong to. Each getter passes one
 * literal key to ScriptLocalization.Get and returns what that call gives back. Nothing is cached,
 * so every read of a property calls Get again. Keys take the form TermDefinition/<group>/<term>,
 * where the group is the nested class name without its TermDefinition_ prefix; the Message class
 * uses the form Message/<term> instead. No state is shared between the properties, and none of
 * them depends on another having been read first.
 */
using System;
using UnityEngine;

namespace I2.Loc
{
	public static partial class ScriptLocalization
	{
		public static partial class TermDefinition_OperationScoutDialog
		{
			/// <summary>
			/// Terms for the scout dialog. The class is declared partial, so more members of the
			/// same group can be added in another partial declaration. Reading this property sends
			/// the key TermDefinition/OperationScoutDialog/CannotScoutBecauseOfProtection to Get.
			/// Every getter in this group follows that same pattern, with only the last segment
			/// changing.
			/// </summary>
			public static string CannotScoutBecauseOfProtection
			{
				get { return ScriptLocalization.Get("TermDefinition/OperationScoutDialog/CannotScoutBecauseOfProtection"); }
			}
			/// <summary>
			/// The key's last segment is the full property name. Lookup is by the literal string,
			/// so renaming the property keeps the same term as long as the string in the getter is
			/// left unchanged.
			/// </summary>
			public static string CannotScoutBecauseOfSameWorldUserInUniversalWar
			{
				get { return ScriptLocalization.Get("TermDefinition/OperationScoutDialog/CannotScoutBecauseOfSameWorldUserInUniversalWar"); }
			}
			/// <summary>
			/// CannotScoutTowerFromOutsideOfCentral and the Format variant below it are two
			/// separate keys. Picking one over the other at a call site fetches different terms;
			/// neither getter substitutes any values into the text it returns.
			/// </summary>
			public static string CannotScoutTowerFromOutsideOfCentral
			{
				get { return ScriptLocalization.Get("TermDefinition/OperationScoutDialog/CannotScoutTowerFromOutsideOfCentral"); }
			}
			/// <summary>
			/// The Format suffix is only part of the term name. This getter returns the raw text
			/// from Get and performs no string formatting, so any values to be inserted are the
			/// caller's concern.
			/// </summary>
			public static string CannotScoutTowerFromOutsideOfCentralFormat
			{
				get { return ScriptLocalization.Get("TermDefinition/OperationScoutDialog/CannotScoutTowerFromOutsideOfCentralFormat"); }
			}
			public static string CannotScoutUntilCompletingScoutResearch
			{
				get { return ScriptLocalization.Get("TermDefinition/OperationScoutDialog/CannotScoutUntilCompletingScoutResearch"); }
			}
			public static string CannotScoutYourselfOrAllianceMember
			{
				get { return ScriptLocalization.Get("TermDefinition/OperationScoutDialog/CannotScoutYourselfOrAllianceMember"); }
			}
			/// <summary>
			/// The key repeats the spelling Cannout exactly as written. Changing that string would
			/// point the getter at a different term, while renaming only the property would not.
			/// </summary>
			public static string CannoutScoutBecauseItHasShieldBarrier
			{
				get { return ScriptLocalization.Get("TermDefinition/OperationScoutDialog/CannoutScoutBecauseItHasShieldBarrier"); }
			}
			/// <summary>
			/// This is the second Cannout key in the group, again with a Format suffix. The getter
			/// adds nothing to the text that Get returns.
			/// </summary>
			public static string CannoutScoutBecauseOfTheDistanceMaxMarchDistanceIsFormat
			{
				get { return ScriptLocalization.Get("TermDefinition/OperationScoutDialog/CannoutScoutBecauseOfTheDistanceMaxMarchDistanceIsFormat"); }
			}
			/// <summary>
			/// HeadingToScout and HeadingToScoutFormat map to
			/// TermDefinition/OperationScoutDialog/HeadingToScout and
			/// TermDefinition/OperationScoutDialog/HeadingToScoutFormat. They are independent
			/// lookups and do not share a value.
			/// </summary>
			public static string HeadingToScout
			{
				get { return ScriptLocalization.Get("TermDefinition/OperationScoutDialog/HeadingToScout"); }
			}
			public static string HeadingToScoutFormat
			{
				get { return ScriptLocalization.Get("TermDefinition/OperationScoutDialog/HeadingToScoutFormat"); }
			}
			public static string MarchCountHasReachedMax
			{
				get { return ScriptLocalization.Get("TermDefinition/OperationScoutDialog/MarchCountHasReachedMax"); }
			}
			public static string MarchSpeedWillBeSlowerThanUsualInTheCentral
			{
				get { return ScriptLocalization.Get("TermDefinition/OperationScoutDialog/MarchSpeedWillBeSlowerThanUsualInTheCentral"); }
			}
			public static string NotEnoughCoinForScout
			{
				get { return ScriptLocalization.Get("TermDefinition/OperationScoutDialog/NotEnoughCoinForScout"); }
			}
			/// <summary>
			/// Scout is the shortest key in this group: TermDefinition/OperationScoutDialog/Scout.
			/// A property with the same short name in another group resolves differently, because
			/// the group segment of the key differs.
			/// </summary>
			public static string Scout
			{
				get { return ScriptLocalization.Get("TermDefinition/OperationScoutDialog/Scout"); }
			}
			public static string ShieldBarrierWillBeDeactivatedIfYouScout
			{
				get { return ScriptLocalization.Get("TermDefinition/OperationScoutDialog/ShieldBarrierWillBeDeactivatedIfYouScout"); }
			}
		}
		/// <summary>
		/// Terms for the others account page. This class is not partial, so every member of this
		/// group has to be declared inside this class body. Each getter sends
		/// TermDefinition/OthersAccountPage/&lt;Name&gt; to Get.
		/// </summary>
		public static class TermDefinition_OthersAccountPage
		{
			public static string FacebookAccountAssociationCompleted
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersAccountPage/FacebookAccountAssociationCompleted"); }
			}
			public static string FacebookAccountAssociationFailed
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersAccountPage/FacebookAccountAssociationFailed"); }
			}
			public static string MigrateFacebookAccountWarning
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersAccountPage/MigrateFacebookAccountWarning"); }
			}
		}
		/// <summary>
		/// A group with a single term. Reading Remove looks up
		/// TermDefinition/OthersBlacklistContent/Remove, which is a different key from any other
		/// Remove-like name because the group segment is part of the key.
		/// </summary>
		public static class TermDefinition_OthersBlacklistContent
		{
			public static string Remove
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersBlacklistContent/Remove"); }
			}
		}
		/// <summary>
		/// Terms for the blacklist view. Each getter sends
		/// TermDefinition/OthersBlacklistView/&lt;Name&gt; to Get and returns that result directly.
		/// </summary>
		public static class TermDefinition_OthersBlacklistView
		{
			public static string Blacklist
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersBlacklistView/Blacklist"); }
			}
			/// <summary>
			/// The key keeps the spelling Registerd exactly. Get receives this literal string, so
			/// the term has to exist under that same spelling to be found.
			/// </summary>
			public static string NoPlayerRegisterdInBlacklist
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersBlacklistView/NoPlayerRegisterdInBlacklist"); }
			}
			public static string YouWillBeUnableToReceiveMailAndChatMessageFromPlayerInTheBlacklist
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersBlacklistView/YouWillBeUnableToReceiveMailAndChatMessageFromPlayerInTheBlacklist"); }
			}
		}
		/// <summary>
		/// Terms for the display item setting view. Each getter sends
		/// TermDefinition/OthersGameOptionDisplayItemSettingView/&lt;Name&gt; to Get. The class is
		/// not partial, so new terms for this group go here.
		/// </summary>
		public static class TermDefinition_OthersGameOptionDisplayItemSettingView
		{
			public static string AllianceGiftQuantity
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersGameOptionDisplayItemSettingView/AllianceGiftQuantity"); }
			}
			public static string DisplayItemSetting
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersGameOptionDisplayItemSettingView/DisplayItemSetting"); }
			}
			public static string HideHintButton
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersGameOptionDisplayItemSettingView/HideHintButton"); }
			}
			/// <summary>
			/// Another Format-suffixed key. Only the text is returned; nothing in this getter reads
			/// a city level or inserts one.
			/// </summary>
			public static string HidingHintButtonRequiresCityLevelAndUpFormat
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersGameOptionDisplayItemSettingView/HidingHintButtonRequiresCityLevelAndUpFormat"); }
			}
		}
		public static partial class TermDefinition_OthersGameOptionEnvironmentContent
		{
			/// <summary>
			/// First term of the environment content group. The class is declared partial, so
			/// members can also come from another partial declaration. Reading this property looks
			/// up TermDefinition/OthersGameOptionEnvironmentContent/AllianceChatDisplayCount.
			/// </summary>
			public static string AllianceChatDisplayCount
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersGameOptionEnvironmentContent/AllianceChatDisplayCount"); }
			}
			/// <summary>
			/// AllianceChatHigh, AllianceChatLow and AllianceChatLowest are three unrelated
			/// lookups. Nothing here orders or ranks them; the getters only return text.
			/// </summary>
			public static string AllianceChatHigh
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersGameOptionEnvironmentContent/AllianceChatHigh"); }
			}
			public static string AllianceChatLow
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersGameOptionEnvironmentContent/AllianceChatLow"); }
			}
			public static string AllianceChatLowest
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersGameOptionEnvironmentContent/AllianceChatLowest"); }
			}
			/// <summary>
			/// Broad, Middle, Small and Standard in this group are single-word terms. They resolve
			/// under the environment content prefix, not under any other group that might use the
			/// same words.
			/// </summary>
			public static string Broad
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersGameOptionEnvironmentContent/Broad"); }
			}
			public static string CanBeAdjustedToYourDevicesCapabilityBatteryWillBeConsumedMoreWithFasterFPS
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersGameOptionEnvironmentContent/CanBeAdjustedToYourDevicesCapabilityBatteryWillBeConsumedMoreWithFasterFPS"); }
			}
			public static string ExtentOfField
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersGameOptionEnvironmentContent/ExtentOfField"); }
			}
			public static string Graphics
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersGameOptionEnvironmentContent/Graphics"); }
			}
			/// <summary>
			/// The digits in HighFPS60 and StandardFPS30 are only part of the key text, for example
			/// TermDefinition/OthersGameOptionEnvironmentContent/HighFPS60. The getter returns a
			/// string and does not set or read any frame rate.
			/// </summary>
			public static string HighFPS60
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersGameOptionEnvironmentContent/HighFPS60"); }
			}
			public static string HighImageQuality
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersGameOptionEnvironmentContent/HighImageQuality"); }
			}
			public static string LowImageQuality
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersGameOptionEnvironmentContent/LowImageQuality"); }
			}
			public static string MarchDisplayCount
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersGameOptionEnvironmentContent/MarchDisplayCount"); }
			}
			/// <summary>
			/// MarchLineLow, MarchLineLowest and MarchLineMiddle are separate keys. As with the
			/// alliance chat terms, the getters encode no order among them.
			/// </summary>
			public static string MarchLineLow
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersGameOptionEnvironmentContent/MarchLineLow"); }
			}
			public static string MarchLineLowest
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersGameOptionEnvironmentContent/MarchLineLowest"); }
			}
			public static string MarchLineMiddle
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersGameOptionEnvironmentContent/MarchLineMiddle"); }
			}
			public static string Middle
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersGameOptionEnvironmentContent/Middle"); }
			}
			public static string PlayVoice
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersGameOptionEnvironmentContent/PlayVoice"); }
			}
			public static string ScreenResolution
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersGameOptionEnvironmentContent/ScreenResolution"); }
			}
			public static string Small
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersGameOptionEnvironmentContent/Small"); }
			}
			public static string Sound
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersGameOptionEnvironmentContent/Sound"); }
			}
			public static string SoundEffect
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersGameOptionEnvironmentContent/SoundEffect"); }
			}
			public static string Standard
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersGameOptionEnvironmentContent/Standard"); }
			}
			public static string StandardFPS30
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersGameOptionEnvironmentContent/StandardFPS30"); }
			}
			public static string Voice
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersGameOptionEnvironmentContent/Voice"); }
			}
		}
		/// <summary>
		/// Terms for the general content view. The class is not partial, so all of its members are
		/// declared here. Each getter sends
		/// TermDefinition/OthersGameOptionGeneralContent/&lt;Name&gt; to Get.
		/// </summary>
		public static class TermDefinition_OthersGameOptionGeneralContent
		{
			/// <summary>
			/// A Format-suffixed key for confirming a language change. The getter returns only the
			/// text and fills in no language name.
			/// </summary>
			public static string ChangeLanguageConfirmFormat
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersGameOptionGeneralContent/ChangeLanguageConfirmFormat"); }
			}
			public static string ConfigurationToConfirmBeforeGoldUse
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersGameOptionGeneralContent/ConfigurationToConfirmBeforeGoldUse"); }
			}
			/// <summary>
			/// The key keeps Ammount exactly as spelled. Get is called with this literal string, so
			/// the term must be stored under the same spelling.
			/// </summary>
			public static string DisplayConfirmBeforeUsingMoreThanConfiguredAmmountOfGold
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersGameOptionGeneralContent/DisplayConfirmBeforeUsingMoreThanConfiguredAmmountOfGold"); }
			}
			public static string DownloadViaWiFiConnectionIsRecommended
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersGameOptionGeneralContent/DownloadViaWiFiConnectionIsRecommended"); }
			}
			public static string FailedToSignIn
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersGameOptionGeneralContent/FailedToSignIn"); }
			}
			public static string FullDownload
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersGameOptionGeneralContent/FullDownload"); }
			}
			public static string InGameLoadingTimeCanBeDecreaseByDownloadingRequiredDataAtOnce
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersGameOptionGeneralContent/InGameLoadingTimeCanBeDecreaseByDownloadingRequiredDataAtOnce"); }
			}
			/// <summary>
			/// The language label properties go through the same Get call as every other term. The
			/// label returned is whatever text is stored for
			/// TermDefinition/OthersGameOptionGeneralContent/LanguageJapanese and its sibling keys.
			/// </summary>
			public static string LanguageJapanese
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersGameOptionGeneralContent/LanguageJapanese"); }
			}
			public static string LanguageKorean
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersGameOptionGeneralContent/LanguageKorean"); }
			}
			public static string LanguageSetting
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersGameOptionGeneralContent/LanguageSetting"); }
			}
			public static string LanguageTaiwan
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersGameOptionGeneralContent/LanguageTaiwan"); }
			}
			public static string LanguageUnitedStates
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersGameOptionGeneralContent/LanguageUnitedStates"); }
			}
			public static string Link
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersGameOptionGeneralContent/Link"); }
			}
			/// <summary>
			/// Link, LinkWithGameCenter and LinkWithGooglePlay are three separate keys, each with
			/// an UnLink counterpart further down. Each getter makes one independent lookup.
			/// </summary>
			public static string LinkWithGameCenter
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersGameOptionGeneralContent/LinkWithGameCenter"); }
			}
			public static string LinkWithGooglePlay
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersGameOptionGeneralContent/LinkWithGooglePlay"); }
			}
			public static string StartDownload
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersGameOptionGeneralContent/StartDownload"); }
			}
			/// <summary>
			/// Suppression and SuppressionOfConfirmScreen are distinct keys, even though one name
			/// is a prefix of the other. The match is on the full string, not on a partial one.
			/// </summary>
			public static string Suppression
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersGameOptionGeneralContent/Suppression"); }
			}
			public static string SuppressionOfConfirmScreen
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersGameOptionGeneralContent/SuppressionOfConfirmScreen"); }
			}
			public static string UnLinkWithGameCenter
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersGameOptionGeneralContent/UnLinkWithGameCenter"); }
			}
			public static string UnLinkWithGooglePlay
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersGameOptionGeneralContent/UnLinkWithGooglePlay"); }
			}
			/// <summary>
			/// UnsuppressedConfirmScreenThatWasMarkedAsSuppressed and the
			/// UnsuppressingConfirmScreenThatWasMarkedAsSuppressed term below it differ by a single
			/// word. Swapping the two properties at a call site would fetch the other term.
			/// </summary>
			public static string UnsuppressedConfirmScreenThatWasMarkedAsSuppressed
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersGameOptionGeneralContent/UnsuppressedConfirmScreenThatWasMarkedAsSuppressed"); }
			}
			public static string UnsuppressingConfirmScreenThatWasMarkedAsSuppressed
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersGameOptionGeneralContent/UnsuppressingConfirmScreenThatWasMarkedAsSuppressed"); }
			}
		}
		public static partial class TermDefinition_OthersGameOptionNotificationContent
		{
			/// <summary>
			/// First term of the notification content group. The class is declared partial, so more
			/// members can come from another partial declaration. Reading this property looks up
			/// TermDefinition/OthersGameOptionNotificationContent/AttackFromOther.
			/// </summary>
			public static string AttackFromOther
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersGameOptionNotificationContent/AttackFromOther"); }
			}
			public static string BoostEffectExpired
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersGameOptionNotificationContent/BoostEffectExpired"); }
			}
			public static string BuildingCompleted
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersGameOptionNotificationContent/BuildingCompleted"); }
			}
			public static string CreationOrEnhancementOfEquipmentCompleted
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersGameOptionNotificationContent/CreationOrEnhancementOfEquipmentCompleted"); }
			}
			/// <summary>
			/// NotificationPositionSetting, and its Description and Title variants, are three
			/// separate keys that share a prefix. Each one is fetched independently.
			/// </summary>
			public static string NotificationPositionSetting
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersGameOptionNotificationContent/NotificationPositionSetting"); }
			}
			public static string NotificationPositionSettingDescription
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersGameOptionNotificationContent/NotificationPositionSettingDescription"); }
			}
			public static string NotificationPositionSettingTitle
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersGameOptionNotificationContent/NotificationPositionSettingTitle"); }
			}
			public static string ResearchCompleted
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersGameOptionNotificationContent/ResearchCompleted"); }
			}
			public static string SoldierHeroReturned
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersGameOptionNotificationContent/SoldierHeroReturned"); }
			}
			public static string TimeToTemporarilyMutePushNotification
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersGameOptionNotificationContent/TimeToTemporarilyMutePushNotification"); }
			}
			public static string TypeOfPushNotification
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersGameOptionNotificationContent/TypeOfPushNotification"); }
			}
			public static string VibrationSetting
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersGameOptionNotificationContent/VibrationSetting"); }
			}
		}
		/// <summary>
		/// Terms for the playing content view. The class has two members, and each sends
		/// TermDefinition/OthersGameOptionPlayingContent/&lt;Name&gt; to Get.
		/// </summary>
		public static class TermDefinition_OthersGameOptionPlayingContent
		{
			public static string PlayMovieToChangeHeroSetting
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersGameOptionPlayingContent/PlayMovieToChangeHeroSetting"); }
			}
			public static string PlayMovieToChangeHeroTitle
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersGameOptionPlayingContent/PlayMovieToChangeHeroTitle"); }
			}
		}
		/// <summary>
		/// Terms for the recording mode view. Each getter sends
		/// TermDefinition/OthersGameOptionRecordingModeView/&lt;Name&gt; to Get; the class is not
		/// partial, so all members of the group are declared here.
		/// </summary>
		public static class TermDefinition_OthersGameOptionRecordingModeView
		{
			public static string EnableRecordingMode
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersGameOptionRecordingModeView/EnableRecordingMode"); }
			}
			public static string EnablingRecordingModeWillSwitchTheDisplayToTheFollowing
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersGameOptionRecordingModeView/EnablingRecordingModeWillSwitchTheDisplayToTheFollowing"); }
			}
			/// <summary>
			/// The whole long property name is used as the key's last segment. The text this
			/// returns comes only from Get, and this getter changes no display state.
			/// </summary>
			public static string HideCoordinateAndNameOnFieldHideMessageInCompactChatHideSomeOfNotificationPopUp
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersGameOptionRecordingModeView/HideCoordinateAndNameOnFieldHideMessageInCompactChatHideSomeOfNotificationPopUp"); }
			}
			public static string RecordingModeSetting
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersGameOptionRecordingModeView/RecordingModeSetting"); }
			}
		}
		/// <summary>
		/// Tab and heading terms for the game option view. Each getter sends
		/// TermDefinition/OthersGameOptionView/&lt;Name&gt; to Get.
		/// </summary>
		public static class TermDefinition_OthersGameOptionView
		{
			/// <summary>
			/// AutomaticallyTrackingOperationSetting, with its Description and Title variants, are
			/// three keys sharing a prefix. Each is looked up on its own.
			/// </summary>
			public static string AutomaticallyTrackingOperationSetting
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersGameOptionView/AutomaticallyTrackingOperationSetting"); }
			}
			public static string AutomaticallyTrackingOperationSettingDescription
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersGameOptionView/AutomaticallyTrackingOperationSettingDescription"); }
			}
			public static string AutomaticallyTrackingOperationSettingTitle
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersGameOptionView/AutomaticallyTrackingOperationSettingTitle"); }
			}
			public static string Configuration
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersGameOptionView/Configuration"); }
			}
			public static string Environment
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersGameOptionView/Environment"); }
			}
			public static string General
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersGameOptionView/General"); }
			}
			public static string Notification
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersGameOptionView/Notification"); }
			}
			public static string Playing
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersGameOptionView/Playing"); }
			}
		}
		/// <summary>
		/// Terms for the VIP settings view. Each getter sends
		/// TermDefinition/OthersGameOptionVipSettingsView/&lt;Name&gt; to Get, for example
		/// TermDefinition/OthersGameOptionVipSettingsView/HideVIPRank.
		/// </summary>
		public static class TermDefinition_OthersGameOptionVipSettingsView
		{
			public static string DescriptionText
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersGameOptionVipSettingsView/DescriptionText"); }
			}
			public static string HeaderText
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersGameOptionVipSettingsView/HeaderText"); }
			}
			public static string HideVIPRank
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersGameOptionVipSettingsView/HideVIPRank"); }
			}
		}
		/// <summary>
		/// Terms for the portable account page. This class is not partial. Each getter sends
		/// TermDefinition/OthersPortableAccountPage/&lt;Name&gt; to Get and returns only text,
		/// touching no account data.
		/// </summary>
		public static class TermDefinition_OthersPortableAccountPage
		{
			public static string ChangedPortableAccountId
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersPortableAccountPage/ChangedPortableAccountId"); }
			}
			public static string ChangedPortableAccountPassword
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersPortableAccountPage/ChangedPortableAccountPassword"); }
			}
			/// <summary>
			/// ChangeID and ChangePassword differ from ChangedPortableAccountId and
			/// ChangedPortableAccountPassword above them. These are four separate keys.
			/// </summary>
			public static string ChangeID
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersPortableAccountPage/ChangeID"); }
			}
			public static string ChangePassword
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersPortableAccountPage/ChangePassword"); }
			}
			public static string LoggedInID
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersPortableAccountPage/LoggedInID"); }
			}
			public static string LogOut
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersPortableAccountPage/LogOut"); }
			}
			/// <summary>
			/// The longest key in the group, used in full as the last segment. The getter only
			/// fetches text; reading it does not log out or shut anything down.
			/// </summary>
			public static string LogoutWillShutdownTheGameYouNeedToEnterPortableAccountToLoginAgainYouCanEnterFromTitlePageProceedToLogout
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersPortableAccountPage/LogoutWillShutdownTheGameYouNeedToEnterPortableAccountToLoginAgainYouCanEnterFromTitlePageProceedToLogout"); }
			}
			public static string PlayDataCanBeSavedByRegisteringPortableAccount
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersPortableAccountPage/PlayDataCanBeSavedByRegisteringPortableAccount"); }
			}
			public static string ProtectPlayDataBySettingAccountIDAndPassword
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersPortableAccountPage/ProtectPlayDataBySettingAccountIDAndPassword"); }
			}
			public static string RegisteredPortableAccount
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersPortableAccountPage/RegisteredPortableAccount"); }
			}
			public static string WhatIsPortableAccount
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersPortableAccountPage/WhatIsPortableAccount"); }
			}
		}
		/// <summary>
		/// Terms for the preload page. Each getter sends
		/// TermDefinition/OthersPreloadPage/&lt;Name&gt; to Get; none of them checks any download
		/// state.
		/// </summary>
		public static class TermDefinition_OthersPreloadPage
		{
			public static string DownloadCanBeCanceledAtAnyPointCancellingWillNotAffectProgressOfTheGame
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersPreloadPage/DownloadCanBeCanceledAtAnyPointCancellingWillNotAffectProgressOfTheGame"); }
			}
			public static string DownloadCompleted
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersPreloadPage/DownloadCompleted"); }
			}
			public static string GameDataIsUpToDate
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersPreloadPage/GameDataIsUpToDate"); }
			}
		}
		/// <summary>
		/// Terms for the push notification setting model. Each getter sends
		/// TermDefinition/OthersPushNotificationSettingContentModel/&lt;Name&gt; to Get. The class
		/// is not partial, so every member is declared here.
		/// </summary>
		public static class TermDefinition_OthersPushNotificationSettingContentModel
		{
			public static string WhenAboutToBeScouted
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersPushNotificationSettingContentModel/WhenAboutToBeScouted"); }
			}
			public static string WhenAllianceBoostWasUsed
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersPushNotificationSettingContentModel/WhenAllianceBoostWasUsed"); }
			}
			/// <summary>
			/// WhenAllianceMemberCarryingOutRallyAttack and WhenAllianceMemberUnderRallyAttack are
			/// separate keys. The difference between them is in the middle of the name, so the two
			/// are easy to swap by mistake.
			/// </summary>
			public static string WhenAllianceMemberCarryingOutRallyAttack
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersPushNotificationSettingContentModel/WhenAllianceMemberCarryingOutRallyAttack"); }
			}
			public static string WhenAllianceMemberUnderRallyAttack
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersPushNotificationSettingContentModel/WhenAllianceMemberUnderRallyAttack"); }
			}
			public static string WhenBonusSneakerBroughtGorgeousPresent
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersPushNotificationSettingContentModel/WhenBonusSneakerBroughtGorgeousPresent"); }
			}
			public static string WhenBoostEffectIsAboutToExpire
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersPushNotificationSettingContentModel/WhenBoostEffectIsAboutToExpire"); }
			}
			public static string WhenCompletedBuildingOrCompletedResearch
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersPushNotificationSettingContentModel/WhenCompletedBuildingOrCompletedResearch"); }
			}
			public static string WhenCompletedCreatingOrEnhancingEquipment
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersPushNotificationSettingContentModel/WhenCompletedCreatingOrEnhancingEquipment"); }
			}
			public static string WhenCompletedExpedition
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersPushNotificationSettingContentModel/WhenCompletedExpedition"); }
			}
			public static string WhenCompletedGathering
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersPushNotificationSettingContentModel/WhenCompletedGathering"); }
			}
			public static string WhenCompletedTrainingOrHealingSoldierBuildOrRepairDefensiveWeapon
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersPushNotificationSettingContentModel/WhenCompletedTrainingOrHealingSoldierBuildOrRepairDefensiveWeapon"); }
			}
			public static string WhenRankingEventStarted
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersPushNotificationSettingContentModel/WhenRankingEventStarted"); }
			}
			public static string WhenReadyToExpedition
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersPushNotificationSettingContentModel/WhenReadyToExpedition"); }
			}
			/// <summary>
			/// The key keeps Infomation exactly as spelled. Get receives this literal string, so
			/// the term must match it character for character.
			/// </summary>
			public static string WhenReceivedInfomationOfAdministration
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersPushNotificationSettingContentModel/WhenReceivedInfomationOfAdministration"); }
			}
			public static string WhenReceivedMail
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersPushNotificationSettingContentModel/WhenReceivedMail"); }
			}
			public static string WhenReinforcementWasSent
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersPushNotificationSettingContentModel/WhenReinforcementWasSent"); }
			}
			public static string WhenUnderAttack
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersPushNotificationSettingContentModel/WhenUnderAttack"); }
			}
			public static string WhenYouAreUnderRallyAttack
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersPushNotificationSettingContentModel/WhenYouAreUnderRallyAttack"); }
			}
		}
		/// <summary>
		/// Terms for the sleep mode dialog. Each of the two getters sends
		/// TermDefinition/OthersPushNotificationSettingSleepModeDialog/&lt;Name&gt; to Get.
		/// </summary>
		public static class TermDefinition_OthersPushNotificationSettingSleepModeDialog
		{
			public static string TemporaryDeactivateNotificationTime
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersPushNotificationSettingSleepModeDialog/TemporaryDeactivateNotificationTime"); }
			}
			public static string WillConfigureTimeNotToReceivePushNotification
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersPushNotificationSettingSleepModeDialog/WillConfigureTimeNotToReceivePushNotification"); }
			}
		}
		/// <summary>
		/// Terms for the support page. Each getter sends TermDefinition/OthersSupport/&lt;Name&gt;
		/// to Get. The class is not partial, so every member of this group is declared here.
		/// </summary>
		public static class TermDefinition_OthersSupport
		{
			public static string AppreciateIfYouCanTakeALookAtFrequentlyAskedQuestionAndAnswerAndListOfKnownIssueBeforeTheInquiry
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersSupport/AppreciateIfYouCanTakeALookAtFrequentlyAskedQuestionAndAnswerAndListOfKnownIssueBeforeTheInquiry"); }
			}
			public static string BeforeMakingAnInquiry
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersSupport/BeforeMakingAnInquiry"); }
			}
			/// <summary>
			/// The key keeps Follwing exactly as spelled. Editing that string, rather than the
			/// property name, would change which term is fetched.
			/// </summary>
			public static string FollwingInformationWillBeQuotedAutomaticallyInMail
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersSupport/FollwingInformationWillBeQuotedAutomaticallyInMail"); }
			}
			public static string GameProgressRelatedProblem
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersSupport/GameProgressRelatedProblem"); }
			}
			public static string GameRelatedProblem
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersSupport/GameRelatedProblem"); }
			}
			public static string InGamePurchaseRelatedProblem
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersSupport/InGamePurchaseRelatedProblem"); }
			}
			public static string InquiringCaution
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersSupport/InquiringCaution"); }
			}
			public static string NeedThisKindOfInformationRequestToHoldAnEventEtc
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersSupport/NeedThisKindOfInformationRequestToHoldAnEventEtc"); }
			}
			public static string NetworkErrorOccurredEtc
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersSupport/NetworkErrorOccurredEtc"); }
			}
			public static string OpinionAndRequest
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersSupport/OpinionAndRequest"); }
			}
			public static string PleaseFillInTheFollowing
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersSupport/PleaseFillInTheFollowing"); }
			}
			public static string PleaseTapApplicableContentAmongTheFollowingItemThisWillLaunchMailerPleaseFillInTheRequiredItemToMakeInquiry
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersSupport/PleaseTapApplicableContentAmongTheFollowingItemThisWillLaunchMailerPleaseFillInTheRequiredItemToMakeInquiry"); }
			}
			public static string PurchasedGoldIsNotReflectedEtc
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersSupport/PurchasedGoldIsNotReflectedEtc"); }
			}
			/// <summary>
			/// SupportMailAddress is a looked-up term like the others. This code holds no address;
			/// the returned value is whatever text Get gives back for this key.
			/// </summary>
			public static string SupportMailAddress
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersSupport/SupportMailAddress"); }
			}
			/// <summary>
			/// A Format-suffixed key. The getter returns only the text from Get and inserts no
			/// values into it.
			/// </summary>
			public static string ThereAreCaseWhereTheIssueCanBeFoundInHelpOrAnnouncementPleaseConsultThemBeforeMakingAnInquiryFormat
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersSupport/ThereAreCaseWhereTheIssueCanBeFoundInHelpOrAnnouncementPleaseConsultThemBeforeMakingAnInquiryFormat"); }
			}
		}
		/// <summary>
		/// Terms for a gift list entry. Each getter sends
		/// TermDefinition/OthersSystemGiftContent/&lt;Name&gt; to Get.
		/// </summary>
		public static class TermDefinition_OthersSystemGiftContent
		{
			public static string Expired
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersSystemGiftContent/Expired"); }
			}
			/// <summary>
			/// TimeLeftFormat is returned as-is. This getter computes no time and formats no
			/// remaining duration.
			/// </summary>
			public static string TimeLeftFormat
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersSystemGiftContent/TimeLeftFormat"); }
			}
		}
		public static partial class TermDefinition_OthersSystemGiftView
		{
			/// <summary>
			/// First term of the gift view group. The class is declared partial, so more members
			/// can come from another partial declaration. Reading this property looks up
			/// TermDefinition/OthersSystemGiftView/GiftBox.
			/// </summary>
			public static string GiftBox
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersSystemGiftView/GiftBox"); }
			}
			public static string GiftCount
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersSystemGiftView/GiftCount"); }
			}
			public static string NoGiftFound
			{
				get { return ScriptLocalization.Get("TermDefinition/OthersSystemGiftView/NoGiftFound"); }
			}
		}

		public static partial class Message
		{
			/// <summary>
			/// Message terms use the prefix Message/ rather than TermDefinition/&lt;group&gt;/. The
			/// key is Message/ followed by the property name with its underscore kept, for example
			/// Message/PreLoad_FaceBookAccountExistsChineseLanguage. The class is declared partial,
			/// so other members can be declared elsewhere.
			/// </summary>
			public static string PreLoad_FaceBookAccountExistsChineseLanguage
			{
				get { return ScriptLocalization.Get("Message/PreLoad_FaceBookAccountExistsChineseLanguage"); }
			}
			public static string PreLoad_FaceBookAccountExistsKoreanLanguage
			{
				get { return ScriptLocalization.Get("Message/PreLoad_FaceBookAccountExistsKoreanLanguage"); }
			}
			public static string PreLoad_FaceBookAccountExistsTaiwaneseLanguage
			{
				get { return ScriptLocalization.Get("Message/PreLoad_FaceBookAccountExistsTaiwaneseLanguage"); }
			}
			public static string PreLoad_FaceBookAccountExistsDifferentLanguage
			{
				get { return ScriptLocalization.Get("Message/PreLoad_FaceBookAccountExistsDifferentLanguage"); }
			}
			/// <summary>
			/// SocialAccount_SocialAccountConfirm, Error_SocialAccountIdAlreadyUse and
			/// SocialLogin_CompleteAssociation each map to Message/ plus their exact name. The
			/// underscore is part of the key and must stay as it is.
			/// </summary>
			public static string SocialAccount_SocialAccountConfirm
			{
				get { return ScriptLocalization.Get("Message/SocialAccount_SocialAccountConfirm"); }
			}
			public static string Error_SocialAccountIdAlreadyUse
			{
				get { return ScriptLocalization.Get("Message/Error_SocialAccountIdAlreadyUse"); }
			}
			public static string SocialLogin_CompleteAssociation
			{
				get { return ScriptLocalization.Get("Message/SocialLogin_CompleteAssociation"); }
			}
		}
	}
}
