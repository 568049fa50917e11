/*
 * Runs the smithy page group as a state machine. Initialize binds each integer state to a runner,
 * and each runner opens one page through RunAsync. The page's data comes from the shared group
 * model, and a transition builder maps the actions the page awaits to the next key. Transition
 * callbacks store selections on the group model (recipe, equipment id, filter condition, cleared
 * view position, inventory selection type) before returning the next state, so later runners and
 * transitions see them. String keys and PageBack leave this group, and GetInitialState can replace
 * the restored stack to open crafting or evolution directly.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TaskNavigation.Navigation;
using TaskStateMachine;
using System;
using System.Collections.Generic;
using Belsavio.DataModels;

namespace Belsavio.Pages.Smithy
{
	public class SmithyNavigator : GroupModelStateMachinePageNavigatorBase<SmithyGroupModel>
	{
		/// <summary>
		/// State ids are plain ints, used both as AddState keys and as values in the state stack.
		/// Exit has no runner and is only ever returned as a key from the home page.
		/// </summary>
		static class SmithyStates
		{
			public const int Exit = 0;
			public const int SmithyHome = 1;
			public const int SmithyCraftEquipmentSelection = 2;
			public const int SmithyCraftEquipment = 3;
			public const int SmithyCraftEquipmentHistory = 4;
			public const int SmithyEquipmentSeriesSelection = 5;
			public const int SmithyCraftEquipmentSeriesItemSelection = 6;
			public const int SmithyUpgradeEquipmentRecipeSelection = 7;
			public const int SmithyUpgradeEquipmentComparison = 8;
			public const int SmithyInventoryEquipmentSelection = 9;
			public const int SmithyRedrawInstanceAbility = 10;
			public const int SmithyInventoryEquipmentFilteredSelection = 11;
			public const int SmithyCraftEquipmentFilteredSelection = 12;
			public const int SmithyEquipmentEvolutionSelection = 13;
			public const int SmithyEquipmentEvolutionFilteredSelection = 14;
			public const int SmithyEquipmentEvolution = 15;
			public const int SmithyEquipmentEvolutionMaterialSelection = 16;
			/// <summary>
			/// State 101 opens the same craft page as state 3 but with a transition that also
			/// offers comparison. It is registered separately in InitializeAdditional, and its
			/// value sits outside the 1 to 16 range.
			/// </summary>
			public const int SmithyCraftEquipmentTransitionFromUpgrade = 101;
		}

		/// <summary>
		/// Optional delegate from the owner that supplies extra transitions shared with other
		/// navigators. When it was not given, GetCommonTransition returns null.
		/// </summary>
		readonly Func<object, StateMachinePageNavigatorBase, Transition> _commonTransition;

		public SmithyNavigator(SmithyGroupModel groupModel, Func<object, StateMachinePageNavigatorBase, Transition> commonTransition = null) : base(groupModel)
		{
			this._commonTransition = commonTransition;
		}

		/// <summary>
		/// Forwards the page's data context and this navigator to the injected delegate, or yields
		/// null when no delegate was passed to the constructor.
		/// </summary>
		protected override Transition GetCommonTransition(object dataContext, StateMachinePageNavigatorBase pageNavigator)
		{
			return this._commonTransition != null ? this._commonTransition(dataContext, pageNavigator) : null;
		}

		/// <summary>
		/// Binds states 1 to 16 to their runners, then adds state 101 through InitializeAdditional.
		/// Exit is deliberately left unregistered.
		/// </summary>
		protected override void Initialize()
		{
			this.AddState(SmithyNavigator.SmithyStates.SmithyHome, this.RunSmithy);
			this.AddState(SmithyNavigator.SmithyStates.SmithyCraftEquipmentSelection, this.RunSmithyCraftEquipmentSelection);
			this.AddState(SmithyNavigator.SmithyStates.SmithyCraftEquipment, this.RunSmithyCraftEquipment);
			this.AddState(SmithyNavigator.SmithyStates.SmithyCraftEquipmentHistory, this.RunSmithyCraftEquipmentHistory);
			this.AddState(SmithyNavigator.SmithyStates.SmithyEquipmentSeriesSelection, this.RunSmithyEquipmentSeriesSelection);
			this.AddState(SmithyNavigator.SmithyStates.SmithyCraftEquipmentSeriesItemSelection, this.RunSmithyCraftEquipmentSeriesItemSelection);
			this.AddState(SmithyNavigator.SmithyStates.SmithyUpgradeEquipmentRecipeSelection, this.RunSmithyUpgradeEquipmentRecipeSelection);
			this.AddState(SmithyNavigator.SmithyStates.SmithyUpgradeEquipmentComparison, this.RunSmithyUpgradeEquipmentComparison);
			this.AddState(SmithyNavigator.SmithyStates.SmithyInventoryEquipmentSelection, this.RunSmithyInventoryEquipmentSelection);
			this.AddState(SmithyNavigator.SmithyStates.SmithyRedrawInstanceAbility, this.RunSmithyRedrawInstanceAbility);
			this.AddState(SmithyNavigator.SmithyStates.SmithyInventoryEquipmentFilteredSelection, this.RunSmithyInventoryEquipmentFilteredSelection);
			this.AddState(SmithyNavigator.SmithyStates.SmithyCraftEquipmentFilteredSelection, this.RunSmithyCraftEquipmentFilteredSelection);
			this.AddState(SmithyNavigator.SmithyStates.SmithyEquipmentEvolutionSelection, this.RunSmithyEquipmentEvolutionSelection);
			this.AddState(SmithyNavigator.SmithyStates.SmithyEquipmentEvolutionFilteredSelection, this.RunSmithyEquipmentEvolutionFilteredSelection);
			this.AddState(SmithyNavigator.SmithyStates.SmithyEquipmentEvolution, this.RunSmithyEquipmentEvolution);
			this.AddState(SmithyNavigator.SmithyStates.SmithyEquipmentEvolutionMaterialSelection, this.RunSmithyEquipmentEvolutionMaterialSelection);
			this.InitializeAdditional();
		}

		/// <summary>
		/// Each runner follows the same pattern: it fetches the page's data from the group model
		/// and hands RunAsync the page type and that page's transition builder. A runner reads
		/// whatever selections the previous transition stored.
		/// </summary>
		Task<TransitionKey> RunSmithy(CancellationToken ct)
		{
			return this.RunAsync<SmithyPage>(this.GroupModel.GetSmithy(), SmithyTransition, ct);
		}

		Task<TransitionKey> RunSmithyCraftEquipmentSelection(CancellationToken ct)
		{
			return this.RunAsync<SmithyCraftEquipmentSelectionPage>(this.GroupModel.GetSmithyCraftEquipmentSelection(), SmithyCraftEquipmentSelectionTransition, ct);
		}

		Task<TransitionKey> RunSmithyCraftEquipment(CancellationToken ct)
		{
			return this.RunAsync<SmithyCraftEquipmentPage>(this.GroupModel.GetSmithyCraftEquipment(), SmithyCraftEquipmentTransition, ct);
		}

		Task<TransitionKey> RunSmithyCraftEquipmentHistory(CancellationToken ct)
		{
			return this.RunAsync<SmithyCraftEquipmentHistoryPage>(this.GroupModel.GetSmithyCraftEquipmentHistory(), SmithyCraftEquipmentHistoryTransition, ct);
		}

		Task<TransitionKey> RunSmithyEquipmentSeriesSelection(CancellationToken ct)
		{
			return this.RunAsync<SmithyEquipmentSeriesSelectionPage>(this.GroupModel.GetSmithyEquipmentSeriesSelection(), SmithyEquipmentSeriesSelectionTransition, ct);
		}

		Task<TransitionKey> RunSmithyCraftEquipmentSeriesItemSelection(CancellationToken ct)
		{
			return this.RunAsync<SmithyCraftEquipmentSeriesItemSelectionPage>(this.GroupModel.GetSmithyCraftEquipmentSeriesItemSelection(), SmithyCraftEquipmentSeriesItemSelectionTransition, ct);
		}
		
		Task<TransitionKey> RunSmithyUpgradeEquipmentRecipeSelection(CancellationToken ct)
		{
			return this.RunAsync<SmithyUpgradeEquipmentRecipeSelectionPage>(this.GroupModel.GetSmithyUpgradeEquipmentRecipeSelection(), SmithyUpgradeEquipmentRecipeSelectionTransition, ct);
		}

		Task<TransitionKey> RunSmithyUpgradeEquipmentComparison(CancellationToken ct)
		{
			return this.RunAsync<SmithyUpgradeEquipmentComparisonPage>(this.GroupModel.GetSmithyUpgradeEquipmentComparison(), SmithyUpgradeEquipmentComparisonTransition, ct);
		}

		Task<TransitionKey> RunSmithyInventoryEquipmentSelection(CancellationToken ct)
		{
			return this.RunAsync<SmithyInventoryEquipmentSelectionPage>(this.GroupModel.GetSmithyInventoryEquipmentSelection(), SmithyInventoryEquipmentSelectionTransition, ct);
		}

		Task<TransitionKey> RunSmithyRedrawInstanceAbility(CancellationToken ct)
		{
			return this.RunAsync<SmithyRedrawInstanceAbilityPage>(this.GroupModel.GetSmithyRedrawInstanceAbility(), SmithyRedrawInstanceAbilityTransition, ct);
		}

		Task<TransitionKey> RunSmithyInventoryEquipmentFilteredSelection(CancellationToken ct)
		{
			return this.RunAsync<SmithyInventoryEquipmentFilteredSelectionPage>(this.GroupModel.GetSmithyInventoryEquipmentFilteredSelection(), SmithyInventoryEquipmentFilteredSelectionTransition, ct);
		}

		Task<TransitionKey> RunSmithyCraftEquipmentFilteredSelection(CancellationToken ct)
		{
			return this.RunAsync<SmithyCraftEquipmentFilteredSelectionPage>(this.GroupModel.GetSmithyCraftEquipmentFilteredSelection(), SmithyCraftEquipmentFilteredSelectionTransition, ct);
		}

		Task<TransitionKey> RunSmithyEquipmentEvolutionSelection(CancellationToken ct)
		{
			return this.RunAsync<SmithyEquipmentEvolutionSelectionPage>(this.GroupModel.GetSmithyEquipmentEvolutionSelection(), SmithyEquipmentEvolutionSelectionTransition, ct);
		}

		Task<TransitionKey> RunSmithyEquipmentEvolutionFilteredSelection(CancellationToken ct)
		{
			return this.RunAsync<SmithyEquipmentEvolutionFilteredSelectionPage>(this.GroupModel.GetSmithyEquipmentEvolutionFilteredSelection(), SmithyEquipmentEvolutionFilteredSelectionTransition, ct);
		}

		Task<TransitionKey> RunSmithyEquipmentEvolution(CancellationToken ct)
		{
			return this.RunAsync<SmithyEquipmentEvolutionPage>(this.GroupModel.GetSmithyEquipmentEvolution(), SmithyEquipmentEvolutionTransition, ct);
		}

		Task<TransitionKey> RunSmithyEquipmentEvolutionMaterialSelection(CancellationToken ct)
		{
			return this.RunAsync<SmithyEquipmentEvolutionMaterialSelectionPage>(this.GroupModel.GetSmithyEquipmentEvolutionMaterialSelection(), SmithyEquipmentEvolutionMaterialSelectionTransition, ct);
		}

		/// <summary>
		/// Replaces the restored state stack with a one-entry stack when the group model asks for
		/// direct entry. Evolution is tested first, so when both flags are true the evolution page
		/// wins. Because the replacement holds only one state, no home or selection state of this
		/// group lies beneath it. With neither flag set, the incoming stack is returned unchanged.
		/// </summary>
		protected override IEnumerable<int> GetInitialState(IEnumerable<int> stateStack)
		{
			if (this.GroupModel.IsEvolutionEquipment)
			{
				return new int[]
				{
					SmithyNavigator.SmithyStates.SmithyEquipmentEvolution
				};
			}
			if (this.GroupModel.IsCraftEquipment)
			{
				return new int[]
				{
					SmithyNavigator.SmithyStates.SmithyCraftEquipment
				};
			}
			return stateStack;
		}

		#region Additional

		/// <summary>
		/// Registers the extra craft entry, state 101, which the upgrade paths target instead of
		/// state 3.
		/// </summary>
		void InitializeAdditional()
		{
			this.AddState(SmithyNavigator.SmithyStates.SmithyCraftEquipmentTransitionFromUpgrade, this.RunSmithyCraftEquipmentTransitionFromUpgrade);
		}

		/// <summary>
		/// Uses the same page type and the same GetSmithyCraftEquipment data as
		/// RunSmithyCraftEquipment. Only the transition builder differs, which adds the comparison
		/// action.
		/// </summary>
		Task<TransitionKey> RunSmithyCraftEquipmentTransitionFromUpgrade(CancellationToken ct)
		{
			return this.RunAsync<SmithyCraftEquipmentPage>(this.GroupModel.GetSmithyCraftEquipment(), SmithyCraftEquipmentTransitionFromUpgradeTransition, ct);
		}

		#endregion

		#region Transition

		/// <summary>
		/// Home page actions. Some lead to other page groups, one leaves the group, and the rest
		/// open this group's selection pages after seeding the group model.
		/// </summary>
		Transition SmithyTransition(SmithyPage page)
		{
			Transition transition = new Transition();
			// Returning from home yields Exit (0), the one state without a runner.
			transition.Add(Transition.Item(c => page.AwaitReturn(c), () => SmithyNavigator.SmithyStates.Exit));
			// A string key rather than an int state, so the target is a different page group.
			transition.Add(Transition.Item(c => page.AwaitCombineEnhancerSelect(c), () => new TransitionKey("SmithyCombineEnhancer")));
			// Resets the craft list to the right-hand tab and clears its saved scroll position, so
			// the list always opens fresh from home.
			transition.Add(Transition.Item(c => page.AwaitCraftEquipmentSelect(c), () =>
			{
				base.GroupModel.SelectedCraftEquipmentSelectionTab = BodyPart.RightHand;
				base.GroupModel.SmithyCraftEquipmentSelectionViewPosition = null;
				return SmithyNavigator.SmithyStates.SmithyCraftEquipmentSelection;
			}));
			// The selection type written here is what both inventory selection transitions read to
			// choose between the upgrade path and the redraw path.
			transition.Add(Transition.Item(c => page.AwaitUpgradeEquipmentSelect(c), () =>
			{
				base.GroupModel.InventorySelectionType = InventoryEquipmentSelectionType.Upgrade;
				return SmithyNavigator.SmithyStates.SmithyInventoryEquipmentSelection;
			}));
			// Like the craft entry, this resets the evolution part to the right hand and drops the
			// filtered list's saved position.
			transition.Add(Transition.Item(c => page.AwaitEquipmentEvolutionSelect(c), () =>
			{
				base.GroupModel.SelectedEquipmentEvolutionSelectionPart = BodyPart.RightHand;
				base.GroupModel.SmithyEquipmentEvolutionFilteredSelectionViewPosition = null;
				return SmithyNavigator.SmithyStates.SmithyEquipmentEvolutionSelection;
			}));
			// Shares the inventory selection page with upgrade; only the stored selection type
			// differs.
			transition.Add(Transition.Item(c => page.AwaitAbilityRedrawClick(c), () =>
			{
				base.GroupModel.InventorySelectionType = InventoryEquipmentSelectionType.RedrawInstanceAbility;
				return SmithyNavigator.SmithyStates.SmithyInventoryEquipmentSelection;
			}));
			transition.Add(Transition.Item(c => page.AwaitCraftedEquipmentHistroySelect(c), () => SmithyNavigator.SmithyStates.SmithyCraftEquipmentHistory));
			// Handles the report dialog shown on the home page. Retry re-targets the equipment
			// from the report and picks the state by mode. GoToCity leaves the group, and any
			// other result type returns None.
			transition.Add(Transition.Item(c => page.AwaitRetryCraftOrInstanceAbilityRedraw(c), (SmithyReportDialogResult result) =>
			{
				switch (result.Type)
				{
				case SmithyReportDialogResult.ResultType.Retry:
					{
						// The id is stored for both modes, so whichever page opens next works on
						// the reported equipment.
						base.GroupModel.SelectedEquipmentId = result.Info.Equipment.Id;
						// Home is the fallback when the mode is neither Craft nor
						// InstanceAbilityRedraw. For example, an unknown mode with Retry reopens
						// the home state itself.
						int state = SmithyNavigator.SmithyStates.SmithyHome;
						switch (result.Mode)
						{
						case SmithyReportDialogResult.SmithyMode.Craft:
							// Craft retries go through the same one-recipe shortcut as an
							// inventory click, landing on state 101 or state 7.
							state = this.GetCraftTransitionState(result.Info.Equipment);
							break;
						case SmithyReportDialogResult.SmithyMode.InstanceAbilityRedraw:
							state = SmithyNavigator.SmithyStates.SmithyRedrawInstanceAbility;
							break;
						}
						return new TransitionKey(state);
					}
				case SmithyReportDialogResult.ResultType.GoToCity:
					return new TransitionKey("City");
				}
				return TransitionKey.None;
			}));
			return transition;
		}

		/// <summary>
		/// The craft recipe list. Choosing a recipe opens the plain craft page, and search swaps to
		/// the filtered list.
		/// </summary>
		Transition SmithyCraftEquipmentSelectionTransition(SmithyCraftEquipmentSelectionPage page)
		{
			Transition transition = new Transition();
			// The recipe is stored before returning state 3, so the craft runner's
			// GetSmithyCraftEquipment call happens after it is set.
			transition.Add(Transition.Item(c => page.AwaitClick(c), (EquipmentRecipeMaster m) =>
			{
				base.GroupModel.SelectedEquipmentRecipeMaster = m;
				return SmithyNavigator.SmithyStates.SmithyCraftEquipment;
			}));
			transition.Add(Transition.Item(c => page.AwaitEquipmentSeriesButtonClick(c), () => SmithyNavigator.SmithyStates.SmithyEquipmentSeriesSelection));
			transition.Add(Transition.Item(c => page.AwaitReturn(c), () => TransitionKey.PageBack));
			// A new search stores its condition and clears the filtered list's view position, so
			// results start at the top rather than at an older scroll point.
			transition.Add(Transition.Item(c => page.AwaitSearch(c), (AbilityFilterCondition condition) =>
			{
				base.GroupModel.SmithyCraftEquipmentFilteredSelectionCondition = condition;
				base.GroupModel.SmithyCraftEquipmentFilteredSelectionViewPosition = null;
				return SmithyNavigator.SmithyStates.SmithyCraftEquipmentFilteredSelection;
			}));
			return transition;
		}

		/// <summary>
		/// Tells the page which state it was opened under, using the last entry of the state stack,
		/// or 0 when the stack is empty. This matters because states 3 and 101 share this page
		/// type.
		/// </summary>
		Transition SmithyCraftEquipmentTransition(SmithyCraftEquipmentPage page)
		{
			page.SetState(this.StateStack.LastOrDefault<int>());
			Transition transition = new Transition();
			// The enum's zero value sends the player to City, and any other action type reopens
			// the Smithy group.
			transition.Add(Transition.Item(c => page.AwaitCraftStart(c), (CraftEquipmentActionType t) => new TransitionKey(t == default(CraftEquipmentActionType) ? "City" : "Smithy")));
			transition.Add(Transition.Item(c => page.AwaitSellEquipment(c), () => new TransitionKey("Equipment")));
			// Opens the material group with a model built from the chosen material id, passed as
			// the key's payload.
			transition.Add(Transition.Item(c => page.AwaitSelectMaterial(c), (int materialId) =>
			{
				return new TransitionKey("Material", base.GroupModel.CreateMaterialGroupModel(materialId));
			}));
			transition.Add(Transition.Item(c => page.AwaitReturn(c), () => TransitionKey.PageBack));
			return transition;
		}

		/// <summary>
		/// The history page only offers going back.
		/// </summary>
		Transition SmithyCraftEquipmentHistoryTransition(SmithyCraftEquipmentHistoryPage page)
		{
			Transition transition = new Transition();
			transition.Add(Transition.Item(c => page.AwaitReturn(c), () => TransitionKey.PageBack));
			return transition;
		}

		/// <summary>
		/// Choosing a series stores its master, which the series item list state opened next
		/// depends on.
		/// </summary>
		Transition SmithyEquipmentSeriesSelectionTransition(SmithyEquipmentSeriesSelectionPage page)
		{
			Transition transition = new Transition();
			transition.Add(Transition.Item(c => page.AwaitEquipmentSeriesClick(c), (EquipmentSeriesMaster master) =>
			{
				base.GroupModel.SelectedEquipmentSeriesMaster = master;
				return SmithyNavigator.SmithyStates.SmithyCraftEquipmentSeriesItemSelection;
			}));
			transition.Add(Transition.Item(c => page.AwaitReturn(c), () => TransitionKey.PageBack));
			return transition;
		}

		/// <summary>
		/// Series items lead to the same plain craft state as the main recipe list.
		/// </summary>
		Transition SmithyCraftEquipmentSeriesItemSelectionTransition(SmithyCraftEquipmentSeriesItemSelectionPage page)
		{
			Transition transition = new Transition();
			transition.Add(Transition.Item(c => page.AwaitEquipmentRecipeClick(c), (EquipmentRecipeMaster m) =>
			{
				base.GroupModel.SelectedEquipmentRecipeMaster = m;
				return SmithyNavigator.SmithyStates.SmithyCraftEquipment;
			}));
			transition.Add(Transition.Item(c => page.AwaitReturn(c), () => TransitionKey.PageBack));
			return transition;
		}

		/// <summary>
		/// Recipe choice for an upgrade. It targets state 101 rather than 3, so the craft page
		/// offers comparison.
		/// </summary>
		Transition SmithyUpgradeEquipmentRecipeSelectionTransition(SmithyUpgradeEquipmentRecipeSelectionPage page)
		{
			Transition transition = new Transition();
			transition.Add(Transition.Item(c => page.AwaitReturn(c), () => TransitionKey.PageBack));
			transition.Add(Transition.Item(c => page.AwaitEquipmentRecipeClick(c), (EquipmentRecipeMaster m) =>
			{
				base.GroupModel.SelectedEquipmentRecipeMaster = m;
				return SmithyNavigator.SmithyStates.SmithyCraftEquipmentTransitionFromUpgrade;
			}));
			return transition;
		}

		/// <summary>
		/// Same actions as SmithyCraftEquipmentTransition plus AwaitComparison. Any change to the
		/// shared actions has to be made in both builders.
		/// </summary>
		Transition SmithyCraftEquipmentTransitionFromUpgradeTransition(SmithyCraftEquipmentPage page)
		{
			page.SetState(this.StateStack.LastOrDefault<int>());
			Transition transition = new Transition();
			transition.Add(Transition.Item(c => page.AwaitCraftStart(c), (CraftEquipmentActionType t) => new TransitionKey(t == default(CraftEquipmentActionType) ? "City" : "Smithy")));
			transition.Add(Transition.Item(c => page.AwaitComparison(c), () => SmithyNavigator.SmithyStates.SmithyUpgradeEquipmentComparison));
			transition.Add(Transition.Item(c => page.AwaitSellEquipment(c), () => new TransitionKey("Equipment")));
			transition.Add(Transition.Item(c => page.AwaitSelectMaterial(c), (int materialId) =>
			{
				return new TransitionKey("Material", base.GroupModel.CreateMaterialGroupModel(materialId));
			}));
			transition.Add(Transition.Item(c => page.AwaitReturn(c), () => TransitionKey.PageBack));
			return transition;
		}

		/// <summary>
		/// Comparison page for upgrade and evolution. Starting the action uses the same
		/// zero-means-City rule as crafting.
		/// </summary>
		Transition SmithyUpgradeEquipmentComparisonTransition(SmithyUpgradeEquipmentComparisonPage page)
		{
			Transition transition = new Transition();
			transition.Add(Transition.Item(c => page.AwaitUpgradeStart(c), (CraftEquipmentActionType t) => new TransitionKey(t == default(CraftEquipmentActionType) ? "City" : "Smithy")));
			transition.Add(Transition.Item(c => page.AwaitSellEquipment(c), () => new TransitionKey("Equipment")));
			transition.Add(Transition.Item(c => page.AwaitReturn(c), () => TransitionKey.PageBack));
			return transition;
		}

		/// <summary>
		/// Inventory list used by both upgrade and redraw. The mode comes from
		/// InventorySelectionType, which the home transition set.
		/// </summary>
		Transition SmithyInventoryEquipmentSelectionTransition(SmithyInventoryEquipmentSelectionPage page)
		{
			Transition transition = new Transition();
			transition.Add(Transition.Item(c => page.AwaitReturn(c), () => TransitionKey.PageBack));
			transition.Add(Transition.Item(c => page.AwaitEquipmentClick(c), (DataModels.Equipment equipment) =>
			{
				// The id is stored before branching, so both the redraw page and the upgrade path
				// see the clicked equipment.
				base.GroupModel.SelectedEquipmentId = equipment.Id;
				if (base.GroupModel.InventorySelectionType == InventoryEquipmentSelectionType.RedrawInstanceAbility)
				{
					return SmithyNavigator.SmithyStates.SmithyRedrawInstanceAbility;
				}
				return this.GetCraftTransitionState(equipment);
			}));
			// Search stores the condition and resets the filtered list position, as on the craft
			// list.
			transition.Add(Transition.Item(c => page.AwaitSearch(c), (AbilityFilterCondition condition) =>
			{
				base.GroupModel.SmithyInventoryEquipmentFilteredSelectionCondition = condition;
				base.GroupModel.SmithyInventoryEquipmentFilteredSelectionViewPosition = null;
				return SmithyNavigator.SmithyStates.SmithyInventoryEquipmentFilteredSelection;
			}));
			return transition;
		}

		/// <summary>
		/// Chooses the upgrade entry state from the equipment's required recipes. With exactly one
		/// recipe, it stores that recipe and skips the choice by returning state 101. With zero or
		/// several recipes, it returns state 7 and the recipe list. For example, one recipe gives
		/// 101 and three give 7. Note that the sequence is enumerated twice, once by Count and
		/// again by First.
		/// </summary>
		int GetCraftTransitionState(DataModels.Equipment equipment)
		{
			IEnumerable<EquipmentRecipeMaster> requiredRecipes = equipment.GetRequiredRecipes();
			if (requiredRecipes.Count<EquipmentRecipeMaster>() == 1)
			{
				base.GroupModel.SelectedEquipmentRecipeMaster = requiredRecipes.First<EquipmentRecipeMaster>();
				return SmithyNavigator.SmithyStates.SmithyCraftEquipmentTransitionFromUpgrade;
			}
			return SmithyNavigator.SmithyStates.SmithyUpgradeEquipmentRecipeSelection;
		}

		Transition SmithyRedrawInstanceAbilityTransition(SmithyRedrawInstanceAbilityPage page)
		{
			Transition transition = new Transition();
			// A finished redraw jumps to the home state instead of going back. The inventory
			// selection therefore does not reopen.
			transition.Add(Transition.Item(c => page.AwaitRedraw(c), () => SmithyNavigator.SmithyStates.SmithyHome));
			// Same material shortcut as the craft pages, passing a model built for the material
			// id.
			transition.Add(Transition.Item(c => page.AwaitSelectMaterial(c), (int materialId) =>
			{
				return new TransitionKey("Material", base.GroupModel.CreateMaterialGroupModel(materialId));
			}));
			transition.Add(Transition.Item(c => page.AwaitReturn(c), () => TransitionKey.PageBack));
			return transition;
		}

		/// <summary>
		/// Same click handling as the unfiltered inventory list, with the redraw or upgrade branch
		/// again chosen by InventorySelectionType, but without a further search.
		/// </summary>
		Transition SmithyInventoryEquipmentFilteredSelectionTransition(SmithyInventoryEquipmentFilteredSelectionPage page)
		{
			Transition transition = new Transition();
			transition.Add(Transition.Item(c => page.AwaitReturn(c), () => TransitionKey.PageBack));
			transition.Add(Transition.Item(c => page.AwaitEquipmentClick(c), (DataModels.Equipment equipment) =>
			{
				base.GroupModel.SelectedEquipmentId = equipment.Id;
				if (base.GroupModel.InventorySelectionType == InventoryEquipmentSelectionType.RedrawInstanceAbility)
				{
					return SmithyNavigator.SmithyStates.SmithyRedrawInstanceAbility;
				}
				return this.GetCraftTransitionState(equipment);
			}));
			return transition;
		}

		/// <summary>
		/// Filtered craft list. Its click handling matches the unfiltered list and leads to state
		/// 3.
		/// </summary>
		Transition SmithyCraftEquipmentFilteredSelectionTransition(SmithyCraftEquipmentFilteredSelectionPage page)
		{
			Transition transition = new Transition();
			transition.Add(Transition.Item(c => page.AwaitClick(c), (EquipmentRecipeMaster m) =>
			{
				base.GroupModel.SelectedEquipmentRecipeMaster = m;
				return SmithyNavigator.SmithyStates.SmithyCraftEquipment;
			}));
			transition.Add(Transition.Item(c => page.AwaitReturn(c), () => TransitionKey.PageBack));
			return transition;
		}

		/// <summary>
		/// Evolution target list. Search switches to the filtered list with a cleared view
		/// position.
		/// </summary>
		Transition SmithyEquipmentEvolutionSelectionTransition(SmithyEquipmentEvolutionSelectionPage page)
		{
			Transition transition = new Transition();
			transition.Add(Transition.Item(c => page.AwaitReturn(c), () => TransitionKey.PageBack));
			transition.Add(Transition.Item(c => page.AwaitSearch(c), (AbilityFilterCondition condition) =>
			{
				base.GroupModel.SmithyEquipmentEvolutionFilteredSelectionCondition = condition;
				base.GroupModel.SmithyEquipmentEvolutionFilteredSelectionViewPosition = null;
				return SmithyNavigator.SmithyStates.SmithyEquipmentEvolutionFilteredSelection;
			}));
			transition.Add(Transition.Item(c => page.AwaitEquipmentClick(c), (EquipmentRecipeMaster m) =>
			{
				// Clears any previously chosen material equipment, so a selection made for another
				// recipe does not carry over to the new one.
				base.GroupModel.SelectedToEvoluteEquipmentId = null;
				base.GroupModel.SelectedEquipmentRecipeMaster = m;
				return SmithyNavigator.SmithyStates.SmithyEquipmentEvolution;
			}));
			return transition;
		}

		Transition SmithyEquipmentEvolutionFilteredSelectionTransition(SmithyEquipmentEvolutionFilteredSelectionPage page)
		{
			Transition transition = new Transition();
			transition.Add(Transition.Item(c => page.AwaitReturn(c), () => TransitionKey.PageBack));
			// Same clearing as the unfiltered evolution list before opening the evolution page.
			transition.Add(Transition.Item(c => page.AwaitEquipmentClick(c), (EquipmentRecipeMaster m) =>
			{
				base.GroupModel.SelectedToEvoluteEquipmentId = null;
				base.GroupModel.SelectedEquipmentRecipeMaster = m;
				return SmithyNavigator.SmithyStates.SmithyEquipmentEvolution;
			}));
			return transition;
		}

		/// <summary>
		/// Evolution page. It can open materials, the material equipment picker or the comparison
		/// page, or start evolution with the zero-means-City rule.
		/// </summary>
		Transition SmithyEquipmentEvolutionTransition(SmithyEquipmentEvolutionPage page)
		{
			Transition transition = new Transition();
			transition.Add(Transition.Item(c => page.AwaitReturn(c), () => TransitionKey.PageBack));
			transition.Add(Transition.Item(c => page.AwaitSelectMaterial(c), (int materialId) =>
			{
				return new TransitionKey("Material", base.GroupModel.CreateMaterialGroupModel(materialId));
			}));
			// The picker writes its choice to the group model and goes back, so this page's state
			// runs again and picks up the chosen equipment.
			transition.Add(Transition.Item(c => page.AwaitSelectRequirementEquipment(c), () => SmithyNavigator.SmithyStates.SmithyEquipmentEvolutionMaterialSelection));
			transition.Add(Transition.Item(c => page.AwaitComparison(c), () => SmithyNavigator.SmithyStates.SmithyUpgradeEquipmentComparison));
			transition.Add(Transition.Item(c => page.AwaitEvolution(c), (CraftEquipmentActionType t) => new TransitionKey(t == default(CraftEquipmentActionType) ? "City" : "Smithy")));
			return transition;
		}

		Transition SmithyEquipmentEvolutionMaterialSelectionTransition(SmithyEquipmentEvolutionMaterialSelectionPage page)
		{
			Transition transition = new Transition();
			transition.Add(Transition.Item(c => page.AwaitReturn(c), () => TransitionKey.PageBack));
			// This overload takes an action plus a fixed key. The action stores the chosen
			// equipment id for evolution, and the key then returns to the evolution page.
			transition.Add(Transition.Item(c => page.AwaitEquipmentSelection(c), (DataModels.Equipment m) =>
			{
				base.GroupModel.SelectedToEvoluteEquipmentId = new int?(m.Id);
			}, TransitionKey.PageBack));
			return transition;
		}

		#endregion
	}
}
