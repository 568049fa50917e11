/*
 * Runs the enhancer screens as a state machine. EnhancerVisualState gives integer ids: 1 to 4 are
 * base screens, and 101 to 106 reuse the same detail and filtered pages with transition tables
 * that depend on the route taken. EnhancerNavigator registers a runner for each id. A runner
 * builds its page from data obtained from GroupModel and a Transition that maps page events to the
 * next id, to PageBack, or to a SmithyCombineEnhancer key. Transitions store the search condition
 * and selected enhancer on the shared GroupModel, and GetInitialState reads those same fields to
 * pick the starting stack.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon;
using GeneratedCommon.Tasks;
using Belsavio.Common;
using Belsavio.DataModels;
using WelneLio;
using SystemAsync;
using TaskNavigation;
using TaskNavigation.Navigation;
using TaskNavigation.Navigatables.Dialogs;
using TaskStateMachine;
using UniRx;

namespace Belsavio.Pages.Enhancer
{
    internal class EnhancerVisualState
    {
        /// <summary>
        /// Target id that transitions return to end the flow; no runner is registered for it here.
        /// </summary>
        public const int Close = 0;
        public const int EnhancerSelection = 1;
        public const int EnhancerDetail = 2;
        public const int EnhancerInventory = 3;
        public const int EnhancerFiltered = 4;

        /// <summary>
        /// Variants of the detail and filtered pages. The suffix selects a different transition
        /// table and, for filtered pages, a different flag passed to GetEnhancerFiltered.
        /// </summary>
        public const int EnhancerDetailFromEmptySlot = 101;
        public const int EnhancerDetailFromSlot = 102;
        public const int EnhancerDetailFromInventory = 103;
        public const int EnhancerFilteredFromEmptySlot = 104;
        public const int EnhancerFilteredFromCombine = 105;
        public const int EnhancerFilteredFromInventory = 106;
    }

    public class EnhancerNavigator : GroupModelStateMachinePageNavigatorBase<EnhancerGroupModel>
    {
        /// <summary>
        /// Optional hook supplied by the caller; null means there is no common transition.
        /// </summary>
        private readonly Func<object, StateMachinePageNavigatorBase, TaskStateMachine.Transition> _commonTransition;

        public EnhancerNavigator(EnhancerGroupModel groupModel, Func<object, StateMachinePageNavigatorBase, Transition> commonTransition = null)
           : base(groupModel)
        {
            _commonTransition = commonTransition;
        }

        #region implements of GroupModelStateMachinePageNavigatorBase
        protected override Transition GetCommonTransition(object dataContext, StateMachinePageNavigatorBase pageNavigator)
        {
            return _commonTransition != null ? _commonTransition(dataContext, pageNavigator) : null;
        }

        protected override void Initialize()
        {
            // Registers the four base states. InitializeAdditional must follow so that restored or
            // initial stacks naming 101 to 106 have runners.
            AddState(EnhancerVisualState.EnhancerSelection, RunEnhancerSelection);
            AddState(EnhancerVisualState.EnhancerDetail, RunEnhancerDetail);
            AddState(EnhancerVisualState.EnhancerInventory, RunEnhancerInventory);
            AddState(EnhancerVisualState.EnhancerFiltered, RunEnhancerFiltered);

            InitializeAdditional();
        }

        private Task<TransitionKey> RunEnhancerSelection(CancellationToken ct)
        {
            // Each runner pairs a page type with model data from GroupModel and the transition
            // table built for that page.
            return RunAsync<EnhancerSelectionPage>(GroupModel.GetEnhancerSelection(), EnhancerSelectionTransition, ct);
        }

        private Task<TransitionKey> RunEnhancerDetail(CancellationToken ct)
        {
            // The base detail uses GetEnhancerDetail, whereas the 101 to 103 variants use
            // GetEnhancerDetailPageModel.
            return RunAsync<EnhancerDetailPage>(GroupModel.GetEnhancerDetail(), EnhancerDetailTransition, ct);
        }

        private Task<TransitionKey> RunEnhancerInventory(CancellationToken ct)
        {
            return RunAsync<EnhancerInventoryPage>(GroupModel.GetEnhancerInventory(), EnhancerInventoryTransition, ct);
        }

        private Task<TransitionKey> RunEnhancerFiltered(CancellationToken ct)
        {
            return RunAsync<EnhancerFilteredPage>(GroupModel.GetEnhancerFiltered(), EnhancerFilteredTransition, ct);
        }

        protected override IEnumerable<int> GetInitialState(IEnumerable<int> stateStack)
        {
            // A non-empty saved stack is resumed as is, except that a trailing inventory-origin
            // detail is dropped when GroupModel.HasEnhancer is false. For example, [3, 103]
            // becomes [3], which reopens the inventory instead of a detail.
            if (stateStack != null && stateStack.Any())
            {
                if (stateStack.Last() == EnhancerVisualState.EnhancerDetailFromInventory && !GroupModel.HasEnhancer)
                {
                    return stateStack.Take(stateStack.Count() - 1);
                }
                return stateStack;
            }

            // With no saved stack, a valid filter condition opens the filtered list in combine
            // mode (105), ahead of any slot check.
            var condition = GroupModel.SelectedEnhancerCondition;
            if (condition.IsValid)
            {
                return EnhancerVisualState.EnhancerFilteredFromCombine.Singleton();
            }

            // With a slot, a selected enhancer opens its detail (102) and otherwise the selection
            // list (1) opens. Without a slot, the detail (2) opens if an enhancer is selected, and
            // otherwise the inventory (3).
            if (GroupModel.HasSlot)
            {
                return (GroupModel.HasSelectedEnhancer) ? EnhancerVisualState.EnhancerDetailFromSlot.Singleton() : EnhancerVisualState.EnhancerSelection.Singleton();
            }

            return (GroupModel.HasSelectedEnhancer) ? EnhancerVisualState.EnhancerDetail.Singleton() : EnhancerVisualState.EnhancerInventory.Singleton();
        }
        #endregion

        private void InitializeAdditional()
        {
            AddState(EnhancerVisualState.EnhancerDetailFromEmptySlot, RunEnhancerDetailFromEmptySlot);
            AddState(EnhancerVisualState.EnhancerDetailFromSlot, RunEnhancerDetailFromSlot);
            AddState(EnhancerVisualState.EnhancerDetailFromInventory, RunEnhancerDetailFromInventory);
            AddState(EnhancerVisualState.EnhancerFilteredFromEmptySlot, RunEnhancerFilteredFromEmptySlot);
            AddState(EnhancerVisualState.EnhancerFilteredFromCombine, RunEnhancerFilteredFromCombine);
            AddState(EnhancerVisualState.EnhancerFilteredFromInventory, RunEnhancerFilteredFromInventory);
        }

        private Task<TransitionKey> RunEnhancerDetailFromEmptySlot(CancellationToken ct)
        {
            // All three detail variants share the page and its model source; only the transition
            // table differs.
            return RunAsync<EnhancerDetailPage>(GroupModel.GetEnhancerDetailPageModel(), EnhancerDetailFromEmptySlotTransition, ct);
        }

        private Task<TransitionKey> RunEnhancerDetailFromSlot(CancellationToken ct)
        {
            return RunAsync<EnhancerDetailPage>(GroupModel.GetEnhancerDetailPageModel(), EnhancerDetailFromSlotTransition, ct);
        }

        private Task<TransitionKey> RunEnhancerDetailFromInventory(CancellationToken ct)
        {
            return RunAsync<EnhancerDetailPage>(GroupModel.GetEnhancerDetailPageModel(), EnhancerDetailFromInventoryTransition, ct);
        }

        private Task<TransitionKey> RunEnhancerFilteredFromEmptySlot(CancellationToken ct)
        {
            // The GetEnhancerFiltered flag is true only for the inventory-origin list; the
            // empty-slot and combine lists pass false.
            return RunAsync<EnhancerFilteredPage>(GroupModel.GetEnhancerFiltered(false), EnhancerFilteredSelectionTransition, ct);
        }

        private Task<TransitionKey> RunEnhancerFilteredFromInventory(CancellationToken ct)
        {
            return RunAsync<EnhancerFilteredPage>(GroupModel.GetEnhancerFiltered(true), EnhancerFilteredTransition, ct);
        }

        private Task<TransitionKey> RunEnhancerFilteredFromCombine(CancellationToken ct)
        {
            return RunAsync<EnhancerFilteredPage>(GroupModel.GetEnhancerFiltered(false), EnhancerFilteredCombineTransition, ct);
        }

        private Transition EnhancerSelectionTransition(EnhancerSelectionPage page)
        {
            var transition = new Transition();
            // Returning from the selection list yields Close rather than PageBack.
            transition.Add(pair: Transition.Item(ct => page.AwaitReturn(ct), () => EnhancerVisualState.Close));
            transition.Add(pair: Transition.Item(ct => page.AwaitSearch(ct), (AbilityFilterCondition condition) =>
            {
                // A new search stores the condition and clears the saved filtered-list view
                // position before opening the empty-slot filtered list (104).
                GroupModel.SelectedEnhancerCondition = condition;
                GroupModel.EnhancerFilteredViewPosition = null;
                return EnhancerVisualState.EnhancerFilteredFromEmptySlot;
            }));
            // The clicked enhancer becomes GroupModel.SelectedEnhancer, and then the empty-slot
            // detail (101) opens.
            transition.Add(pair: Transition.Item(ct => page.AwaitEnhancerClick(ct), onExecute: enhancer => GroupModel.SelectedEnhancer = enhancer, nextState: EnhancerVisualState.EnhancerDetailFromEmptySlot));
            return transition;
        }

        private Transition EnhancerDetailTransition(EnhancerDetailPage page)
        {
            var transition = new Transition();
            // The base detail only supports going back.
            transition.Add(Transition.Item(ct => page.AwaitReturn(ct), () => TransitionKey.PageBack));
            return transition;
        }

        private Transition EnhancerDetailFromSlotTransition(EnhancerDetailPage page)
        {
            var transition = new Transition();
            transition.Add(Transition.Item(ct => page.AwaitReturn(ct), () => TransitionKey.PageBack));
            // Removing the enhancer ends the flow. Combining yields a SmithyCombineEnhancer key
            // carrying a new group model from CreateSmithyCombineEnhancerGroupModel.
            transition.Add(Transition.Item(ct => page.AwaitRemoved(ct), () => EnhancerVisualState.Close));
            transition.Add(Transition.Item(ct => page.AwaitCombine(ct), () => new TransitionKey("SmithyCombineEnhancer", GroupModel.CreateSmithyCombineEnhancerGroupModel())));
            return transition;
        }

        private Transition EnhancerDetailFromEmptySlotTransition(EnhancerDetailPage page)
        {
            var transition = new Transition();
            transition.Add(Transition.Item(ct => page.AwaitReturn(ct), () => TransitionKey.PageBack));
            // When the page reports an addition, AddEnhancerAsync runs before the flow closes.
            transition.Add(Transition.Item(ct => page.AwaitAdded(ct), ct => GroupModel.AddEnhancerAsync(), EnhancerVisualState.Close));
            return transition;
        }

        private Transition EnhancerDetailFromInventoryTransition(EnhancerDetailPage page)
        {
            // Only the inventory-origin detail calls AllowMoveEnhancerIndex, and it does so before
            // any page event is awaited.
            page.AllowMoveEnhancerIndex();

            var transition = new Transition();
            transition.Add(Transition.Item(ct => page.AwaitReturn(ct), () => TransitionKey.PageBack));
            transition.Add(Transition.Item(ct => page.AwaitCombine(ct), () => new TransitionKey("SmithyCombineEnhancer", GroupModel.CreateSmithyCombineEnhancerGroupModel())));
            return transition;
        }

        private Transition EnhancerInventoryTransition(EnhancerInventoryPage page)
        {
            var transition = new Transition();
            // Returning from the inventory yields Close, as it does from the selection list.
            transition.Add(pair: Transition.Item(ct => page.AwaitReturn(ct), () => EnhancerVisualState.Close));
            // Search stores the condition, clears the saved view position and opens the
            // inventory-origin filtered list (106).
            transition.Add(pair: Transition.Item(ct => page.AwaitSearch(ct), (AbilityFilterCondition condition) =>
            {
                GroupModel.SelectedEnhancerCondition = condition;
                GroupModel.EnhancerFilteredViewPosition = null;
                return EnhancerVisualState.EnhancerFilteredFromInventory;
            }));
            transition.Add(pair: Transition.Item(ct => page.AwaitEnhancerClick(ct), onExecute: enhancer => GroupModel.SelectedEnhancer = enhancer, nextState: EnhancerVisualState.EnhancerDetailFromInventory));
            return transition;
        }

        private Transition EnhancerFilteredTransition(EnhancerFilteredPage page)
        {
            var transition = new Transition();
            transition.Add(Transition.Item(ct => page.AwaitReturn(ct), () => TransitionKey.PageBack));
            // The click result is a pair, and both parts go to SetSelectedEnhancer before the
            // inventory-origin detail (103) opens. States 4 and 106 both use this table.
            transition.Add(Transition.Item(ct => page.AwaitEnhancerClick(ct), onExecute: selected => GroupModel.SetSelectedEnhancer(selected.Item1, selected.Item2), nextState: EnhancerVisualState.EnhancerDetailFromInventory));
            return transition;
        }

        private Transition EnhancerFilteredCombineTransition(EnhancerFilteredPage page)
        {
            var transition = new Transition();
            transition.Add(Transition.Item(ct => page.AwaitReturn(ct), () => TransitionKey.PageBack));
            // Only Item1 of the clicked pair seeds the combine group model, and the flow leaves
            // for SmithyCombineEnhancer without storing a selection.
            transition.Add(Transition.Item(ct => page.AwaitEnhancerClick(ct), selected => new TransitionKey("SmithyCombineEnhancer", GroupModel.CreateSmithyCombineEnhancerGroupModel(selected.Item1))));
            return transition;
        }

        private Transition EnhancerFilteredSelectionTransition(EnhancerFilteredPage page)
        {
            var transition = new Transition();
            transition.Add(Transition.Item(ct => page.AwaitReturn(ct), () => TransitionKey.PageBack));
            // A pick from the empty-slot filtered list goes to the empty-slot detail (101), whose
            // table handles adding it to the slot.
            transition.Add(Transition.Item(ct => page.AwaitEnhancerClick(ct), onExecute: selected => GroupModel.SetSelectedEnhancer(selected.Item1, selected.Item2), nextState: EnhancerVisualState.EnhancerDetailFromEmptySlot));
            return transition;
        }
    }
}
