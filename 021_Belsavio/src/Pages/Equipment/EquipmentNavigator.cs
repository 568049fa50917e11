/*
 * Registers the equipment pages as states of a page state machine. Each state runs a page type
 * with a model fetched from the shared EquipmentGroupModel and a builder that maps the page's
 * awaitable user actions to the next state key. GetInitialState chooses the entry state from the
 * group model's slot and selection flags unless a saved stack is supplied. Transition handlers
 * change the group model (selected or new equipment, filter conditions, view positions) before
 * returning a key, so the next page's model reflects the choice. Several states share a page type
 * and differ only in the transition builder attached.
 */
#pragma warning disable 1591
namespace Belsavio.Pages.Equipment
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using Belsavio.DataModels;
    using Belsavio.Pages.Enhancer;
    using SystemAsync;
    using TaskStateMachine;
    using TaskNavigation.Navigation;

    public class EquipmentNavigator : GroupModelStateMachinePageNavigatorBase<EquipmentGroupModel>
    {
        /// <summary>
        /// Optional callback that supplies a transition shared by every state; when it is null,
        /// GetCommonTransition returns null.
        /// </summary>
        readonly System.Func<object, StateMachinePageNavigatorBase, Transition> _commonTransition;

        public EquipmentNavigator(EquipmentGroupModel groupModel, System.Func<object, StateMachinePageNavigatorBase, Transition> commonTransition = null)
            : base(groupModel)
        {
            _commonTransition = commonTransition;
        }

        /// <summary>
        /// The null-conditional call means that when no callback was passed to the constructor, no
        /// common transition is added.
        /// </summary>
        protected override Transition GetCommonTransition(object dataContext, StateMachinePageNavigatorBase pageNavigator)
            => _commonTransition?.Invoke(dataContext, pageNavigator);

        protected override void Initialize()
        {
            // Each state id is the EquipmentVisualState value cast to int. Handlers return these
            // same numbers as next-state keys, and they are what ends up on StateStack.
            AddState((int)EquipmentVisualState.EquipmentSelection, RunEquipmentSelection);
            AddState((int)EquipmentVisualState.EquipmentDetail, RunEquipmentDetail);
            AddState((int)EquipmentVisualState.EquipmentComparison, RunEquipmentComparison);
            AddState((int)EquipmentVisualState.EquipmentInventory, RunEquipmentInventory);
            AddState((int)EquipmentVisualState.EquipmentFilteredSelection, RunEquipmentFilteredSelection);
            AddState((int)EquipmentVisualState.EquipmentFilteredInventory, RunEquipmentFilteredInventory);

            // The variant states are registered only here, including
            // EquipmentSelectionFromEmptySlot and EquipmentDetailFromSlot, which GetInitialState
            // can return. Initialize must therefore keep this call.
            InitializeAdditional();
        }

        /// <summary>
        /// The GroupModel getter is evaluated when the state runs, not at registration, so a model
        /// change made by the previous transition handler is visible to the new page.
        /// </summary>
        Task<TransitionKey> RunEquipmentSelection(CancellationToken ct)
            => RunAsync<EquipmentSelectionPage>(GroupModel.GetEquipmentSelection(), EquipmentSelectionTransition, ct);

        Task<TransitionKey> RunEquipmentDetail(CancellationToken ct)
            => RunAsync<EquipmentDetailPage>(GroupModel.GetEquipmentDetail(), EquipmentDetailTransition, ct);

        Task<TransitionKey> RunEquipmentComparison(CancellationToken ct)
            => RunAsync<EquipmentComparisonPage>(GroupModel.GetEquipmentComparison(), EquipmentComparisonTransition, ct);

        Task<TransitionKey> RunEquipmentInventory(CancellationToken ct)
            => RunAsync<EquipmentInventoryPage>(GroupModel.GetEquipmentInventory(), EquipmentInventoryTransition, ct);

        Task<TransitionKey> RunEquipmentFilteredSelection(CancellationToken ct)
            => RunAsync<EquipmentFilteredSelectionPage>(GroupModel.GetEquipmentFilteredSelection(), EquipmentFilteredSelectionTransition, ct);

        Task<TransitionKey> RunEquipmentFilteredInventory(CancellationToken ct)
            => RunAsync<EquipmentFilteredInventoryPage>(GroupModel.GetEquipmentFilteredInventory(), EquipmentFilteredInventoryTransition, ct);

        /// <summary>
        /// A non-empty saved stack is returned unchanged; otherwise a single-state stack is built.
        /// Example: HasEquipmentSlot true, RequiredChanging false and HasEmptyEquipmentSlot true
        /// gives EquipmentSelectionFromEmptySlot; HasEquipmentSlot false with SelectedEquipment
        /// null gives EquipmentInventory.
        /// </summary>
        protected override IEnumerable<int> GetInitialState(IEnumerable<int> stateStack)
        {
            if (stateStack != null && stateStack.Any()) return stateStack;

            return GroupModel.HasEquipmentSlot
                ? GroupModel.RequiredChanging
                    ? EnumerableEx.Singleton((int)EquipmentVisualState.EquipmentSelection)
                    : GroupModel.HasEmptyEquipmentSlot
                        ? EnumerableEx.Singleton((int)EquipmentVisualState.EquipmentSelectionFromEmptySlot)
                        : EnumerableEx.Singleton((int)EquipmentVisualState.EquipmentDetailFromSlot)
                : GroupModel.SelectedEquipment != null
                    ? EnumerableEx.Singleton((int)EquipmentVisualState.EquipmentDetail)
                    : EnumerableEx.Singleton((int)EquipmentVisualState.EquipmentInventory);
        }

        #region Additional Equipment state

        void InitializeAdditional()
        {
            AddState((int)EquipmentVisualState.EquipmentSelectionFromEmptySlot, RunEquipmentSelectionFromEmptySlot);
            AddState((int)EquipmentVisualState.EquipmentDetailFromEmptySlot, RunEquipmentDetailFromEmptySlot);
            AddState((int)EquipmentVisualState.EquipmentDetailFromSlot, RunEquipmentDetailFromSlot);
            AddState((int)EquipmentVisualState.EquipmentDetailFromInventory, RunEquipmentDetailFromInventory);
            AddState((int)EquipmentVisualState.EquipedEquipmentDetail, RunEquipedEquipmentDetail);
        }

        /// <summary>
        /// Uses the same page and model as EquipmentSelection, but its transition skips the
        /// comparison check.
        /// </summary>
        Task<TransitionKey> RunEquipmentSelectionFromEmptySlot(CancellationToken ct)
            => RunAsync<EquipmentSelectionPage>(GroupModel.GetEquipmentSelection(), EquipmentSelectionFromEmptySlotTransition, ct);

        Task<TransitionKey> RunEquipmentDetailFromEmptySlot(CancellationToken ct)
            => RunAsync<EquipmentDetailPage>(GroupModel.GetEquipmentDetail(), EquipmentDetailFromEmptySlotTransition, ct);

        Task<TransitionKey> RunEquipmentDetailFromSlot(CancellationToken ct)
            => RunAsync<EquipmentDetailPage>(GroupModel.GetEquipmentDetail(), EquipmentDetailFromSlotTransition, ct);

        Task<TransitionKey> RunEquipmentDetailFromInventory(CancellationToken ct)
            => RunAsync<EquipmentDetailPage>(GroupModel.GetEquipmentDetail(), EquipmentDetailFromInventoryTransition, ct);

        /// <summary>
        /// Detail page for an item picked while something is already equipped; its transition
        /// offers removal but not adding.
        /// </summary>
        Task<TransitionKey> RunEquipedEquipmentDetail(CancellationToken ct)
            => RunAsync<EquipmentDetailPage>(GroupModel.GetEquipmentDetail(), EquipedEquipmentDetailTransition, ct);

        Transition EquipmentSelectionTransition(EquipmentSelectionPage page)
        {
            var result = new Transition();

            result.Add(Transition.Item(c => page.AwaitSelected(c), eq =>
                {
                    // If the slot holds an item with a different Id from the pick, the pick is
                    // stored as new equipment and the comparison page opens. Picking the same Id,
                    // or having nothing equipped, marks it selected instead.
                    if (GroupModel.CurrentEquipment != null && GroupModel.CurrentEquipment.Item.Id != eq.Id)
                    {
                        GroupModel.SetNewEquipment(eq);
                        return (int)EquipmentVisualState.EquipmentComparison;
                    }

                    GroupModel.SetSelectedEquipment(eq);
                    // A null CurrentEquipment leads to the empty-slot detail (which offers
                    // adding); otherwise it leads to the equipped detail (which offers removing).
                    return GroupModel.CurrentEquipment == null ? (int)EquipmentVisualState.EquipmentDetailFromEmptySlot : (int)EquipmentVisualState.EquipedEquipmentDetail;
                }));

            result.Add(Transition.Item(c => page.AwaitSearch(c), condition =>
                {
                    // The search condition and a cleared view position are stored on the group
                    // model together, then read by the filtered selection state.
                    GroupModel.EquipmentFilteredSelectionCondition = condition;
                    GroupModel.EquipmentFilteredSelectionViewPosition = null;
                    return (int)EquipmentVisualState.EquipmentFilteredSelection;
                }));

            // Return uses PageBack, so the previous state comes from the stack rather than a fixed
            // key.
            result.Add(Transition.Item(c => page.AwaitReturn(c), () => TransitionKey.PageBack));

            return result;
        }

        Transition EquipmentSelectionFromEmptySlotTransition(EquipmentSelectionPage page)
        {
            var result = new Transition();

            // This overload takes an action and a fixed key: the pick is always marked selected
            // and the empty-slot detail opens, with no Id comparison.
            result.Add(Transition.Item(c => page.AwaitSelected(c), eq => GroupModel.SetSelectedEquipment(eq), (int)EquipmentVisualState.EquipmentDetailFromEmptySlot));

            result.Add(Transition.Item(c => page.AwaitSearch(c), condition =>
                {
                    GroupModel.EquipmentFilteredSelectionCondition = condition;
                    GroupModel.EquipmentFilteredSelectionViewPosition = null;
                    return (int)EquipmentVisualState.EquipmentFilteredSelection;
                }));

            result.Add(Transition.Item(c => page.AwaitReturn(c), () => TransitionKey.PageBack));

            return result;
        }

        Transition EquipmentDetailTransition(EquipmentDetailPage page)
        {
            // The last StateStack entry is the current state id, cast to the detail page's own
            // State enum; this cast relies on the numbers matching. An empty stack yields 0.
            page.SetState((EquipmentDetailPageModel.State)StateStack.LastOrDefault());

            var result = new Transition();

            result.Add(Transition.Item(c => page.AwaitReturn(c), () => TransitionKey.PageBack));
            // The next state for an enhancer click is whatever key GroupModel returns for that
            // enhancer.
            result.Add(Transition.Item(c => page.AwaitEnhancerClick(c), enhancer => GroupModel.GetEnhancerTransitionKey(enhancer)));

            return result;
        }

        Transition EquipmentDetailFromEmptySlotTransition(EquipmentDetailPage page)
        {
            page.SetState((EquipmentDetailPageModel.State)StateStack.LastOrDefault());

            var result = new Transition();

            result.Add(Transition.Item(c => page.AwaitReturn(c), () => TransitionKey.PageBack));
            // Adding the equipment ends the flow with Close rather than returning a page.
            result.Add(Transition.Item(c => page.AwaitEquipmentAdding(c), () => (int)EquipmentVisualState.Close));
            result.Add(Transition.Item(c => page.AwaitEnhancerClick(c), enhancer => GroupModel.GetEnhancerTransitionKey(enhancer)));

            return result;
        }

        Transition EquipmentDetailFromSlotTransition(EquipmentDetailPage page)
        {
            page.SetState((EquipmentDetailPageModel.State)StateStack.LastOrDefault());

            var result = new Transition();

            result.Add(Transition.Item(c => page.AwaitReturn(c), () => TransitionKey.PageBack));
            // The async action awaits RemoveEquipmentFromAsync before the Close key is used, so
            // removal completes before the flow ends.
            result.Add(Transition.Item(c => page.AwaitEquipmentRemoving(c), async ct => { await GroupModel.RemoveEquipmentFromAsync(); }, (int)EquipmentVisualState.Close));
            // Changing goes to the full EquipmentSelection state, where a pick that differs from
            // the current item leads to comparison.
            result.Add(Transition.Item(c => page.AwaitEquipmentChanging(c), () => (int)EquipmentVisualState.EquipmentSelection));
            result.Add(Transition.Item(c => page.AwaitEnhancerClick(c), enhancer => GroupModel.GetEnhancerTransitionKey(enhancer)));

            return result;
        }

        Transition EquipmentDetailFromInventoryTransition(EquipmentDetailPage page)
        {
            page.SetState((EquipmentDetailPageModel.State)StateStack.LastOrDefault());
            // Only the detail reached from inventory calls AllowMoveEquipmentIndex on the page.
            page.AllowMoveEquipmentIndex();

            var result = new Transition();

            result.Add(Transition.Item(c => page.AwaitReturn(c), () => TransitionKey.PageBack));
            result.Add(Transition.Item(c => page.AwaitEnhancerClick(c), enhancer => GroupModel.GetEnhancerTransitionKey(enhancer)));
            // Selling leaves the page the same way Return does, by one page back.
            result.Add(Transition.Item(c => page.AwaitSellEquipment(c), () => TransitionKey.PageBack));

            return result;
        }

        Transition EquipedEquipmentDetailTransition(EquipmentDetailPage page)
        {
            page.SetState((EquipmentDetailPageModel.State)StateStack.LastOrDefault());

            var result = new Transition();

            result.Add(Transition.Item(c => page.AwaitReturn(c), () => TransitionKey.PageBack));
            result.Add(Transition.Item(c => page.AwaitEquipmentRemoving(c), async ct => { await GroupModel.RemoveEquipmentFromAsync(); }, (int)EquipmentVisualState.Close));
            result.Add(Transition.Item(c => page.AwaitEnhancerClick(c), enhancer => GroupModel.GetEnhancerTransitionKey(enhancer)));

            return result;
        }

        Transition EquipmentComparisonTransition(EquipmentComparisonPage page)
        {
            var result = new Transition();

            result.Add(Transition.Item(c => page.AwaitReturn(c), () => TransitionKey.PageBack));
            // Confirming the change on the comparison page closes the whole flow.
            result.Add(Transition.Item(c => page.AwaitEquipmentChanging(c), () => (int)EquipmentVisualState.Close));

            return result;
        }

        Transition EquipmentInventoryTransition(EquipmentInventoryPage page)
        {
            var result = new Transition();

            // Unlike every other state, Return here closes the flow instead of going back a page.
            result.Add(Transition.Item(c => page.AwaitReturn(c), () => (int)EquipmentVisualState.Close));
            result.Add(Transition.Item(c => page.AwaitSelected(c), eq => GroupModel.SetSelectedEquipment(eq), (int)EquipmentVisualState.EquipmentDetailFromInventory));
            result.Add(Transition.Item(c => page.AwaitSearch(c), condition =>
                {
                    // Uses the inventory-specific condition and view position fields, which are
                    // kept separate from the selection ones.
                    GroupModel.EquipmentFilteredInventoryCondition = condition;
                    GroupModel.EquipmentFilteredInventoryViewPosition = null;
                    return (int)EquipmentVisualState.EquipmentFilteredInventory;
                }));
            return result;
        }

        Transition EquipmentFilteredInventoryTransition(EquipmentFilteredInventoryPage page)
        {
            var result = new Transition();

            result.Add(Transition.Item(c => page.AwaitReturn(c), () => TransitionKey.PageBack));
            // The filtered inventory returns a pair, and both parts are passed to a two-argument
            // SetSelectedEquipment before the inventory detail opens.
            result.Add(Transition.Item(c => page.AwaitSelectEquipment(c), sel => GroupModel.SetSelectedEquipment(sel.Item1, sel.Item2), (int)EquipmentVisualState.EquipmentDetailFromInventory));

            return result;
        }

        Transition EquipmentFilteredSelectionTransition(EquipmentFilteredSelectionPage page)
        {
            var result = new Transition();

            // Repeats the choice logic of EquipmentSelectionTransition, so the two copies must
            // change together. This page offers no further search.
            result.Add(Transition.Item(c => page.AwaitSelected(c), eq =>
                {
                    if (GroupModel.CurrentEquipment != null && GroupModel.CurrentEquipment.Item.Id != eq.Id)
                    {
                        GroupModel.SetNewEquipment(eq);
                        return (int)EquipmentVisualState.EquipmentComparison;
                    }

                    GroupModel.SetSelectedEquipment(eq);
                    return GroupModel.CurrentEquipment == null ? (int)EquipmentVisualState.EquipmentDetailFromEmptySlot : (int)EquipmentVisualState.EquipedEquipmentDetail;
                }));

            result.Add(Transition.Item(c => page.AwaitReturn(c), () => TransitionKey.PageBack));

            return result;
        }

        #endregion
    }
}
