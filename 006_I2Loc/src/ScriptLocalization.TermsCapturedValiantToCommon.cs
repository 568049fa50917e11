/*
 * Exposes fixed localization terms as read-only static string properties, grouped into nested
 * static classes inside ScriptLocalization, with one class per screen or dialog plus a shared
 * Common group. Each getter passes a constant term key to ScriptLocalization.Get and returns
 * whatever that call yields. The getters store nothing themselves, so every read performs a new
 * Get call. In every getter here the key is written out by hand: "TermDefinition/", then the
 * nested class name without its "TermDefinition_" prefix, then the property name. For example,
 * TermDefinition_ChatDialog.HideChat reads "TermDefinition/ChatDialog/HideChat". The getters hold
 * no state of their own and need no call order; their only dependency is Get.
 */
namespace I2.Loc
{
	public static partial class ScriptLocalization
	{
		public static partial class TermDefinition_BoostDailyBarrierSettingDialog
		{
			/// <summary>
			/// These properties have no setter. To change the displayed text, edit the localization
			/// data under the key, not this code. The class is declared partial, so every
			/// declaration of TermDefinition_BoostDailyBarrierSettingDialog compiles into a single
			/// class, and a property name used here cannot be declared again in any of them.
			/// </summary>
			public static string DoYouWantToChangeShieldReservationTime
			{
				get
				{
					// The lookup depends only on this string literal. Renaming the property leaves
					// the key unchanged. Editing the literal makes the getter request a different
					// term.
					return ScriptLocalization.Get("TermDefinition/BoostDailyBarrierSettingDialog/DoYouWantToChangeShieldReservationTime");
				}
			}

			public static string ShieldCannotBeActivated
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/BoostDailyBarrierSettingDialog/ShieldCannotBeActivated");
				}
			}

