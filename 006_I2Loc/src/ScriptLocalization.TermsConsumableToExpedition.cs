/*
 * Turns each UI text into a typed static property, so callers can write
 * ScriptLocalization.TermDefinition_EventView.EventHistory instead of spelling a term key by hand.
 * Every getter does one thing: it passes a fixed literal key of the form
 * TermDefinition/Category/Term to ScriptLocalization.Get and returns that call's result unchanged,
 * with no arguments, caching or fallback of its own. The nested classes group terms by the key's
 * middle segment, one class per category. They share no fields, so reads can happen in any order
 * and each read stands alone. Some classes are partial and may gain terms from other declarations;
 * the others hold all their terms here.
 */
using UnityEngine;
using I2.Loc;

namespace I2.Loc
{
	public static partial class ScriptLocalization
	{
		public static partial class TermDefinition_Consumable
		{
			/// <summary>
			/// Each getter looks the key up again on every read, so a cached copy of the returned
			/// string will not follow a later language switch; read the property again where the
			/// shown language must stay current.
			/// </summary>
			public static string UsingTeleportWillDisbandRallyAttackAreYouOk
			{
				// With only a get accessor and no backing field, callers cannot assign text
				// through this property. Changing what the player sees means changing the term
				// entry the key points at, not this code.
				get
				{
					// The key is "TermDefinition/" plus the nested class name after the underscore
					// plus the property name. It must match the term entry character for
					// character, so renaming the property does not rename the key, and editing the
					// key string alone breaks the lookup.
					return ScriptLocalization.Get("TermDefinition/Consumable/UsingTeleportWillDisbandRallyAttackAreYouOk");
				}
			}
			
			/// <summary>
			/// Worked example of the key rule: the class TermDefinition_Consumable gives the middle
			/// segment Consumable, and the property name is appended as it is, so this getter reads
			/// TermDefinition/Consumable/VipPointIsMaxAreYouOk.
			/// </summary>
			public static string VipPointIsMaxAreYouOk
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/Consumable/VipPointIsMaxAreYouOk");
				}
			}
			
