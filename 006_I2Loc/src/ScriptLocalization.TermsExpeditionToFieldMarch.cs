/*
 * Exposes localized texts for expedition, account registration, field boss, map cell, field detail
 * and march screens as static read-only string properties. The properties are grouped into one
 * nested static class per screen inside ScriptLocalization. Every getter hands a fixed key literal
 * to ScriptLocalization.Get and returns its result unchanged, so the classes share no state and
 * can be read in any order. Keys follow the pattern "TermDefinition/<Screen>/<Term>". <Screen> is
 * the nested class name without its "TermDefinition_" start, and <Term> is the property name.
 * Callers therefore write TermDefinition_FieldCellDialog.Teleport to read
 * "TermDefinition/FieldCellDialog/Teleport".
 */
namespace I2.Loc
{
	public static partial class ScriptLocalization
	{
		public static partial class TermDefinition_ExpeditionCommon
		{
			/// <summary>
			/// Each getter looks the key up again on every read, so the result follows the current
			/// language. Cache it only if you also refresh it when the language changes.
			/// </summary>
			public static string Closed
			{
				// Nothing is stored between reads. The getter hands the literal key to
				// ScriptLocalization.Get and returns that call's result as it is, with no fallback
				// text of its own.
				get
				{
					// The key string has to match the term in the translation table exactly.
					// Renaming the property does not change which term is read.
					return ScriptLocalization.Get("TermDefinition/ExpeditionCommon/Closed");
				}
			}

			/// <summary>
			/// Worked key for this property: the class stem "TermDefinition/ExpeditionCommon/" plus
			/// "CollectionCount". A new property here should follow the same pattern, or its getter
			/// would read a term stored under another stem.
			/// </summary>
			public static string CollectionCount
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ExpeditionCommon/CollectionCount");
				}
			}