			/// <summary>
			/// The getter returns the looked-up text as is and formats nothing. If the text
			/// contains placeholders, the caller must fill them, for example with string.Format,
			/// and must pass the arguments the translation expects.
			/// </summary>
			public static string ShouldSetShieldReservationTimeAfterMinutesFromNowFormat
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/BoostDailyBarrierSettingDialog/ShouldSetShieldReservationTimeAfterMinutesFromNowFormat");
				}
			}
		}

		/// <summary>
		/// Every key in this group starts with "TermDefinition/CapturedValiantContent/". Each of
		/// its five properties appends only its own name to that prefix.
		/// </summary>
		public static class TermDefinition_CapturedValiantContent
		{
			/// <summary>
			/// TermDefinition_CapturedValiantsDialogContent has a property with the same name, but
			/// the two keys differ in the category segment. The two can therefore hold different
			/// translations, and editing one leaves the other unchanged.
			/// </summary>
			public static string AreYouSureToReleaseThisValiant
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/CapturedValiantContent/AreYouSureToReleaseThisValiant");
				}
			}

			/// <summary>
			/// UntilDisappear, UntilRelease and UntilSealing differ only in the last key segment,
			/// and each reads a separate term. Nothing here chooses between them, so the caller
			/// picks the one that fits.
			/// </summary>
			public static string UntilDisappear
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/CapturedValiantContent/UntilDisappear");
				}
			}

			public static string UntilRelease
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/CapturedValiantContent/UntilRelease");
				}
			}

			public static string UntilSealing
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/CapturedValiantContent/UntilSealing");
				}
			}

			/// <summary>
			/// The same property name appears in TermDefinition_CapturedValiantsDialogContent,
			/// where it reads its own key under that category.
			/// </summary>
			public static string ValiantRelease
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/CapturedValiantContent/ValiantRelease");
				}
			}
		}

		public static class TermDefinition_CapturedValiantsDialog
		{
			/// <summary>
			/// Every property in this group reads a key under
			/// "TermDefinition/CapturedValiantsDialog/". The two Content groups on either side use
			/// other categories, and their terms are stored separately.
			/// </summary>
			public static string CapturedValiants
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/CapturedValiantsDialog/CapturedValiants");
				}
			}

			public static string DescriptionFormat
			{
				get
				{
					// The key ends in Format, yet the getter only returns the raw text. Any
					// substitution into it is done by the caller after this returns.
					return ScriptLocalization.Get("TermDefinition/CapturedValiantsDialog/DescriptionFormat");
				}
			}

			public static string ListOfPrisoner
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/CapturedValiantsDialog/ListOfPrisoner");
				}
			}

			/// <summary>
			/// This getter reads a fixed key and does no counting. Deciding when the list is empty
			/// and this text applies is the caller's job.
			/// </summary>
			public static string NoPrisonerFound
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/CapturedValiantsDialog/NoPrisonerFound");
				}
			}

			public static string ReleaseIfLose
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/CapturedValiantsDialog/ReleaseIfLose");
				}
			}
		}

		public static class TermDefinition_CapturedValiantsDialogContent
		{
			/// <summary>
			/// This class holds only two terms, and both names also appear in
			/// TermDefinition_CapturedValiantContent. Callers get the right text only by naming the
			/// right class, because the property names alone do not tell the keys apart.
			/// </summary>
			public static string AreYouSureToReleaseThisValiant
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/CapturedValiantsDialogContent/AreYouSureToReleaseThisValiant");
				}
			}

			public static string ValiantRelease
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/CapturedValiantsDialogContent/ValiantRelease");
				}
			}
		}

		public static class TermDefinition_ChargeCoinShopBirthDateRagistrationDialog
		{
			/// <summary>
			/// The category segment in each key in this class equals the class name after
			/// "TermDefinition_", spelled exactly as written here. The class name and the key are
			/// matched by hand, not generated at run time, so changing one does not change the
			/// other.
			/// </summary>
			public static string AgeVerification
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ChargeCoinShopBirthDateRagistrationDialog/AgeVerification");
				}
			}

			public static string AgeVerificationEnterYourBirthDate
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ChargeCoinShopBirthDateRagistrationDialog/AgeVerificationEnterYourBirthDate");
				}
			}

			public static string AgeVerificationIsFinal
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ChargeCoinShopBirthDateRagistrationDialog/AgeVerificationIsFinal");
				}
			}

			/// <summary>
			/// Day, Month and Year are three independent terms. No date formatting, validation or
			/// field ordering happens in these getters.
			/// </summary>
			public static string Day
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ChargeCoinShopBirthDateRagistrationDialog/Day");
				}
			}

			public static string GainedParentalApproval
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ChargeCoinShopBirthDateRagistrationDialog/GainedParentalApproval");
				}
			}

			public static string Month
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ChargeCoinShopBirthDateRagistrationDialog/Month");
				}
			}

			public static string Year
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ChargeCoinShopBirthDateRagistrationDialog/Year");
				}
			}
		}

		public static class TermDefinition_ChargeCoinShopExchangeConfirmationDialog
		{
			public static string ExchangeSkuItems
			{
				get
				{
					// This category is ChargeCoinShopExchangeConfirmationDialog.
					// TermDefinition_ChargeCoinShopRewardDialog has similar names, but each key
					// there differs in category, wording or plural.
					return ScriptLocalization.Get("TermDefinition/ChargeCoinShopExchangeConfirmationDialog/ExchangeSkuItems");
				}
			}

			public static string ExcludedRewards
			{
				get
				{
					// ExcludedRewards here is a separate key from ExcludedReward and
					// ExcludedRewardsOfExchange in the reward dialog group. When choosing a term,
					// both the category and the exact last segment must match.
					return ScriptLocalization.Get("TermDefinition/ChargeCoinShopExchangeConfirmationDialog/ExcludedRewards");
				}
			}
		}

		public static class TermDefinition_ChargeCoinShopPurchaseDetailDialog
		{
			public static string BreakdownOfYourPaidAndFreeGold
			{
				get
				{
					// The getters in this class return labels only. No gold amounts are read,
					// split or summed here; the caller supplies any numbers shown next to these
					// labels.
					return ScriptLocalization.Get("TermDefinition/ChargeCoinShopPurchaseDetailDialog/BreakdownOfYourPaidAndFreeGold");
				}
			}

			public static string CheckPaidGold
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ChargeCoinShopPurchaseDetailDialog/CheckPaidGold");
				}
			}

			public static string FreeGold
			{
				get
				{
					// FreeGold and PaidGold also exist in
					// TermDefinition_ChargeCoinShopRewardDialog with keys under that category.
					// Each dialog's label can therefore be translated separately.
					return ScriptLocalization.Get("TermDefinition/ChargeCoinShopPurchaseDetailDialog/FreeGold");
				}
			}

			public static string FreeGoldWillBeSpentFirstWhenUsingGold
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ChargeCoinShopPurchaseDetailDialog/FreeGoldWillBeSpentFirstWhenUsingGold");
				}
			}

			public static string Notes
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ChargeCoinShopPurchaseDetailDialog/Notes");
				}
			}

			public static string PaidGold
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ChargeCoinShopPurchaseDetailDialog/PaidGold");
				}
			}

			public static string PurchasedAmmountThisMonth
			{
				get
				{
					// The key is sent to Get exactly as written in the literal. Changing the
					// property name does not alter the literal, so a renamed property still reads
					// this same term.
					return ScriptLocalization.Get("TermDefinition/ChargeCoinShopPurchaseDetailDialog/PurchasedAmmountThisMonth");
				}
			}
		}

		public static class TermDefinition_ChargeCoinShopPurchaseDetailDialogModel
		{
			public static string LeftFormat
			{
				get
				{
					// This is the only term in its category. Like the other Format getters, it
					// returns the raw text and leaves any substitution to the caller.
					return ScriptLocalization.Get("TermDefinition/ChargeCoinShopPurchaseDetailDialogModel/LeftFormat");
				}
			}
		}

		public static class TermDefinition_ChargeCoinShopPurchaseLimitContent
		{
			/// <summary>
			/// AgeLimit1 to AgeLimit3 and ValueLimit1 to ValueLimit3 are separate properties, each
			/// with its digit fixed in the key. No index is computed, so picking a tier at run time
			/// requires the caller to map a number to a property. A fourth tier would need a new
			/// property.
			/// </summary>
			public static string AgeLimit1
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ChargeCoinShopPurchaseLimitContent/AgeLimit1");
				}
			}

			public static string AgeLimit2
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ChargeCoinShopPurchaseLimitContent/AgeLimit2");
				}
			}

			public static string AgeLimit3
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ChargeCoinShopPurchaseLimitContent/AgeLimit3");
				}
			}

			public static string ParentalConsentIsRequiredForMinorsToPurchaseGold
			{
				get
				{
					// This is a fixed message term. The getter performs no age or consent check;
					// it only returns the text stored under the key.
					return ScriptLocalization.Get("TermDefinition/ChargeCoinShopPurchaseLimitContent/ParentalConsentIsRequiredForMinorsToPurchaseGold");
				}
			}

			public static string PurchaseMaxLimit
			{
				get
				{
					// PurchaseMaxLimit carries no number of its own. Any limit value shown with it
					// comes from the caller.
					return ScriptLocalization.Get("TermDefinition/ChargeCoinShopPurchaseLimitContent/PurchaseMaxLimit");
				}
			}

			public static string ValueLimit1
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ChargeCoinShopPurchaseLimitContent/ValueLimit1");
				}
			}

			public static string ValueLimit2
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ChargeCoinShopPurchaseLimitContent/ValueLimit2");
				}
			}

			public static string ValueLimit3
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ChargeCoinShopPurchaseLimitContent/ValueLimit3");
				}
			}
		}

		public static class TermDefinition_ChargeCoinShopRewardDialog
		{
			public static string AllianceGift
			{
				get
				{
					// This group holds thirteen terms, and each reads a key under
					// "TermDefinition/ChargeCoinShopRewardDialog/". AllianceGift, IncludedItem and
					// PurchasedItem are plain labels with no item data behind them here.
					return ScriptLocalization.Get("TermDefinition/ChargeCoinShopRewardDialog/AllianceGift");
				}
			}

			public static string AttentionOfExchangedRewards
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ChargeCoinShopRewardDialog/AttentionOfExchangedRewards");
				}
			}

			public static string AttentionOfExchanging
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ChargeCoinShopRewardDialog/AttentionOfExchanging");
				}
			}

			public static string ExchangeResult
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ChargeCoinShopRewardDialog/ExchangeResult");
				}
			}

			public static string ExcludedGold
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ChargeCoinShopRewardDialog/ExcludedGold");
				}
			}

			public static string ExcludedReward
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ChargeCoinShopRewardDialog/ExcludedReward");
				}
			}

			public static string ExcludedRewardsOfExchange
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ChargeCoinShopRewardDialog/ExcludedRewardsOfExchange");
				}
			}

			public static string FreeGold
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ChargeCoinShopRewardDialog/FreeGold");
				}
			}

			public static string IncludedItem
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ChargeCoinShopRewardDialog/IncludedItem");
				}
			}

			/// <summary>
			/// NextStep and PreviousStep are two label terms. Nothing in these getters tracks which
			/// step is current, so the caller decides which one to show.
			/// </summary>
			public static string NextStep
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ChargeCoinShopRewardDialog/NextStep");
				}
			}

			public static string PaidGold
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ChargeCoinShopRewardDialog/PaidGold");
				}
			}

			public static string PreviousStep
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ChargeCoinShopRewardDialog/PreviousStep");
				}
			}

			public static string PurchasedItem
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ChargeCoinShopRewardDialog/PurchasedItem");
				}
			}
		}

		public static class TermDefinition_ChargeCoinShopView
		{
			public static string ConfirmPurchasingFormat
			{
				get
				{
					// The key ends in Format, and the returned text is not filled in here. A
					// caller that inserts an item name or price must format the result itself.
					return ScriptLocalization.Get("TermDefinition/ChargeCoinShopView/ConfirmPurchasingFormat");
				}
			}

			public static string ExchangeCanceled
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ChargeCoinShopView/ExchangeCanceled");
				}
			}

			/// <summary>
			/// As with the other Format getters, any cost values must be inserted by the caller
			/// after this returns. This getter does not compare the cost against a balance.
			/// </summary>
			public static string ExchangeCostLackFormat
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ChargeCoinShopView/ExchangeCostLackFormat");
				}
			}

			public static string IsNotExchangeTarget
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ChargeCoinShopView/IsNotExchangeTarget");
				}
			}

			public static string ItemIsNotFound
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ChargeCoinShopView/ItemIsNotFound");
				}
			}

			/// <summary>
			/// In this class the declaration order is not alphabetical. Order has no effect,
			/// because each property reads only its own key and none depends on another.
			/// </summary>
			public static string PurchaseDetailHeader
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ChargeCoinShopView/PurchaseDetailHeader");
				}
			}

			public static string PurchaseDetailCampaignHeader
			{
				get
				{
					// PurchaseDetailCampaignHeader and PurchaseDetailCampaign are separate terms.
					// The longer name is not built from the shorter one, and each reads its own
					// key.
					return ScriptLocalization.Get("TermDefinition/ChargeCoinShopView/PurchaseDetailCampaignHeader");
				}
			}

			public static string PurchaseDetailCampaign
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ChargeCoinShopView/PurchaseDetailCampaign");
				}
			}

			public static string PurchaseDetailGreenGems
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ChargeCoinShopView/PurchaseDetailGreenGems");
				}
			}

			public static string PurchaseDetailRedGems
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ChargeCoinShopView/PurchaseDetailRedGems");
				}
			}

			public static string PurchaseDetailRelease
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ChargeCoinShopView/PurchaseDetailRelease");
				}
			}
		}

		public static class TermDefinition_ChatDialog
		{
			public static string CanSendMessagesToWorldChatFromCastleLevelAndOnFormat
			{
				get
				{
					// Both the key and the property name end in Format. Any value shown in the
					// message has to be inserted by the caller once the text is returned.
					return ScriptLocalization.Get("TermDefinition/ChatDialog/CanSendMessagesToWorldChatFromCastleLevelAndOnFormat");
				}
			}

			public static string HideChat
			{
				get
				{
					// HideChat and ShowChat are two separate terms. Neither getter reads the
					// current chat state, so a toggle that swaps labels must read the other
					// property itself.
					return ScriptLocalization.Get("TermDefinition/ChatDialog/HideChat");
				}
			}

			public static string Message
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ChatDialog/Message");
				}
			}

			public static string ShowChat
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ChatDialog/ShowChat");
				}
			}
		}

		public static class TermDefinition_ChatMessageMenuDialog
		{
			public static string CopyAllText
			{
				get
				{
					// Each getter in this menu group returns only a label. Copying, moving,
					// reporting and translating are not carried out by this class.
					return ScriptLocalization.Get("TermDefinition/ChatMessageMenuDialog/CopyAllText");
				}
			}

			public static string MoveToFormat
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ChatMessageMenuDialog/MoveToFormat");
				}
			}

			public static string ShowReport
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ChatMessageMenuDialog/ShowReport");
				}
			}

			public static string Translate
			{
				get
				{
					// This returns the localized label for the menu entry through the same Get
					// lookup. It does not translate any message text.
					return ScriptLocalization.Get("TermDefinition/ChatMessageMenuDialog/Translate");
				}
			}
		}

		public static class TermDefinition_CityBuildingCreationContentModel
		{
			public static string AbleToBuildAfterLevelFormat
			{
				get
				{
					// This is the only term in its category. The returned text is unformatted, so
					// the caller supplies any level value.
					return ScriptLocalization.Get("TermDefinition/CityBuildingCreationContentModel/AbleToBuildAfterLevelFormat");
				}
			}
		}

		public static class TermDefinition_CityBuildingCreationDialog
		{
			public static string BuildFormat
			{
				get
				{
					// The category here is CityBuildingCreationDialog, which differs from
					// CityBuildingCreationContentModel above. The two groups' terms are stored
					// separately even though both relate to building creation.
					return ScriptLocalization.Get("TermDefinition/CityBuildingCreationDialog/BuildFormat");
				}
			}

			public static string City
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/CityBuildingCreationDialog/City");
				}
			}

			public static string Outskirts
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/CityBuildingCreationDialog/Outskirts");
				}
			}
		}

		public static partial class TermDefinition_CityBuildingGradeListDialog
		{
			/// <summary>
			/// This class is declared partial, like the Boost and Common groups, so its properties
			/// combine with every other declaration of the same class. All keys here use the
			/// CityBuildingGradeListDialog category.
			/// </summary>
			public static string Building
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/CityBuildingGradeListDialog/Building");
				}
			}

			public static string Destroy
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/CityBuildingGradeListDialog/Destroy");
				}
			}

			/// <summary>
			/// Destroy and Destroying use different keys, one for each wording. The getters do not
			/// choose a form from the building's state; the caller chooses.
			/// </summary>
			public static string Destroying
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/CityBuildingGradeListDialog/Destroying");
				}
			}

			public static string InformationOfFormat
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/CityBuildingGradeListDialog/InformationOfFormat");
				}
			}

			public static string LevelingUp
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/CityBuildingGradeListDialog/LevelingUp");
				}
			}

			/// <summary>
			/// MaxBuildCount returns a label only. No count is computed or attached here.
			/// </summary>
			public static string MaxBuildCount
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/CityBuildingGradeListDialog/MaxBuildCount");
				}
			}
		}

		public static class TermDefinition_CityBuildingMenuAbilityContent
		{
			/// <summary>
			/// DamagedWeaponCount also exists in TermDefinition_Common under the Common category.
			/// The two keys differ, so this screen can show wording different from the shared term.
			/// </summary>
			public static string DamagedWeaponCount
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/CityBuildingMenuAbilityContent/DamagedWeaponCount");
				}
			}

			/// <summary>
			/// The ByEvent variants are separate terms from the plain counts. The caller picks
			/// which pair to show, and no event state is checked here.
			/// </summary>
			public static string DamagedWeaponCountByEvent
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/CityBuildingMenuAbilityContent/DamagedWeaponCountByEvent");
				}
			}

			public static string InjuredTroopCount
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/CityBuildingMenuAbilityContent/InjuredTroopCount");
				}
			}

			public static string InjuredTroopCountByEvent
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/CityBuildingMenuAbilityContent/InjuredTroopCountByEvent");
				}
			}

			public static string TotalWeaponCount
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/CityBuildingMenuAbilityContent/TotalWeaponCount");
				}
			}
		}

		public static class TermDefinition_CityBuildingMenuDialog
		{
			public static string ExpeditionRequiresCityLevelAndUpFormat
			{
				get
				{
					// This is another Format term returned unfilled. Inserting the required level
					// into the text is left to the caller.
					return ScriptLocalization.Get("TermDefinition/CityBuildingMenuDialog/ExpeditionRequiresCityLevelAndUpFormat");
				}
			}

			public static string ThisBuildingCannotBeMoved
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/CityBuildingMenuDialog/ThisBuildingCannotBeMoved");
				}
			}

			public static string UnableToMoveDuringBuildingOrLevelingUpInProgress
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/CityBuildingMenuDialog/UnableToMoveDuringBuildingOrLevelingUpInProgress");
				}
			}
		}

		public static class TermDefinition_CityBuildingUpgradeDialog
		{
			public static string ActualTimeToCompletion
			{
				get
				{
					// ActualTimeToCompletion and BaseTimeToCompletion are separate labels. No time
					// value is computed or attached in these getters.
					return ScriptLocalization.Get("TermDefinition/CityBuildingUpgradeDialog/ActualTimeToCompletion");
				}
			}

			public static string BaseTimeToCompletion
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/CityBuildingUpgradeDialog/BaseTimeToCompletion");
				}
			}

			public static string BeginnersTeleportCannotBeUsedAfterLevelingUpThisBuilding
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/CityBuildingUpgradeDialog/BeginnersTeleportCannotBeUsedAfterLevelingUpThisBuilding");
				}
			}

			public static string BuildableCountFormat
			{
				get
				{
					// BuildableCountFormat, ConstructionListIsFullFormat, CreateBuildingFormat and
					// LevelUpFormat are the four Format terms in this class. Each returns raw text
					// that the caller fills in.
					return ScriptLocalization.Get("TermDefinition/CityBuildingUpgradeDialog/BuildableCountFormat");
				}
			}

			public static string ConstructionListIsFullFormat
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/CityBuildingUpgradeDialog/ConstructionListIsFullFormat");
				}
			}

			public static string CreateBuildingFormat
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/CityBuildingUpgradeDialog/CreateBuildingFormat");
				}
			}

			public static string IsMaxLevel
			{
				get
				{
					// IsMaxLevel returns text only. The getter does not test the building's level.
					return ScriptLocalization.Get("TermDefinition/CityBuildingUpgradeDialog/IsMaxLevel");
				}
			}

			public static string LevelUpCondition
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/CityBuildingUpgradeDialog/LevelUpCondition");
				}
			}

			public static string LevelUpFormat
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/CityBuildingUpgradeDialog/LevelUpFormat");
				}
			}

			public static string LevelUpReward
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/CityBuildingUpgradeDialog/LevelUpReward");
				}
			}

			public static string RequiredItem
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/CityBuildingUpgradeDialog/RequiredItem");
				}
			}

			public static string ResourcesRequired
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/CityBuildingUpgradeDialog/ResourcesRequired");
				}
			}

			public static string StartBuilding
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/CityBuildingUpgradeDialog/StartBuilding");
				}
			}
		}

		public static class TermDefinition_CitySummaryResourceContent
		{
			public static string SummaryValueFormat
			{
				get
				{
					// CitySummarySoldierContent has a property with the same name, but its key
					// falls under a different category, so the two translations are independent.
					return ScriptLocalization.Get("TermDefinition/CitySummaryResourceContent/SummaryValueFormat");
				}
			}

			public static string UnitOfPerHour
			{
				get
				{
					// UnitOfPerHour is a standalone unit term. Joining it to a number is the
					// caller's job.
					return ScriptLocalization.Get("TermDefinition/CitySummaryResourceContent/UnitOfPerHour");
				}
			}
		}

		public static class TermDefinition_CitySummarySoldierContent
		{
			public static string CopySoldierSummaryToClipboard
			{
				get
				{
					// This returns only the label text. No clipboard access happens in this
					// getter.
					return ScriptLocalization.Get("TermDefinition/CitySummarySoldierContent/CopySoldierSummaryToClipboard");
				}
			}

			public static string SoldierSummaryFormat
			{
				get
				{
					// SoldierSummaryFormat, SummaryMaxValueFormat and SummaryValueFormat are three
					// separate Format terms. Each is returned unfilled for the caller to format.
					return ScriptLocalization.Get("TermDefinition/CitySummarySoldierContent/SoldierSummaryFormat");
				}
			}

			public static string SummaryMaxValueFormat
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/CitySummarySoldierContent/SummaryMaxValueFormat");
				}
			}

			public static string SummaryValueFormat
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/CitySummarySoldierContent/SummaryValueFormat");
				}
			}
		}

		public static class TermDefinition_CitySummarySoldierView
		{
			public static string RallyAttackCount
			{
				get
				{
					// Each property in this view reads its own key. No counts or capacities are
					// computed here.
					return ScriptLocalization.Get("TermDefinition/CitySummarySoldierView/RallyAttackCount");
				}
			}

			public static string SoldierCapacityInDefenseNormal
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/CitySummarySoldierView/SoldierCapacityInDefenseNormal");
				}
			}

			public static string SoldierCapacityInDefenseRally
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/CitySummarySoldierView/SoldierCapacityInDefenseRally");
				}
			}
		}

		public static class TermDefinition_CityView
		{
			public static string Hint
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/CityView/Hint");
				}
			}

			public static string ReceiveCollaborationRewardsConfirmationFormat
			{
				get
				{
					// The key ends in Format, so any values in the confirmation text are inserted
					// by the caller. ReceiveCollaborationRewardsWarning is a separate key with its
					// own text.
					return ScriptLocalization.Get("TermDefinition/CityView/ReceiveCollaborationRewardsConfirmationFormat");
				}
			}

			public static string ReceiveCollaborationRewardsWarning
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/CityView/ReceiveCollaborationRewardsWarning");
				}
			}

			public static string Recommendation
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/CityView/Recommendation");
				}
			}
		}

		public static class TermDefinition_CollaborationCodeInputContent
		{
			public static string InputSerialCode
			{
				get
				{
					// This is the only term in its category, and it returns label text only. The
					// getter neither reads nor checks a serial code.
					return ScriptLocalization.Get("TermDefinition/CollaborationCodeInputContent/InputSerialCode");
				}
			}
		}

		public static class TermDefinition_ColosseumTeleportConfirmationDialog
		{
			public static string ForWatching
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ColosseumTeleportConfirmationDialog/ForWatching");
				}
			}

			public static string InformationForWatching
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ColosseumTeleportConfirmationDialog/InformationForWatching");
				}
			}

			public static string LimitationStrongholdGradeMaximumFormat
			{
				get
				{
					// LimitationStrongholdGradeMaximumFormat, MinimumFormat and RangeFormat are
					// three separate Format terms. The caller chooses which one fits and supplies
					// its arguments.
					return ScriptLocalization.Get("TermDefinition/ColosseumTeleportConfirmationDialog/LimitationStrongholdGradeMaximumFormat");
				}
			}

			public static string LimitationStrongholdGradeMinimumFormat
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ColosseumTeleportConfirmationDialog/LimitationStrongholdGradeMinimumFormat");
				}
			}

			public static string LimitationStrongholdGradeRangeFormat
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ColosseumTeleportConfirmationDialog/LimitationStrongholdGradeRangeFormat");
				}
			}

			public static string LimitationWorldBlackListFormat
			{
				get
				{
					// LimitationWorldBlackListFormat and LimitationWorldWhiteListFormat are
					// separate terms. Neither getter holds or checks a world list; each returns
					// text to be filled in.
					return ScriptLocalization.Get("TermDefinition/ColosseumTeleportConfirmationDialog/LimitationWorldBlackListFormat");
				}
			}

			public static string LimitationWorldWhiteListFormat
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ColosseumTeleportConfirmationDialog/LimitationWorldWhiteListFormat");
				}
			}

			public static string NothingLimitation
			{
				get
				{
					// NothingLimitation is a fixed text term. Deciding when no limitation applies
					// is left to the caller.
					return ScriptLocalization.Get("TermDefinition/ColosseumTeleportConfirmationDialog/NothingLimitation");
				}
			}

			public static string SelectTeleporting
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ColosseumTeleportConfirmationDialog/SelectTeleporting");
				}
			}

			public static string StrongholdGrade
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ColosseumTeleportConfirmationDialog/StrongholdGrade");
				}
			}

			public static string Teleport
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ColosseumTeleportConfirmationDialog/Teleport");
				}
			}

			public static string TeleportLimitation
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ColosseumTeleportConfirmationDialog/TeleportLimitation");
				}
			}

			public static string TeleportLimitationConditions
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ColosseumTeleportConfirmationDialog/TeleportLimitationConditions");
				}
			}

			public static string TeleportLimitationHere
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ColosseumTeleportConfirmationDialog/TeleportLimitationHere");
				}
			}

			public static string Watching
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ColosseumTeleportConfirmationDialog/Watching");
				}
			}
		}

		public static class TermDefinition_ColosseumTeleportPage
		{
			public static string Returning
			{
				get
				{
					// Returning, Teleporting and the two Waiting terms each read their own key. No
					// teleport state is consulted by these getters.
					return ScriptLocalization.Get("TermDefinition/ColosseumTeleportPage/Returning");
				}
			}

			public static string Teleporting
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ColosseumTeleportPage/Teleporting");
				}
			}

			public static string WaitingForReturn
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ColosseumTeleportPage/WaitingForReturn");
				}
			}

			public static string WaitingForTeleport
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ColosseumTeleportPage/WaitingForTeleport");
				}
			}

			public static string WaitingPersonsFormat
			{
				get
				{
					// WaitingPersonsFormat is returned unformatted. The caller inserts any count
					// into the text.
					return ScriptLocalization.Get("TermDefinition/ColosseumTeleportPage/WaitingPersonsFormat");
				}
			}

			public static string WaitingPrefixForReturn
			{
				get
				{
					// WaitingPrefixForReturn and WaitingPrefixForTeleport are separate terms. Any
					// concatenation of a prefix with other text is done by the caller.
					return ScriptLocalization.Get("TermDefinition/ColosseumTeleportPage/WaitingPrefixForReturn");
				}
			}

			public static string WaitingPrefixForTeleport
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ColosseumTeleportPage/WaitingPrefixForTeleport");
				}
			}
		}

		public static class TermDefinition_ColosseumTeleportReturnConfirmationDialog
		{
			public static string InformationReturn
			{
				get
				{
					// Every key in this group uses the ColosseumTeleportReturnConfirmationDialog
					// category, which is separate from ColosseumTeleportConfirmationDialog.
					return ScriptLocalization.Get("TermDefinition/ColosseumTeleportReturnConfirmationDialog/InformationReturn");
				}
			}

			public static string Return
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ColosseumTeleportReturnConfirmationDialog/Return");
				}
			}

			public static string ReturningDescription
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ColosseumTeleportReturnConfirmationDialog/ReturningDescription");
				}
			}

			public static string SelectReturning
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ColosseumTeleportReturnConfirmationDialog/SelectReturning");
				}
			}
		}

		public static partial class TermDefinition_Common
		{
			/// <summary>
			/// Common is declared partial, and its keys use "TermDefinition/Common/". A name such
			/// as Cancel or Close therefore reads one shared term, unlike the per-dialog categories
			/// above.
			/// </summary>
			public static string Ability
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/Common/Ability");
				}
			}

			public static string AbilityCandidate
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/Common/AbilityCandidate");
				}
			}

			public static string Account
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/Common/Account");
				}
			}

			public static string AchievedMissions
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/Common/AchievedMissions");
				}
			}

			public static string AchievedRewards
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/Common/AchievedRewards");
				}
			}

			public static string Achievement
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/Common/Achievement");
				}
			}

			public static string AfterUse
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/Common/AfterUse");
				}
			}

			public static string Alliance
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/Common/Alliance");
				}
			}

			public static string AllianceLeader
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/Common/AllianceLeader");
				}
			}

			public static string Announcement
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/Common/Announcement");
				}
			}

			public static string AreYouOk
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/Common/AreYouOk");
				}
			}

			public static string Attack
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/Common/Attack");
				}
			}

			public static string Authentication
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/Common/Authentication");
				}
			}

			public static string AwakenAbility
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/Common/AwakenAbility");
				}
			}

			public static string AwakenedShuffle
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/Common/AwakenedShuffle");
				}
			}

			public static string Back
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/Common/Back");
				}
			}

			public static string BeforeUse
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/Common/BeforeUse");
				}
			}

			public static string Bgm
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/Common/Bgm");
				}
			}

			public static string Boost
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/Common/Boost");
				}
			}

			public static string Buy
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/Common/Buy");
				}
			}

			public static string Cancel
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/Common/Cancel");
				}
			}

			public static string CardAbility
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/Common/CardAbility");
				}
			}

			public static string Change
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/Common/Change");
				}
			}

			public static string ChangeHero
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/Common/ChangeHero");
				}
			}

			public static string Close
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/Common/Close");
				}
			}

			public static string Combat
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/Common/Combat");
				}
			}

			public static string Complete
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/Common/Complete");
				}
			}

			/// <summary>
			/// Complete and CompleteExclamation are two keys with separate texts. Neither is
			/// derived from the other.
			/// </summary>
			public static string CompleteExclamation
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/Common/CompleteExclamation");
				}
			}

			public static string Confirm
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/Common/Confirm");
				}
			}

			public static string Contents
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/Common/Contents");
				}
			}

			public static string DailyPlayerMission
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/Common/DailyPlayerMission");
				}
			}

			/// <summary>
			/// This Common key differs from the one in
			/// TermDefinition_CityBuildingMenuAbilityContent. Editing either translation does not
			/// change the other.
			/// </summary>
			public static string DamagedWeaponCount
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/Common/DamagedWeaponCount");
				}
			}

			public static string Decision
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/Common/Decision");
				}
			}

			/// <summary>
			/// The word appears as "Defence" in these three keys and as "Defense" in
			/// DefenseSoldier. Each literal is sent to Get exactly as written, so changing its
			/// spelling would make the getter request a different key.
			/// </summary>
			public static string DefencePendingSoldierCount
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/Common/DefencePendingSoldierCount");
				}
			}

			public static string DefencePendingSoldierDetail
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/Common/DefencePendingSoldierDetail");
				}
			}

			public static string DefencePendingWeaponCount
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/Common/DefencePendingWeaponCount");
				}
			}

			public static string DefenseSoldier
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/Common/DefenseSoldier");
				}
			}

			public static string Details
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/Common/Details");
				}
			}

			public static string Enhance
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/Common/Enhance");
				}
			}

			/// <summary>
			/// Enhance, EnhanceCard and EnhanceEquipment are three separate keys. None is built
			/// from another, so each needs its own translation.
			/// </summary>
			public static string EnhanceCard
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/Common/EnhanceCard");
				}
			}

			public static string EnhanceEquipment
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/Common/EnhanceEquipment");
				}
			}
		}
	}
}