			/// <summary>
			/// Every key in this class sits under the Consumable segment. Moving a property into
			/// another nested class therefore also means changing that segment in its key, or the
			/// property will still read the Consumable entry.
			/// </summary>
			public static string WeakBoostItemsCanNotBeUsed
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/Consumable/WeakBoostItemsCanNotBeUsed");
				}
			}
			
			public static string WhenExceedingCapacityExceededAmmountWillBeDiscardedAreYouOk
			{
				get
				{
					// Keep the key's spelling exactly as the term table has it, even where it
					// differs from ordinary English, or the lookup will find no entry.
					return ScriptLocalization.Get("TermDefinition/Consumable/WhenExceedingCapacityExceededAmmountWillBeDiscardedAreYouOk");
				}
			}
			
			/// <summary>
			/// A "Format" suffix marks text that the caller fills in, so its placeholders must
			/// match the arguments the caller passes. Translators must keep every placeholder, or
			/// formatting will fail or show the wrong value.
			/// </summary>
			public static string WillNotAffectGatheringDurationOfTroopsThatHaveAlreadyArrivedAtTheResourceTileAreYouOkFormat
			{
				get
				{
					// Get receives only the key and no arguments, so nothing the caller must
					// insert is filled in here. That has to be done on the returned string before
					// it is displayed.
					return ScriptLocalization.Get("TermDefinition/Consumable/WillNotAffectGatheringDurationOfTroopsThatHaveAlreadyArrivedAtTheResourceTileAreYouOkFormat");
				}
			}
			
			/// <summary>
			/// Withdraw is a plain label in the Consumable category. Nothing is shared across
			/// nested classes, so another category that needs a similar word must define its own
			/// property and key.
			/// </summary>
			public static string Withdraw
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/Consumable/Withdraw");
				}
			}
			
			public static string YouAreInTheAreaWhereShieldBarrierCannotBeUsed
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/Consumable/YouAreInTheAreaWhereShieldBarrierCannotBeUsed");
				}
			}
			
			/// <summary>
			/// This is format text: the caller supplies the item to name, so the translated
			/// sentence must keep its placeholder.
			/// </summary>
			public static string YouCanChangeHeroAvatarByUsingFormat
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/Consumable/YouCanChangeHeroAvatarByUsingFormat");
				}
			}
			
			/// <summary>
			/// Shaped like YouCanChangeHeroAvatarByUsingFormat above but with a separate key. The
			/// two sentences can be worded and ordered differently, as long as each keeps its own
			/// placeholder.
			/// </summary>
			public static string YouCanResetHeroSkillByUsingFormat
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/Consumable/YouCanResetHeroSkillByUsingFormat");
				}
			}
			
			public static string YouWillReachMaxLevelOverflowedAmmountWillBeDiscardedAreYouOk
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/Consumable/YouWillReachMaxLevelOverflowedAmmountWillBeDiscardedAreYouOk");
				}
			}
		}
		
		/// <summary>
		/// One nested class per screen or dialog, named after the term category in the key path, so
		/// that screen's terms can be found together.
		/// </summary>
		public static class TermDefinition_ConsumableInventoryVipContent
		{
			/// <summary>
			/// The only term in its class. Its middle segment is the whole name after
			/// TermDefinition_, ConsumableInventoryVipContent, so this entry is separate from
			/// everything under TermDefinition_Consumable, even though both names start with
			/// Consumable.
			/// </summary>
			public static string Remains
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ConsumableInventoryVipContent/Remains");
				}
			}
		}
		
		/// <summary>
		/// A plain static class, not partial, so every term of the ConsumableUseContent category
		/// that is reachable through it is listed here. Adding one means adding a property to this
		/// class.
		/// </summary>
		public static class TermDefinition_ConsumableUseContent
		{
			public static string FullRecovery
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ConsumableUseContent/FullRecovery");
				}
			}
			
			/// <summary>
			/// "Use" also appears under other dialogs with its own key each, so each screen's label
			/// can be translated differently; pick the class for the screen being drawn rather than
			/// reusing another's.
			/// </summary>
			public static string Use
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ConsumableUseContent/Use");
				}
			}
			
			/// <summary>
			/// UseAll has its own key. It is not produced by combining the Use text with another
			/// word, so the two can be translated independently.
			/// </summary>
			public static string UseAll
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ConsumableUseContent/UseAll");
				}
			}
		}
		
		/// <summary>
		/// ConsumableUseDialog is also the start of the ConsumableUseDialogManager category below,
		/// but the full key strings differ, so the two classes never read each other's entries.
		/// </summary>
		public static class TermDefinition_ConsumableUseDialog
		{
			public static string FoundNoItemsThatCanBeUsed
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ConsumableUseDialog/FoundNoItemsThatCanBeUsed");
				}
			}
		}
		
		public static partial class TermDefinition_ConsumableUseDialogManager
		{
			/// <summary>
			/// The enclosing class is declared partial, so more of its terms may be declared in
			/// another part. A new property must not repeat a name from any part, or the build
			/// fails. Properties here are kept in alphabetical order by name.
			/// </summary>
			public static string AreYouOkToDisbandRallyAttack
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ConsumableUseDialogManager/AreYouOkToDisbandRallyAttack");
				}
			}
			
			/// <summary>
			/// BuildingSpeedUp is one of six fixed speed-up labels spread through this class by
			/// name order: BuildingSpeedUp, EquipmentCreationSpeedUp, EquipmentEnhancementSpeedUp,
			/// ExpeditionSpeedUp, MarchSpeedUp and ResearchSpeedUp. Each reads its own key, so
			/// another activity needs both a new property and a new term entry.
			/// </summary>
			public static string BuildingSpeedUp
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ConsumableUseDialogManager/BuildingSpeedUp");
				}
			}
			
			public static string CancelingWillNotReturnResourceProceedToCancel
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ConsumableUseDialogManager/CancelingWillNotReturnResourceProceedToCancel");
				}
			}
			
			public static string CaptureDummyValiant
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ConsumableUseDialogManager/CaptureDummyValiant");
				}
			}
			
			public static string EquipmentCreationSpeedUp
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ConsumableUseDialogManager/EquipmentCreationSpeedUp");
				}
			}
			
			public static string EquipmentEnhancementSpeedUp
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ConsumableUseDialogManager/EquipmentEnhancementSpeedUp");
				}
			}
			
			public static string ExpeditionSpeedUp
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ConsumableUseDialogManager/ExpeditionSpeedUp");
				}
			}
			
			/// <summary>
			/// The four Gain terms carry no Format suffix, and Get receives no arguments. Any
			/// quantity shown with them is therefore not inserted into these strings by the
			/// getters.
			/// </summary>
			public static string GainHeroExperiencePoint
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ConsumableUseDialogManager/GainHeroExperiencePoint");
				}
			}
			
			public static string GainHeroFriendshipPoint
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ConsumableUseDialogManager/GainHeroFriendshipPoint");
				}
			}
			
			public static string GainResource
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ConsumableUseDialogManager/GainResource");
				}
			}
			
			public static string GainVipPoint
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ConsumableUseDialogManager/GainVipPoint");
				}
			}
			
			public static string InstantlyCompletionOfExpeditionPreparation
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ConsumableUseDialogManager/InstantlyCompletionOfExpeditionPreparation");
				}
			}
			
			/// <summary>
			/// Format text, used together with LimitedConsumableUsedQuantityFormat. Each has its
			/// own key, so the two can carry different placeholders; check the caller's arguments
			/// against the one it actually reads.
			/// </summary>
			public static string LimitedConsumableShorteningUsedQuantityFormat
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ConsumableUseDialogManager/LimitedConsumableShorteningUsedQuantityFormat");
				}
			}
			
			public static string LimitedConsumableUsedQuantityFormat
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ConsumableUseDialogManager/LimitedConsumableUsedQuantityFormat");
				}
			}
			
			public static string MarchSpeedUp
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ConsumableUseDialogManager/MarchSpeedUp");
				}
			}
			
			public static string NotEnoughGoldWillYouPurchaseGold
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ConsumableUseDialogManager/NotEnoughGoldWillYouPurchaseGold");
				}
			}
			
			public static string RecoverEnergy
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ConsumableUseDialogManager/RecoverEnergy");
				}
			}
			
			public static string RecoverLife
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ConsumableUseDialogManager/RecoverLife");
				}
			}
			
			public static string ResearchSpeedUp
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ConsumableUseDialogManager/ResearchSpeedUp");
				}
			}
			
			/// <summary>
			/// Generic speed-up format, kept apart from the fixed per-activity speed-up labels
			/// above; only this one takes arguments.
			/// </summary>
			public static string SpeedUpFormat
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ConsumableUseDialogManager/SpeedUpFormat");
				}
			}
			
			public static string SummonFieldBoss
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ConsumableUseDialogManager/SummonFieldBoss");
				}
			}
			
			/// <summary>
			/// Separate from CancelingWillNotReturnResourceProceedToCancel above. The two cancel
			/// messages are distinct entries, and the caller picks which one appears by choosing
			/// the property.
			/// </summary>
			public static string ThisJobCannotBeCanceled
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ConsumableUseDialogManager/ThisJobCannotBeCanceled");
				}
			}
			
			public static string UseBoostItem
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ConsumableUseDialogManager/UseBoostItem");
				}
			}
		}
		
		public static class TermDefinition_ConsumableUseInfoBoostContent
		{
			/// <summary>
			/// This term is in its own category, ConsumableUseInfoBoostContent. It is therefore a
			/// different entry from YouAreInTheAreaWhereShieldBarrierCannotBeUsed under Consumable,
			/// even though both names mention the shield barrier.
			/// </summary>
			public static string ForcedShieldBarrier
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ConsumableUseInfoBoostContent/ForcedShieldBarrier");
				}
			}
		}
		
		public static class TermDefinition_ConsumableUseInfoLifeContent
		{
			public static string IsAlreadyFullyRecoveredFormat
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ConsumableUseInfoLifeContent/IsAlreadyFullyRecoveredFormat");
				}
			}
			
			/// <summary>
			/// Format text for the time or amount left until recovery.
			/// IsAlreadyFullyRecoveredFormat above is the text used once nothing is left, and it
			/// also takes an argument.
			/// </summary>
			public static string UntilFullRecoveryFormat
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ConsumableUseInfoLifeContent/UntilFullRecoveryFormat");
				}
			}
		}
		
		public static class TermDefinition_ConsumableUseMultipleDialog
		{
			public static string PleaseSetNumberOfItemsToUse
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ConsumableUseMultipleDialog/PleaseSetNumberOfItemsToUse");
				}
			}
			
			/// <summary>
			/// This is the second of three Use keys, between the ones in ConsumableUseContent and
			/// ConsumableUseSingleItemDialog. UseCount and UseMultiple below are separate entries,
			/// not Use with a suffix added at run time.
			/// </summary>
			public static string Use
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ConsumableUseMultipleDialog/Use");
				}
			}
			
			public static string UseCount
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ConsumableUseMultipleDialog/UseCount");
				}
			}
			
			public static string UseMultiple
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ConsumableUseMultipleDialog/UseMultiple");
				}
			}
		}
		
		public static class TermDefinition_ConsumableUseRenameItemDialog
		{
			/// <summary>
			/// These owned-currency labels repeat under ConsumableUseSingleItemDialog with separate
			/// keys, so changing the text in one dialog does not change the other.
			/// </summary>
			public static string AlliancePointOwned
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ConsumableUseRenameItemDialog/AlliancePointOwned");
				}
			}
			
			/// <summary>
			/// Format text that shows a character limit. The limit itself comes from the caller, so
			/// the translation must keep its placeholder rather than a fixed number.
			/// </summary>
			public static string CharactersMaxFormat
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ConsumableUseRenameItemDialog/CharactersMaxFormat");
				}
			}
			
			public static string EnterPlayerName
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ConsumableUseRenameItemDialog/EnterPlayerName");
				}
			}
			
			public static string GoldOwned
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ConsumableUseRenameItemDialog/GoldOwned");
				}
			}
			
			public static string PlayerNameIsSameAsBeforeChange
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ConsumableUseRenameItemDialog/PlayerNameIsSameAsBeforeChange");
				}
			}
			
			/// <summary>
			/// Same property name as in ConsumableUseSingleItemDialog, but a different key, so the
			/// two dialogs' texts are kept and translated independently.
			/// </summary>
			public static string YouDoNotOwnDoYouWantToPurchaseAndUseFormat
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ConsumableUseRenameItemDialog/YouDoNotOwnDoYouWantToPurchaseAndUseFormat");
				}
			}
		}
		
		public static class TermDefinition_ConsumableUseSingleItemDialog
		{
			/// <summary>
			/// If code imports both this class and TermDefinition_ConsumableUseRenameItemDialog
			/// with using static, their shared names become ambiguous and will not compile. Those
			/// names are AlliancePointOwned, GoldOwned and
			/// YouDoNotOwnDoYouWantToPurchaseAndUseFormat. Refer to them through the class name
			/// instead.
			/// </summary>
			public static string AlliancePointOwned
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ConsumableUseSingleItemDialog/AlliancePointOwned");
				}
			}
			
			public static string GoldOwned
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ConsumableUseSingleItemDialog/GoldOwned");
				}
			}
			
			/// <summary>
			/// This is the last of the three Use keys, after ConsumableUseContent and
			/// ConsumableUseMultipleDialog. Each is looked up from its own category.
			/// </summary>
			public static string Use
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ConsumableUseSingleItemDialog/Use");
				}
			}
			
			/// <summary>
			/// The caller of this dialog must pass the arguments this key's own text expects. The
			/// rename dialog's term with the same name is checked separately, since its text may
			/// carry different placeholders.
			/// </summary>
			public static string YouDoNotOwnDoYouWantToPurchaseAndUseFormat
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ConsumableUseSingleItemDialog/YouDoNotOwnDoYouWantToPurchaseAndUseFormat");
				}
			}
		}
		
		/// <summary>
		/// Terms for the Torvatra purchase and session flow; the key path keeps "Torvatra" exactly as the
		/// class name has it.
		/// </summary>
		public static class TermDefinition_Torvatra
		{
			public static string ChargePoints
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/Torvatra/ChargePoints");
				}
			}
			
			public static string IllegalStartedUp
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/Torvatra/IllegalStartedUp");
				}
			}
			
			public static string NotEnoughTorvatraPoints
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/Torvatra/NotEnoughTorvatraPoints");
				}
			}
			
			/// <summary>
			/// Format text: the caller inserts failure details, so the placeholder must survive
			/// translation.
			/// </summary>
			public static string PurchaseFailureFormat
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/Torvatra/PurchaseFailureFormat");
				}
			}
			
			/// <summary>
			/// Unlike PurchaseFailureFormat above, this message has no Format suffix, and Get
			/// receives no arguments, so the getter inserts no failure detail into it.
			/// </summary>
			public static string SessionUpdateFailure
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/Torvatra/SessionUpdateFailure");
				}
			}
		}
		
		public static class TermDefinition_DramaDialog
		{
			/// <summary>
			/// DramaInterruptedByError, Log and Skip live under DramaDialog. The Back label sits
			/// under its own DramaLogDialog category below, so it is looked up apart from this
			/// dialog's terms.
			/// </summary>
			public static string DramaInterruptedByError
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/DramaDialog/DramaInterruptedByError");
				}
			}
			
			public static string Log
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/DramaDialog/Log");
				}
			}
			
			public static string Skip
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/DramaDialog/Skip");
				}
			}
		}
		
		public static class TermDefinition_DramaLogDialog
		{
			public static string Back
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/DramaLogDialog/Back");
				}
			}
		}
		
		public static class TermDefinition_DramaMaskView
		{
			public static string CouldNotFindTargetBuildingPleaseContructBuilding
			{
				get
				{
					// Keep the key spelling exactly as written, since it must match the term
					// entry.
					return ScriptLocalization.Get("TermDefinition/DramaMaskView/CouldNotFindTargetBuildingPleaseContructBuilding");
				}
			}
			
			public static string NoPlaceToConstructDestroyBuildingToFreeUpConstructablePlace
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/DramaMaskView/NoPlaceToConstructDestroyBuildingToFreeUpConstructablePlace");
				}
			}
		}
		
		public static class TermDefinition_EquipmentBodyPartToggleContent
		{
			/// <summary>
			/// The only term of EquipmentBodyPartToggleContent. The class is not partial, so
			/// another toggle label needs a new property here, with its own key.
			/// </summary>
			public static string AnyEquipments
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/EquipmentBodyPartToggleContent/AnyEquipments");
				}
			}
		}
		
		public static class TermDefinition_EquipmentCapacityLackDialog
		{
			/// <summary>
			/// The message and the three actions Expand, ExpandEquipmentItemSlot and
			/// SellEquipmentItem are separate keys, so each can be translated on its own. Expand
			/// and ExpandEquipmentItemSlot are not derived from one another.
			/// </summary>
			public static string CannotCraftEquipmentBecauseEquipmentItemStoreCountReachedMax
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/EquipmentCapacityLackDialog/CannotCraftEquipmentBecauseEquipmentItemStoreCountReachedMax");
				}
			}
			
			public static string Expand
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/EquipmentCapacityLackDialog/Expand");
				}
			}
			
			public static string ExpandEquipmentItemSlot
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/EquipmentCapacityLackDialog/ExpandEquipmentItemSlot");
				}
			}
			
			/// <summary>
			/// MaxEquipmentItemStoreCount has no Format suffix, so the getter puts no limit value
			/// into this text.
			/// </summary>
			public static string MaxEquipmentItemStoreCount
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/EquipmentCapacityLackDialog/MaxEquipmentItemStoreCount");
				}
			}
			
			public static string SellEquipmentItem
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/EquipmentCapacityLackDialog/SellEquipmentItem");
				}
			}
		}
		
		public static partial class TermDefinition_EquipmentComparisonContent
		{
			/// <summary>
			/// Declared partial, like TermDefinition_ConsumableUseDialogManager. Its AbilityTotal
			/// reads a different key from TermDefinition_EquipmentDetailView.AbilityTotal, so the
			/// comparison and detail categories can label the total differently.
			/// </summary>
			public static string AbilityTotal
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/EquipmentComparisonContent/AbilityTotal");
				}
			}
			
			/// <summary>
			/// AfterEnhance comes before BeforeEnhance only because properties follow name order.
			/// That order has no effect on which key any getter reads.
			/// </summary>
			public static string AfterEnhance
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/EquipmentComparisonContent/AfterEnhance");
				}
			}
			
			public static string BeforeEnhance
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/EquipmentComparisonContent/BeforeEnhance");
				}
			}
			
			public static string Equipped
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/EquipmentComparisonContent/Equipped");
				}
			}
			
			public static string Selected
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/EquipmentComparisonContent/Selected");
				}
			}
		}
		
		public static class TermDefinition_EquipmentComparisonView
		{
			public static string CompareEquipment
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/EquipmentComparisonView/CompareEquipment");
				}
			}
			
			/// <summary>
			/// Equip here and Equipped in EquipmentComparisonContent are unrelated keys in
			/// different categories; one is not a form of the other.
			/// </summary>
			public static string Equip
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/EquipmentComparisonView/Equip");
				}
			}
		}
		
		public static class TermDefinition_EquipmentDetailView
		{
			public static string AbilityTotal
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/EquipmentDetailView/AbilityTotal");
				}
			}
			
			public static string CardSlot
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/EquipmentDetailView/CardSlot");
				}
			}
			
			public static string ChangeEquipment
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/EquipmentDetailView/ChangeEquipment");
				}
			}
			
			public static string EquipmentDetail
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/EquipmentDetailView/EquipmentDetail");
				}
			}
			
			public static string Remove
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/EquipmentDetailView/Remove");
				}
			}
			
			/// <summary>
			/// The two during-enhancement refusals, for selling and for setting a card, are
			/// separate keys, so changing one message leaves the other as it was.
			/// </summary>
			public static string UnableToSellDuringEnhancement
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/EquipmentDetailView/UnableToSellDuringEnhancement");
				}
			}
			
			public static string UnableToSetCardDuringEnhancement
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/EquipmentDetailView/UnableToSetCardDuringEnhancement");
				}
			}
		}
		
		public static class TermDefinition_EquipmentFilterAbilitiesDialog
		{
			public static string SearchEnhancer
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/EquipmentFilterAbilitiesDialog/SearchEnhancer");
				}
			}
			
			public static string SearchEquipment
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/EquipmentFilterAbilitiesDialog/SearchEquipment");
				}
			}
		}
		
		public static class TermDefinition_EquipmentInventoryView
		{
			/// <summary>
			/// Equipment and EquipmentCount are separate labels. EquipmentCount has no Format
			/// suffix, so the getter places no count into it.
			/// </summary>
			public static string Equipment
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/EquipmentInventoryView/Equipment");
				}
			}
			
			public static string EquipmentCount
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/EquipmentInventoryView/EquipmentCount");
				}
			}
			
			/// <summary>
			/// Format text for an empty equipment list. EquipmentSelectionView has its own key with
			/// the same name, so the inventory and selection screens can word it differently.
			/// </summary>
			public static string EquipmentEmptyFormat
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/EquipmentInventoryView/EquipmentEmptyFormat");
				}
			}
		}
		
		public static class TermDefinition_EquipmentSelectionView
		{
			public static string EquipmentEmptyFormat
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/EquipmentSelectionView/EquipmentEmptyFormat");
				}
			}
		}
		
		public static class TermDefinition_EquipmentSellingConfirmationDialog
		{
			/// <summary>
			/// AfterSell and BeforeSell are separate keys listed in name order, like the
			/// enhancement pair. They share no text with AfterEnhance and BeforeEnhance.
			/// </summary>
			public static string AfterSell
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/EquipmentSellingConfirmationDialog/AfterSell");
				}
			}
			
			public static string AreYouReallyOkToSell
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/EquipmentSellingConfirmationDialog/AreYouReallyOkToSell");
				}
			}
			
			public static string BeforeSell
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/EquipmentSellingConfirmationDialog/BeforeSell");
				}
			}
			
			public static string SellPrice
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/EquipmentSellingConfirmationDialog/SellPrice");
				}
			}
			
			public static string ThoseCardSetInEquipmentWillBeVanished
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/EquipmentSellingConfirmationDialog/ThoseCardSetInEquipmentWillBeVanished");
				}
			}
			
			public static string ValuableEquimentIsTargeted
			{
				get
				{
					// Keep the key spelling exactly as written, since it must match the term
					// entry.
					return ScriptLocalization.Get("TermDefinition/EquipmentSellingConfirmationDialog/ValuableEquimentIsTargeted");
				}
			}
		}
		
		public static class TermDefinition_EquipmentSuiteSellingConfirmationDialog
		{
			public static string ConfirmToSell
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/EquipmentSuiteSellingConfirmationDialog/ConfirmToSell");
				}
			}
			
			public static string EquipmentThatIsAboutToBeSoldIsRegisteredToFollowingSet
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/EquipmentSuiteSellingConfirmationDialog/EquipmentThatIsAboutToBeSoldIsRegisteredToFollowingSet");
				}
			}
			
			/// <summary>
			/// Format text that names the set the equipment is registered to. It is shown after the
			/// line above, which introduces the list.
			/// </summary>
			public static string SetFormat
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/EquipmentSuiteSellingConfirmationDialog/SetFormat");
				}
			}
			
			public static string SlotThatWasEquipedWillBecomeUnequipedStateIfYouSell
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/EquipmentSuiteSellingConfirmationDialog/SlotThatWasEquipedWillBecomeUnequipedStateIfYouSell");
				}
			}
		}
		
		public static class TermDefinition_EventContent
		{
			/// <summary>
			/// Format text combining an event's status. The status words themselves are the
			/// separate Finished, InPreparation, InProcessing and InProgress terms below.
			/// </summary>
			public static string EventStatusFormat
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/EventContent/EventStatusFormat");
				}
			}
			
			public static string Finished
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/EventContent/Finished");
				}
			}
			
			public static string InPreparation
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/EventContent/InPreparation");
				}
			}
			
			/// <summary>
			/// InProcessing and InProgress are distinct keys that sit side by side. Picking the
			/// wrong property shows the other status text, and the compiler cannot catch it, since
			/// both properties exist.
			/// </summary>
			public static string InProcessing
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/EventContent/InProcessing");
				}
			}
			
			public static string InProgress
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/EventContent/InProgress");
				}
			}
			
			public static string LeaderboardRank
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/EventContent/LeaderboardRank");
				}
			}
			
			/// <summary>
			/// PointFormat here and CurrentPointFormat under EventDetailSummaryContent are
			/// different keys. The caller of each must pass what that key's own text expects.
			/// </summary>
			public static string PointFormat
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/EventContent/PointFormat");
				}
			}
			
			/// <summary>
			/// Format text for time-attack progress; its placeholders carry the caller's counts.
			/// </summary>
			public static string TimeAttackProgressFormat
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/EventContent/TimeAttackProgressFormat");
				}
			}
		}
		
		public static class TermDefinition_EventDetailDescriptionContent
		{
			public static string GainPointByCompletingFollowingMission
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/EventDetailDescriptionContent/GainPointByCompletingFollowingMission");
				}
			}
			
			public static string HowToGainPoint
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/EventDetailDescriptionContent/HowToGainPoint");
				}
			}
		}
		
		public static class TermDefinition_EventDetailPointRewardChildContent
		{
			/// <summary>
			/// The two Format terms in this class are separate keys, so their placeholders may
			/// differ. Code that switches from one to the other must check the arguments it passes.
			/// </summary>
			public static string PointAchievementRewardFormat
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/EventDetailPointRewardChildContent/PointAchievementRewardFormat");
				}
			}
			
			public static string TimeAttackVictoryCountFormat
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/EventDetailPointRewardChildContent/TimeAttackVictoryCountFormat");
				}
			}
		}
		
		public static class TermDefinition_EventDetailPointRewardContent
		{
			public static string PointReward
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/EventDetailPointRewardContent/PointReward");
				}
			}
			
			public static string ReceiveRewardByGainingCertainPoint
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/EventDetailPointRewardContent/ReceiveRewardByGainingCertainPoint");
				}
			}
			
			public static string TimeAttackReward
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/EventDetailPointRewardContent/TimeAttackReward");
				}
			}
			
			public static string TimeAttackRewardDescription
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/EventDetailPointRewardContent/TimeAttackRewardDescription");
				}
			}
		}
		
		public static class TermDefinition_EventDetailRankingRewardContent
		{
			public static string RankingReward
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/EventDetailRankingRewardContent/RankingReward");
				}
			}
			
			public static string YouMayChallengeRankingOnceYouReceiveEveryPointReward
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/EventDetailRankingRewardContent/YouMayChallengeRankingOnceYouReceiveEveryPointReward");
				}
			}
		}
		
		public static class TermDefinition_EventDetailSummaryContent
		{
			public static string CurrentPointFormat
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/EventDetailSummaryContent/CurrentPointFormat");
				}
			}
			
			public static string EventOverview
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/EventDetailSummaryContent/EventOverview");
				}
			}
			
			public static string ParticipatingLeague
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/EventDetailSummaryContent/ParticipatingLeague");
				}
			}
			
			public static string TimeAttackRecord
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/EventDetailSummaryContent/TimeAttackRecord");
				}
			}
		}
		
		public static class TermDefinition_EventDetailView
		{
			/// <summary>
			/// EventEnded, EventInPreparation and EventInProgress read keys of their own, separate
			/// from the status words under TermDefinition_EventContent. The two categories can
			/// therefore word the same status differently.
			/// </summary>
			public static string EventEnded
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/EventDetailView/EventEnded");
				}
			}
			
			public static string EventInPreparation
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/EventDetailView/EventInPreparation");
				}
			}
			
			public static string EventInProgress
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/EventDetailView/EventInProgress");
				}
			}
			
			public static string EventPlan
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/EventDetailView/EventPlan");
				}
			}
		}
		
		public static class TermDefinition_EventHistoryPage
		{
			/// <summary>
			/// EventHistory also appears under TermDefinition_EventView, with its own key. The two
			/// headings can differ, and changing the text of one does not touch the other.
			/// </summary>
			public static string EventHistory
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/EventHistoryPage/EventHistory");
				}
			}
			
			public static string King
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/EventHistoryPage/King");
				}
			}
			
			public static string Lord
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/EventHistoryPage/Lord");
				}
			}
			
			public static string ThereAreNoParticipatedEventInThePast
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/EventHistoryPage/ThereAreNoParticipatedEventInThePast");
				}
			}
		}
		
		public static class TermDefinition_EventRewardDialog
		{
			/// <summary>
			/// Format text; like the other Format terms in this dialog, its arguments come from the
			/// event result shown to the player.
			/// </summary>
			public static string ClearedStepOfProblemFormat
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/EventRewardDialog/ClearedStepOfProblemFormat");
				}
			}
			
			public static string CurrentPoint
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/EventRewardDialog/CurrentPoint");
				}
			}
			
			public static string EventResultFormat
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/EventRewardDialog/EventResultFormat");
				}
			}
			
			public static string FinalPoint
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/EventRewardDialog/FinalPoint");
				}
			}
			
			public static string GainedRewardFormat
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/EventRewardDialog/GainedRewardFormat");
				}
			}
			
			/// <summary>
			/// Format text that takes both a rank and where it was achieved, so translators may
			/// reorder the placeholders but must keep both.
			/// </summary>
			public static string RankedInAtFormat
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/EventRewardDialog/RankedInAtFormat");
				}
			}
			
			public static string RewardHasBeenSentToItem
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/EventRewardDialog/RewardHasBeenSentToItem");
				}
			}
		}
		
		public static class TermDefinition_EventView
		{
			public static string EventAnnouncement
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/EventView/EventAnnouncement");
				}
			}
			
			public static string EventAnnouncementIsEmpty
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/EventView/EventAnnouncementIsEmpty");
				}
			}
			
			public static string EventHistory
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/EventView/EventHistory");
				}
			}
			
			/// <summary>
			/// This is another in-progress key, alongside the EventDetailView term and the
			/// InProgress status word under EventContent. Each is looked up from its own category.
			/// </summary>
			public static string EventInProgress
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/EventView/EventInProgress");
				}
			}
			
			public static string ThereIsNoEventInProgress
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/EventView/ThereIsNoEventInProgress");
				}
			}
		}
		
		public static class TermDefinition_ExceptionDialogManager
		{
			/// <summary>
			/// A single long term holds the whole message; the PlayNew term below is the matching
			/// button label, so the two should be translated to agree.
			/// </summary>
			public static string FailedToFetchPlayDataSelectPlayNewInOrderToStartPlayingNewMakeAnInquiryIfYouDoNotRecognise
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ExceptionDialogManager/FailedToFetchPlayDataSelectPlayNewInOrderToStartPlayingNewMakeAnInquiryIfYouDoNotRecognise");
				}
			}
			
			public static string PlayNew
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ExceptionDialogManager/PlayNew");
				}
			}
		}
		
		public static class TermDefinition_ExceptionHandler
		{
			/// <summary>
			/// Texts for the error dialogs. They may be shown right after a disconnect or failure,
			/// so each is a plain fixed term with no arguments.
			/// </summary>
			public static string Continue
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ExceptionHandler/Continue");
				}
			}
			
			public static string Disconnected
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ExceptionHandler/Disconnected");
				}
			}
			
			/// <summary>
			/// ErrorMessage, OutOfSignalErrorMessage and UnrecoverableErrorMessage are three
			/// separate texts. The caller chooses the message by choosing the property, and nothing
			/// in these getters falls back from one to another.
			/// </summary>
			public static string ErrorMessage
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ExceptionHandler/ErrorMessage");
				}
			}
			
			public static string InquiryRegardingGameData
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ExceptionHandler/InquiryRegardingGameData");
				}
			}
			
			public static string OutOfSignalErrorMessage
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ExceptionHandler/OutOfSignalErrorMessage");
				}
			}
			
			public static string PleaseFillIn
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ExceptionHandler/PleaseFillIn");
				}
			}
			
			public static string ToTitle
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ExceptionHandler/ToTitle");
				}
			}
			
			public static string UnrecoverableErrorMessage
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ExceptionHandler/UnrecoverableErrorMessage");
				}
			}
			
			/// <summary>
			/// Tells the player the game is returning to the title screen; the button label for
			/// that move is ToTitle above.
			/// </summary>
			public static string UpdatedDataAvailableGoingBackToTitleScreen
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ExceptionHandler/UpdatedDataAvailableGoingBackToTitleScreen");
				}
			}
			
			public static string UpdateRequired
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ExceptionHandler/UpdateRequired");
				}
			}
		}
		
		public static class TermDefinition_ExpeditionAreaPage
		{
			public static string AreaGroupSelectButton
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ExpeditionAreaPage/AreaGroupSelectButton");
				}
			}
			
			/// <summary>
			/// Multi and Solo are a pair of separate keys listed in name order, and neither is
			/// derived from the other. AreaGroupSelectButton above is a third, unrelated label.
			/// </summary>
			public static string Multi
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ExpeditionAreaPage/Multi");
				}
			}
			
			public static string Solo
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ExpeditionAreaPage/Solo");
				}
			}
		}
		
		public static class TermDefinition_ExpeditionAreaSelectionDialog
		{
			/// <summary>
			/// Title appears again under ExpeditionCollectionStatusDialog, with its own key. Each
			/// dialog's heading is looked up separately and can be worded differently.
			/// </summary>
			public static string Title
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ExpeditionAreaSelectionDialog/Title");
				}
			}
		}
		
		public static class TermDefinition_ExpeditionCollectionStatusDialog
		{
			/// <summary>
			/// NoCompletedExpeditionAbility and TotalCompletedExpeditionAbilityCount are separate
			/// keys. The latter has no Format suffix, so the getter inserts no count into it.
			/// </summary>
			public static string NoCompletedExpeditionAbility
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ExpeditionCollectionStatusDialog/NoCompletedExpeditionAbility");
				}
			}
			
			public static string Title
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ExpeditionCollectionStatusDialog/Title");
				}
			}
			
			public static string TotalCompletedExpeditionAbilityCount
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ExpeditionCollectionStatusDialog/TotalCompletedExpeditionAbilityCount");
				}
			}
		}
		
		public static partial class TermDefinition_ExpeditionCommon
		{
			/// <summary>
			/// The class is declared partial, so more ExpeditionCommon terms may be declared in
			/// another part of it. Every property added in any part needs a name that is unique
			/// across the parts and a key under the TermDefinition/ExpeditionCommon segment.
			/// </summary>
			public static string AllianceGift
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ExpeditionCommon/AllianceGift");
				}
			}
			
			/// <summary>
			/// AllianceGiftDescription is a separate entry from AllianceGift above, not that label
			/// with text appended, so the two can be changed independently.
			/// </summary>
			public static string AllianceGiftDescription
			{
				get
				{
					return ScriptLocalization.Get("TermDefinition/ExpeditionCommon/AllianceGiftDescription");
				}
			}
		}
	}
}