			/// <summary>
			/// ExpeditionAbilityHeader and TermDefinition_ExpeditionReportDialog.AbilityDescription
			/// sit under different prefixes. Their translations are edited and looked up
			/// independently, even if they read alike.
			/// </summary>
			public static string ExpeditionAbilityHeader
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ExpeditionCommon/ExpeditionAbilityHeader");
				}
			}

			/// <summary>
			/// Properties ending in Format return a template that the caller fills in. Keep the
			/// placeholders in each translation in line with the arguments the caller passes.
			/// </summary>
			public static string PreinitiationProgressFormat
			{
				get
				{
					// The template comes back unfilled. Any value substitution is left to the code
					// that receives this string, after the lookup.
					return ScriptLocalization.Get("TermDefinition/ExpeditionCommon/PreinitiationProgressFormat");
				}
			}
		}

		/// <summary>
		/// Terms for the expedition destination dialog. Every key here shares the
		/// "TermDefinition/ExpeditionDestinationDialog/" prefix, which matches the class name.
		/// </summary>
		public static class TermDefinition_ExpeditionDestinationDialog
		{
			/// <summary>
			/// ActualTimeRequired and BasicTimeRequired differ only in their last key segment. Both
			/// return plain strings, so a call site that uses one where the other was meant still
			/// compiles and shows the other label.
			/// </summary>
			public static string ActualTimeRequired
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ExpeditionDestinationDialog/ActualTimeRequired");
				}
			}

			public static string BasicTimeRequired
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ExpeditionDestinationDialog/BasicTimeRequired");
				}
			}

			public static string CollectedRewardCountFormat
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ExpeditionDestinationDialog/CollectedRewardCountFormat");
				}
			}

			/// <summary>
			/// Condition, RequiredItem and RequiredResources are separate terms under this dialog's
			/// prefix. None of them carries the Format suffix, and the getter returns each without
			/// any placeholder handling.
			/// </summary>
			public static string Condition
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ExpeditionDestinationDialog/Condition");
				}
			}

			/// <summary>
			/// Even a one-word label such as Depart has its own key under this dialog's prefix
			/// instead of reusing a shared term, so its wording can differ from screen to screen.
			/// </summary>
			public static string Depart
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ExpeditionDestinationDialog/Depart");
				}
			}

			public static string RequiredItem
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ExpeditionDestinationDialog/RequiredItem");
				}
			}

			public static string RequiredResources
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ExpeditionDestinationDialog/RequiredResources");
				}
			}

			/// <summary>
			/// UntilExpeditionCompletionFormat and UntilPreparationCompletionFormat look alike but
			/// read separate templates. Each template's placeholders live in its own table entry,
			/// so the two may expect different arguments.
			/// </summary>
			public static string UntilExpeditionCompletionFormat
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ExpeditionDestinationDialog/UntilExpeditionCompletionFormat");
				}
			}

			public static string UntilPreparationCompletionFormat
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ExpeditionDestinationDialog/UntilPreparationCompletionFormat");
				}
			}
		}

		/// <summary>
		/// The class name is the key prefix with its slashes turned into underscores. Keep the two
		/// in step when adding terms.
		/// </summary>
		public static class TermDefinition_ExpeditionPage
		{
			public static string SoloExpeditionButton
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ExpeditionPage/SoloExpeditionButton");
				}
			}

			/// <summary>
			/// ExpeditionPage.Title and ExpeditionReportDialog.Title have the same property name.
			/// Qualify the call with its class: the keys "TermDefinition/ExpeditionPage/Title" and
			/// "TermDefinition/ExpeditionReportDialog/Title" point at different table rows.
			/// </summary>
			public static string Title
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ExpeditionPage/Title");
				}
			}
		}

		/// <summary>
		/// There is one term here, read by its full key like every other accessor.
		/// </summary>
		public static class TermDefinition_ExpeditionPeriodContentModel
		{
			/// <summary>
			/// RemainingTimeFormat lives under the ContentModel prefix rather than
			/// ExpeditionCommon. A search for expedition terms by the common prefix will not find
			/// it.
			/// </summary>
			public static string RemainingTimeFormat
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ExpeditionPeriodContentModel/RemainingTimeFormat");
				}
			}
		}

		/// <summary>
		/// Report dialog terms read under "TermDefinition/ExpeditionReportDialog/". Being static,
		/// the class has no instances, and its three properties are reached through the type name
		/// only.
		/// </summary>
		public static class TermDefinition_ExpeditionReportDialog
		{
			public static string AbilityDescription
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ExpeditionReportDialog/AbilityDescription");
				}
			}

			/// <summary>
			/// RewardHeader and the other two getters here do not depend on one another. The dialog
			/// may read them in any order, or read only some of them.
			/// </summary>
			public static string RewardHeader
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ExpeditionReportDialog/RewardHeader");
				}
			}

			public static string Title
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ExpeditionReportDialog/Title");
				}
			}
		}

		/// <summary>
		/// This text is shown when the Facebook login fails. The platform name is part of the key
		/// itself.
		/// </summary>
		public static class TermDefinition_FacebookController
		{
			/// <summary>
			/// This class has one term, and its key repeats the class stem plus the property name
			/// as everywhere else. Moving the term to another class means changing the literal as
			/// well as the declaration.
			/// </summary>
			public static string LoginFacebookAccountFailed
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FacebookController/LoginFacebookAccountFailed");
				}
			}
		}

		/// <summary>
		/// Confirmation texts read under this class's own prefix. None of its five terms carries
		/// the Format suffix, so every getter here returns text meant to be used as given.
		/// </summary>
		public static class TermDefinition_FacebookRegisterConfirmDialog
		{
			public static string AssociatedAccount
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FacebookRegisterConfirmDialog/AssociatedAccount");
				}
			}

			/// <summary>
			/// The key contains "Confirmnation" as spelled. Correcting the spelling in the string
			/// alone would point at a term that the table does not hold.
			/// </summary>
			public static string MigrateFacebookAccountConfirmnation
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FacebookRegisterConfirmDialog/MigrateFacebookAccountConfirmnation");
				}
			}

			/// <summary>
			/// NeedsRegisterPortableAccount and NoPortableAccountWarning both concern a portable
			/// account but read different keys. Which one appears is decided by the caller, not in
			/// this class.
			/// </summary>
			public static string NeedsRegisterPortableAccount
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FacebookRegisterConfirmDialog/NeedsRegisterPortableAccount");
				}
			}

			public static string NoPortableAccountWarning
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FacebookRegisterConfirmDialog/NoPortableAccountWarning");
				}
			}

			/// <summary>
			/// NoRegistered keeps its name as written. The key literal ends in the same word, so
			/// the property and its term stay aligned.
			/// </summary>
			public static string NoRegistered
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FacebookRegisterConfirmDialog/NoRegistered");
				}
			}
		}

		/// <summary>
		/// A single-term class for the boss description dialog. MonsterInformation is read only
		/// through this class's own key and is not shared with the other FieldBoss classes.
		/// </summary>
		public static class TermDefinition_FieldBossDescriptionDialog
		{
			public static string MonsterInformation
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldBossDescriptionDialog/MonsterInformation");
				}
			}
		}

		/// <summary>
		/// Several keys in this class keep the spellings "Addtional", "Sumonner" and "Willg". The
		/// table entries use the same spellings, so change both sides together or neither.
		/// </summary>
		public static partial class TermDefinition_FieldBossDialog
		{
			/// <summary>
			/// AddtionalAttackOn and AddtionalAttackOff are separate terms, not one template with a
			/// state argument. A toggle display therefore picks one of the two getters.
			/// </summary>
			public static string AddtionalAttackFormat
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldBossDialog/AddtionalAttackFormat");
				}
			}

			public static string AddtionalAttackOff
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldBossDialog/AddtionalAttackOff");
				}
			}

			public static string AddtionalAttackOn
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldBossDialog/AddtionalAttackOn");
				}
			}

			public static string AddtionalAttackSetting
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldBossDialog/AddtionalAttackSetting");
				}
			}

			/// <summary>
			/// AddtionalAttackSetting and AddtionalAttackSettingDescription are unrelated as far as
			/// this code goes. Each getter reads its own row, and one can be translated without the
			/// other.
			/// </summary>
			public static string AddtionalAttackSettingDescription
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldBossDialog/AddtionalAttackSettingDescription");
				}
			}

			/// <summary>
			/// A FieldDetailDialog term has the same name but a different key, so the two can be
			/// translated separately.
			/// </summary>
			public static string AttackOutOfReachMaximumMarchDistanceIsFormat
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldBossDialog/AttackOutOfReachMaximumMarchDistanceIsFormat");
				}
			}

			public static string AttackPoint
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldBossDialog/AttackPoint");
				}
			}

			public static string AutomaticEnergyAcquisitionUse
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldBossDialog/AutomaticEnergyAcquisitionUse");
				}
			}

			/// <summary>
			/// The two CannotUseRepeatAttack terms name different reasons in their keys, NoBarrier
			/// and RepeatingToOtherFieldBoss. The caller has to test the reason itself and pick the
			/// matching getter.
			/// </summary>
			public static string CannotUseRepeatAttackBecauseOfNoBarrier
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldBossDialog/CannotUseRepeatAttackBecauseOfNoBarrier");
				}
			}

			public static string CannotUseRepeatAttackBecauseOfRepeatingToOtherFieldBoss
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldBossDialog/CannotUseRepeatAttackBecauseOfRepeatingToOtherFieldBoss");
				}
			}

			/// <summary>
			/// CantAdditionalAttack spells "Additional" in full, unlike the Addtional keys above. A
			/// text search for these terms should try both spellings.
			/// </summary>
			public static string CantAdditionalAttack
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldBossDialog/CantAdditionalAttack");
				}
			}

			public static string CantAttack
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldBossDialog/CantAttack");
				}
			}

			public static string CantChangeAdditionalAttackModelWhileMarching
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldBossDialog/CantChangeAdditionalAttackModelWhileMarching");
				}
			}

			/// <summary>
			/// ConfirmAutoEnergyUseDescription and ConfirmStartAutoRepeatAttackDescription carry no
			/// Format suffix. As with every term here, the getter does no placeholder handling.
			/// </summary>
			public static string ConfirmAutoEnergyUseDescription
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldBossDialog/ConfirmAutoEnergyUseDescription");
				}
			}

			public static string ConfirmStartAutoRepeatAttackDescription
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldBossDialog/ConfirmStartAutoRepeatAttackDescription");
				}
			}

			public static string DamageDealtRanking
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldBossDialog/DamageDealtRanking");
				}
			}

			/// <summary>
			/// DecidedSumonnerReward and SumonnerRewardFormat further down share the "Sumonner"
			/// stem but are separate terms. Only the second is marked as a template by its suffix.
			/// </summary>
			public static string DecidedSumonnerReward
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldBossDialog/DecidedSumonnerReward");
				}
			}

			public static string EnergyAcquisitionUseSettingDescription
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldBossDialog/EnergyAcquisitionUseSettingDescription");
				}
			}

			public static string FieldBossAttackSettings
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldBossDialog/FieldBossAttackSettings");
				}
			}

			/// <summary>
			/// Format term: the caller supplies the values for its placeholders before display.
			/// </summary>
			public static string IsVanishedByTimeExpirationFormat
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldBossDialog/IsVanishedByTimeExpirationFormat");
				}
			}

			public static string MarchCountHasReachedMaximum
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldBossDialog/MarchCountHasReachedMaximum");
				}
			}

			public static string MarchDuration
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldBossDialog/MarchDuration");
				}
			}

			public static string MarchSpeedWillBeDecreasedThanUsualOnPermafrostAreYouOk
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldBossDialog/MarchSpeedWillBeDecreasedThanUsualOnPermafrostAreYouOk");
				}
			}

			/// <summary>
			/// Long names such as this one are the term names verbatim. The property may be renamed
			/// freely, but the key literal must keep the full term name, or it no longer points at
			/// this term.
			/// </summary>
			public static string MonsterWillVanishDueToExpirationBeforeArrivalWouldYouLikeToAttack
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldBossDialog/MonsterWillVanishDueToExpirationBeforeArrivalWouldYouLikeToAttack");
				}
			}

			public static string PlayersParticipatingFriendshipBonusInEffectFormat
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldBossDialog/PlayersParticipatingFriendshipBonusInEffectFormat");
				}
			}

			public static string RepeatAttackFieldBoss
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldBossDialog/RepeatAttackFieldBoss");
				}
			}

			/// <summary>
			/// SearchRecommendedSameTypeFieldBossSetting and its Description partner are
			/// independent keys. The Description ending is part of each term name, not a flag
			/// passed to Get.
			/// </summary>
			public static string SearchRecommendedSameTypeFieldBossSetting
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldBossDialog/SearchRecommendedSameTypeFieldBossSetting");
				}
			}

			public static string SearchRecommendedSameTypeFieldBossSettingDescription
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldBossDialog/SearchRecommendedSameTypeFieldBossSettingDescription");
				}
			}

			public static string SumonnerRewardFormat
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldBossDialog/SumonnerRewardFormat");
				}
			}

			/// <summary>
			/// TermDefinition_FieldBossDialogModel has a property with the same name that reads a
			/// different key. Pick the class that matches the screen showing the text.
			/// </summary>
			public static string ThisMonsterHasVanished
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldBossDialog/ThisMonsterHasVanished");
				}
			}

			/// <summary>
			/// TimeAttackConditionFormat belongs to this dialog's prefix, while the time attack
			/// info texts sit in TermDefinition_FieldBossTimeAttackInfoDialog. Edits to one group
			/// do not reach the other.
			/// </summary>
			public static string TimeAttackConditionFormat
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldBossDialog/TimeAttackConditionFormat");
				}
			}

			public static string UntilAttackable
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldBossDialog/UntilAttackable");
				}
			}

			/// <summary>
			/// The two UseVipPointItem templates differ only by ForSummonedFieldBoss versus
			/// ForUniqueFieldBoss at the end of the key. The caller decides which one applies,
			/// because neither getter takes an argument.
			/// </summary>
			public static string UseVipPointItemBecauseLockedRepeatAttackForSummonedFieldBossFormat
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldBossDialog/UseVipPointItemBecauseLockedRepeatAttackForSummonedFieldBossFormat");
				}
			}

			public static string UseVipPointItemBecauseLockedRepeatAttackForUniqueFieldBossFormat
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldBossDialog/UseVipPointItemBecauseLockedRepeatAttackForUniqueFieldBossFormat");
				}
			}

			/// <summary>
			/// The key contains the spelling "Willg", so the term name must match it exactly.
			/// </summary>
			public static string WillgInterruptAttackBecauseMaxEnergyIsLessThanRequiredEnergyToAdditionalAttackAreYouOk
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldBossDialog/WillgInterruptAttackBecauseMaxEnergyIsLessThanRequiredEnergyToAdditionalAttackAreYouOk");
				}
			}

			/// <summary>
			/// This term and CannotJoinBecauseOfWouldYouLikeToRecoverLifeFormat in FieldMarchDialog
			/// share wording in their names. They are separate keys under separate prefixes.
			/// </summary>
			public static string WouldYouLikeToRecoverLife
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldBossDialog/WouldYouLikeToRecoverLife");
				}
			}
		}

		/// <summary>
		/// Model-side texts. The names overlap with FieldBossDialog, but the keys sit under their
		/// own prefix.
		/// </summary>
		public static class TermDefinition_FieldBossDialogModel
		{
			/// <summary>
			/// CannotAttackInThisWorld has no counterpart in FieldBossDialog and exists only under
			/// this model prefix.
			/// </summary>
			public static string CannotAttackInThisWorld
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldBossDialogModel/CannotAttackInThisWorld");
				}
			}

			public static string ThisMonsterHasVanished
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldBossDialogModel/ThisMonsterHasVanished");
				}
			}
		}

		/// <summary>
		/// The long property name mirrors the term name. Keep it in step with the key, not with the
		/// displayed wording.
		/// </summary>
		public static class TermDefinition_FieldBossResourceRewardDialog
		{
			public static string ItemCanBeFoundRarelyWhileGatheringResourceItemBroughtBackCanBeCheckInReport
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldBossResourceRewardDialog/ItemCanBeFoundRarelyWhileGatheringResourceItemBroughtBackCanBeCheckInReport");
				}
			}
		}

		public static partial class TermDefinition_FieldBossRewardDialog
		{
			/// <summary>
			/// The stem is repeated in every literal of this class rather than kept in a constant.
			/// Renaming the dialog's prefix means editing all six key strings by hand.
			/// </summary>
			public static string AttackReward
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldBossRewardDialog/AttackReward");
				}
			}

			public static string DropItemWithEachAttack
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldBossRewardDialog/DropItemWithEachAttack");
				}
			}

			public static string FinalAttackReward
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldBossRewardDialog/FinalAttackReward");
				}
			}

			public static string NumberOneInAllianceRankingReward
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldBossRewardDialog/NumberOneInAllianceRankingReward");
				}
			}

			/// <summary>
			/// The two RewardToAllMemberOfAlliance names match their term names letter for letter.
			/// They differ only in WhichMadeFinalAttackToMonster versus WithMostDamageDealt, which
			/// is easy to misread at a call site.
			/// </summary>
			public static string RewardToAllMemberOfAllianceWhichMadeFinalAttackToMonsterRewardWillBeSentToAlliancePresent
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldBossRewardDialog/RewardToAllMemberOfAllianceWhichMadeFinalAttackToMonsterRewardWillBeSentToAlliancePresent");
				}
			}

			public static string RewardToAllMemberOfAllianceWithMostDamageDealtRewardWillBeSentToAlliancePresent
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldBossRewardDialog/RewardToAllMemberOfAllianceWithMostDamageDealtRewardWillBeSentToAlliancePresent");
				}
			}
		}

		/// <summary>
		/// Summoner info texts. Format members here need their values supplied by the caller.
		/// </summary>
		public static class TermDefinition_FieldBossSummonerInfoDialog
		{
			/// <summary>
			/// AnyoneAttackable and SummonerAndAllianceMembersCanAttackEachFixedTime are separate
			/// terms. No getter here takes input, so the caller chooses between them.
			/// </summary>
			public static string AnyoneAttackable
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldBossSummonerInfoDialog/AnyoneAttackable");
				}
			}

			public static string DissolvedSummonerAlliance
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldBossSummonerInfoDialog/DissolvedSummonerAlliance");
				}
			}

			/// <summary>
			/// QuantityOfAttackedMembersNow has no Format suffix, while QuantityOfMembersFormat
			/// does. Keep them apart when a count has to appear: only the second is marked as a
			/// template.
			/// </summary>
			public static string QuantityOfAttackedMembersNow
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldBossSummonerInfoDialog/QuantityOfAttackedMembersNow");
				}
			}

			public static string QuantityOfMembersFormat
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldBossSummonerInfoDialog/QuantityOfMembersFormat");
				}
			}

			public static string ReceiveRewardAfterKillBossUpgradeRewardByAttackedAllianceMember
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldBossSummonerInfoDialog/ReceiveRewardAfterKillBossUpgradeRewardByAttackedAllianceMember");
				}
			}

			public static string RequiredQuantityOfMembersToReceiveMaxReward
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldBossSummonerInfoDialog/RequiredQuantityOfMembersToReceiveMaxReward");
				}
			}

			/// <summary>
			/// Summoner and SummonerAlliance are two separate labels. This code inserts no name
			/// into either of them.
			/// </summary>
			public static string Summoner
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldBossSummonerInfoDialog/Summoner");
				}
			}

			public static string SummonerAlliance
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldBossSummonerInfoDialog/SummonerAlliance");
				}
			}

			public static string SummonerAndAllianceMembersCanAttackEachFixedTime
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldBossSummonerInfoDialog/SummonerAndAllianceMembersCanAttackEachFixedTime");
				}
			}

			public static string SummonerInformation
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldBossSummonerInfoDialog/SummonerInformation");
				}
			}

			/// <summary>
			/// This key uses the same spelling "Sumonner" as its FieldBossDialog counterpart, but
			/// it lives under a different prefix.
			/// </summary>
			public static string SumonnerReward
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldBossSummonerInfoDialog/SumonnerReward");
				}
			}

			/// <summary>
			/// UntilUnlockingFormat is this class's second template, after QuantityOfMembersFormat,
			/// and it is returned unfilled like the first.
			/// </summary>
			public static string UntilUnlockingFormat
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldBossSummonerInfoDialog/UntilUnlockingFormat");
				}
			}
		}

		/// <summary>
		/// Time attack info texts. Alliance and Player are separate terms, so each label can be
		/// translated on its own.
		/// </summary>
		public static class TermDefinition_FieldBossTimeAttackInfoDialog
		{
			public static string Alliance
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldBossTimeAttackInfoDialog/Alliance");
				}
			}

			public static string AttackOnlyAllianceMember
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldBossTimeAttackInfoDialog/AttackOnlyAllianceMember");
				}
			}

			public static string AttackOnlyAllianceMemberWithWaitingTime
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldBossTimeAttackInfoDialog/AttackOnlyAllianceMemberWithWaitingTime");
				}
			}

			/// <summary>
			/// CurrentVictoryCount and VictoryCount read different keys. Both getters compile in
			/// the same spot, so the class name alone does not prevent using one for the other.
			/// </summary>
			public static string CurrentVictoryCount
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldBossTimeAttackInfoDialog/CurrentVictoryCount");
				}
			}

			public static string DissolvedAlliance
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldBossTimeAttackInfoDialog/DissolvedAlliance");
				}
			}

			/// <summary>
			/// EventBeingHeld and ReminingTimeToEventBegining carry no Format suffix. Any time
			/// value shown with them is added by the caller, not produced here.
			/// </summary>
			public static string EventBeingHeld
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldBossTimeAttackInfoDialog/EventBeingHeld");
				}
			}

			public static string PersonalTimeAttackEventDescription
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldBossTimeAttackInfoDialog/PersonalTimeAttackEventDescription");
				}
			}

			public static string Player
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldBossTimeAttackInfoDialog/Player");
				}
			}

			/// <summary>
			/// The key keeps the spellings "Remining" and "Begining" as written.
			/// </summary>
			public static string ReminingTimeToEventBegining
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldBossTimeAttackInfoDialog/ReminingTimeToEventBegining");
				}
			}

			public static string RuleDescription
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldBossTimeAttackInfoDialog/RuleDescription");
				}
			}

			public static string VictoryCount
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldBossTimeAttackInfoDialog/VictoryCount");
				}
			}
		}

		/// <summary>
		/// Map cell action texts: teleport and field boss summon warnings.
		/// </summary>
		public static class TermDefinition_FieldCellDialog
		{
			/// <summary>
			/// Each CannotTeleport term in this class names one reason in its key. The getters take
			/// no reason code, so the caller maps each failure to the matching property.
			/// </summary>
			public static string CannotDirectlyTeleportToThisLocationOfOtherWorld
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldCellDialog/CannotDirectlyTeleportToThisLocationOfOtherWorld");
				}
			}

			public static string CannotTeleportBecauseNumberOfPlayersReachedTheMaximumOfHowManyPlayersThisWorldCanSupport
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldCellDialog/CannotTeleportBecauseNumberOfPlayersReachedTheMaximumOfHowManyPlayersThisWorldCanSupport");
				}
			}

			/// <summary>
			/// The level limit in this name is just part of the term key. The text shown comes from
			/// the table, so changing the game rule does not change this string.
			/// </summary>
			public static string CannotTeleportBecauseYouDoNotHaveBeginnerTeleportBeginnerTeleportCanBeUsedWhileYourCastleLevelIsOrBelowSix
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldCellDialog/CannotTeleportBecauseYouDoNotHaveBeginnerTeleportBeginnerTeleportCanBeUsedWhileYourCastleLevelIsOrBelowSix");
				}
			}

			/// <summary>
			/// CannotTeleportToThisLocation is the one teleport term whose key names no specific
			/// reason.
			/// </summary>
			public static string CannotTeleportToThisLocation
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldCellDialog/CannotTeleportToThisLocation");
				}
			}

			public static string CannotTeleportWhileArmyHasBeenDispatched
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldCellDialog/CannotTeleportWhileArmyHasBeenDispatched");
				}
			}

			public static string CannotTeleportWhileArmyIsGathering
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldCellDialog/CannotTeleportWhileArmyIsGathering");
				}
			}

			/// <summary>
			/// A term's class decides its prefix. SummonFieldBoss reads
			/// "TermDefinition/FieldCellDialog/SummonFieldBoss", not a key under one of the
			/// FieldBoss classes.
			/// </summary>
			public static string SummonFieldBoss
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldCellDialog/SummonFieldBoss");
				}
			}

			public static string Teleport
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldCellDialog/Teleport");
				}
			}

			/// <summary>
			/// The three Unsummonable warnings differ by their middle word: none, UnlessAdjacent
			/// and UnlessMemberOfAlliance. Each has its own getter and its own key.
			/// </summary>
			public static string UnsummonablePositionWarning
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldCellDialog/UnsummonablePositionWarning");
				}
			}

			public static string UnsummonableUnlessAdjacentPositionWarning
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldCellDialog/UnsummonableUnlessAdjacentPositionWarning");
				}
			}

			public static string UnsummonableUnlessMemberOfAllianceWarning
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldCellDialog/UnsummonableUnlessMemberOfAllianceWarning");
				}
			}
		}

		/// <summary>
		/// Field detail texts. Several Format terms expect distances or names passed in by the
		/// caller.
		/// </summary>
		public static partial class TermDefinition_FieldDetailDialog
		{
			/// <summary>
			/// This key shares its ending with the GatheringOutOfReach and ReinforcementOutOfReach
			/// keys below. Only the first word tells attack, gathering and reinforcement apart.
			/// </summary>
			public static string AttackOutOfReachMaximumMarchDistanceIsFormat
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldDetailDialog/AttackOutOfReachMaximumMarchDistanceIsFormat");
				}
			}

			public static string CannotAttackBecauseItIsProtected
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldDetailDialog/CannotAttackBecauseItIsProtected");
				}
			}

			public static string CannotAttackBecauseMarchCountHasReachedMaximum
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldDetailDialog/CannotAttackBecauseMarchCountHasReachedMaximum");
				}
			}

			public static string CannotAttackBecauseOfSameWorldUserInUniversalWar
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldDetailDialog/CannotAttackBecauseOfSameWorldUserInUniversalWar");
				}
			}

			public static string CannotAttackBecauseOfShieldBarrier
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldDetailDialog/CannotAttackBecauseOfShieldBarrier");
				}
			}

			public static string CannotAttackBecauseYouDoNotBelongToAnyAlliance
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldDetailDialog/CannotAttackBecauseYouDoNotBelongToAnyAlliance");
				}
			}

			public static string CannotAttackWisdomOfPowerFromOutsidePermafrost
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldDetailDialog/CannotAttackWisdomOfPowerFromOutsidePermafrost");
				}
			}

			/// <summary>
			/// Both this key and the one without "Format" exist. The plain one is for text without
			/// placeholders, so the caller must pick the right one.
			/// </summary>
			public static string CannotAttackWisdomOfPowerFromOutsidePermafrostFormat
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldDetailDialog/CannotAttackWisdomOfPowerFromOutsidePermafrostFormat");
				}
			}

			/// <summary>
			/// The two CannotDispatchArmy terms differ only by the ByOtherPlayer ending. The caller
			/// decides which case applies.
			/// </summary>
			public static string CannotDispatchArmyBecauseItIsAlreadyGathered
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldDetailDialog/CannotDispatchArmyBecauseItIsAlreadyGathered");
				}
			}

			public static string CannotDispatchArmyBecauseItIsAlreadyGatheredByOtherPlayer
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldDetailDialog/CannotDispatchArmyBecauseItIsAlreadyGatheredByOtherPlayer");
				}
			}

			/// <summary>
			/// This summon warning lives in FieldDetailDialog, not in FieldCellDialog with the
			/// other summon warnings, so look it up under this prefix.
			/// </summary>
			public static string CannotSummonFieldBossBecauseOfExistWarTraceFormat
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldDetailDialog/CannotSummonFieldBossBecauseOfExistWarTraceFormat");
				}
			}

			/// <summary>
			/// Of the two WarTraceOccupancy teleport terms, only this one is marked as a template
			/// by its suffix. The WithoutUser term carries no Format suffix.
			/// </summary>
			public static string CannotTeleportBecauseOfWarTraceOccupancyFormat
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldDetailDialog/CannotTeleportBecauseOfWarTraceOccupancyFormat");
				}
			}

			public static string CannotTeleportBecauseOfWarTraceOccupancyWithoutUser
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldDetailDialog/CannotTeleportBecauseOfWarTraceOccupancyWithoutUser");
				}
			}

			public static string GatheringOutOfReachMaximumMarchDistanceIsFormat
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldDetailDialog/GatheringOutOfReachMaximumMarchDistanceIsFormat");
				}
			}

			public static string NoRallyAttack
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldDetailDialog/NoRallyAttack");
				}
			}

			public static string ReinforcementOutOfReachMaximumMarchDistanceIsFormat
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldDetailDialog/ReinforcementOutOfReachMaximumMarchDistanceIsFormat");
				}
			}

			public static string UnableToPerformRallyAttackBecauseYouDoNotBelongToAnyAlliance
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldDetailDialog/UnableToPerformRallyAttackBecauseYouDoNotBelongToAnyAlliance");
				}
			}

			public static string WarTraceOccupancyReminder
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldDetailDialog/WarTraceOccupancyReminder");
				}
			}
		}

		/// <summary>
		/// March setup texts. MarchDuration, MarchCountHasReachedMaximum and the permafrost warning
		/// duplicate the names in FieldBossDialog, but each reads its own key.
		/// </summary>
		public static class TermDefinition_FieldMarchDialog
		{
			/// <summary>
			/// As in every class here, the order of the getters carries no meaning, and a new term
			/// can be added at any position.
			/// </summary>
			public static string AllArmy
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldMarchDialog/AllArmy");
				}
			}

			public static string CannotJoinBecauseOfWouldYouLikeToRecoverLifeFormat
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldMarchDialog/CannotJoinBecauseOfWouldYouLikeToRecoverLifeFormat");
				}
			}

			public static string CannotMakeItOnRallyAttackMarchStartTimeAreYouOk
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldMarchDialog/CannotMakeItOnRallyAttackMarchStartTimeAreYouOk");
				}
			}

			public static string CantRaidDescription
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldMarchDialog/CantRaidDescription");
				}
			}

			/// <summary>
			/// EstimatedMarchDuration and MarchDuration are distinct keys in this class. The
			/// estimated text is its own table row, not MarchDuration with a word added at runtime.
			/// </summary>
			public static string EstimatedMarchDuration
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldMarchDialog/EstimatedMarchDuration");
				}
			}

			public static string HeroMustBeIncludedWhenAttackingTowerOfWisdom
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldMarchDialog/HeroMustBeIncludedWhenAttackingTowerOfWisdom");
				}
			}

			/// <summary>
			/// Format counterpart of the term above. It needs the caller's arguments.
			/// </summary>
			public static string HeroMustBeIncludedWhenAttackingTowerOfWisdomFormat
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldMarchDialog/HeroMustBeIncludedWhenAttackingTowerOfWisdomFormat");
				}
			}

			public static string HeroMustBeIncludedWhenPromoteRallyAttack
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldMarchDialog/HeroMustBeIncludedWhenPromoteRallyAttack");
				}
			}

			public static string MarchCountHasReachedMaximum
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldMarchDialog/MarchCountHasReachedMaximum");
				}
			}

			public static string MarchDuration
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldMarchDialog/MarchDuration");
				}
			}

			/// <summary>
			/// MarchingSoldierCount and TransportationPower only return their labels. The numbers
			/// shown beside them are not produced in this class.
			/// </summary>
			public static string MarchingSoldierCount
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldMarchDialog/MarchingSoldierCount");
				}
			}

			public static string MarchSpeedWillBeDecreasedThanUsualOnPermafrostAreYouOk
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldMarchDialog/MarchSpeedWillBeDecreasedThanUsualOnPermafrostAreYouOk");
				}
			}

			public static string NoMoreHeal
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldMarchDialog/NoMoreHeal");
				}
			}

			/// <summary>
			/// NormalBattleMessage and NormalBattleNote share the NormalBattle stem but are two
			/// separate terms, each with its own key.
			/// </summary>
			public static string NormalBattleMessage
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldMarchDialog/NormalBattleMessage");
				}
			}

			public static string NormalBattleNote
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldMarchDialog/NormalBattleNote");
				}
			}

			/// <summary>
			/// NoSoldierAvailableForMarch and SelectOneOrMoreSoldier name different situations. The
			/// caller's own checks decide which one is read.
			/// </summary>
			public static string NoSoldierAvailableForMarch
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldMarchDialog/NoSoldierAvailableForMarch");
				}
			}

			public static string SelectOneOrMoreSoldier
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldMarchDialog/SelectOneOrMoreSoldier");
				}
			}

			/// <summary>
			/// The name ends in AreYouOkFormat, so this term is both a question and a template. The
			/// caller fills it before display.
			/// </summary>
			public static string ShieldBarrierWillBeDeactivatedAsResultAreYouOkFormat
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldMarchDialog/ShieldBarrierWillBeDeactivatedAsResultAreYouOkFormat");
				}
			}

			public static string StartRallying
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldMarchDialog/StartRallying");
				}
			}

			public static string TransportationPower
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldMarchDialog/TransportationPower");
				}
			}

			/// <summary>
			/// The TroopsSuite terms share one stem. TroopsSuiteEdit reads as a label, while the
			/// other five name conditions, and each maps to a separate key.
			/// </summary>
			public static string TroopsSuiteAbsentHero
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldMarchDialog/TroopsSuiteAbsentHero");
				}
			}

			public static string TroopsSuiteEdit
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldMarchDialog/TroopsSuiteEdit");
				}
			}

			public static string TroopsSuiteExcessSoldier
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldMarchDialog/TroopsSuiteExcessSoldier");
				}
			}

			public static string TroopsSuiteLacksSomeSoldier
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldMarchDialog/TroopsSuiteLacksSomeSoldier");
				}
			}

			public static string TroopsSuiteNotExistsData
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldMarchDialog/TroopsSuiteNotExistsData");
				}
			}

			public static string TroopsSuiteOverSoldierCapacity
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldMarchDialog/TroopsSuiteOverSoldierCapacity");
				}
			}
		}

		/// <summary>
		/// There is one model-side term for when a march has no destination.
		/// </summary>
		public static class TermDefinition_FieldMarchDialogModel
		{
			/// <summary>
			/// The full key is "TermDefinition/FieldMarchDialogModel/NoDestination". The Model
			/// ending of the class name carries through into the key's middle segment.
			/// </summary>
			public static string NoDestination
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/FieldMarchDialogModel/NoDestination");
				}
			}
		}
	}
}
