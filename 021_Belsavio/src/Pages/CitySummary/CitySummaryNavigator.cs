/*
 * Drives the city summary screens as a state machine. The summary page is the hub. The four detail
 * pages are each reached from one of its buttons and return with PageBack, and the summary's own
 * return moves to Close. Each Run method builds a fresh page model from the shared group model and
 * pairs it with a transition table. The first awaited page event in that table picks the next
 * state. The soldier page is reached from two buttons, so those transitions set the group model's
 * SoldierPageMode before moving, telling the soldier view model which side to show.
 */
namespace Belsavio.Pages.CitySummary
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;
    using TaskNavigation.Navigation;
    using TaskStateMachine;

    public class CitySummaryNavigator : GroupModelStateMachinePageNavigatorBase<CitySummaryGroupModel>
    {
        /// <summary>
        /// Optional hook used for transitions common to every page. It stays null when the
        /// constructor gets none.
        /// </summary>
        private readonly Func<object, StateMachinePageNavigatorBase, Transition> _commonTransition;

        public CitySummaryNavigator(CitySummaryGroupModel groupModel, Func<object, StateMachinePageNavigatorBase, Transition> commonTransition = null)
            : base(groupModel)
        {
            _commonTransition = commonTransition;
        }

        /// <summary>
        /// Returns null when no hook was supplied, so pages then have only their own transitions.
        /// </summary>
        protected override Transition GetCommonTransition(object dataContext, StateMachinePageNavigatorBase pageNavigator)
        {
            return _commonTransition != null ? _commonTransition(dataContext, pageNavigator) : null;
        }

        /// <summary>
        /// Registers each visual state with the method that runs it. A state that is never added
        /// here cannot be entered.
        /// </summary>
        protected override void Initialize()
        {
            AddState(CitySummaryVisualState.CitySummary, RunCitySummary);
            AddState(CitySummaryVisualState.CitySummarySoldier, RunCitySummarySoldier);
            AddState(CitySummaryVisualState.CitySummaryResource, RunCitySummaryResource);
            AddState(CitySummaryVisualState.CitySummaryBuilding, RunCitySummaryBuilding);
            AddState(CitySummaryVisualState.CitySummaryExpedition, RunCitySummaryExpedition);
        }

        /// <summary>
        /// The transition factory receives the created page, so the table's awaits are bound to
        /// that page instance.
        /// </summary>
        private Task<TransitionKey> RunCitySummary(CancellationToken ct)
        {
            return RunAsync<CitySummaryPage>(GroupModel.GetCitySummary(), CitySummaryTransition, ct);
        }

        private Task<TransitionKey> RunCitySummarySoldier(CancellationToken ct)
        {
            return RunAsync<CitySummarySoldierPage>(GroupModel.GetCitySummarySoldier(), CitySummarySoldierTransition, ct);
        }

        private Task<TransitionKey> RunCitySummaryResource(CancellationToken ct)
        {
            return RunAsync<CitySummaryResourcePage>(GroupModel.GetCitySummaryResource(), CitySummaryResourceTransition, ct);
        }

        private Task<TransitionKey> RunCitySummaryBuilding(CancellationToken ct)
        {
            return RunAsync<CitySummaryBuildingPage>(GroupModel.GetCitySummaryBuilding(), CitySummaryBuildingTransition, ct);
        }

        private Task<TransitionKey> RunCitySummaryExpedition(CancellationToken ct)
        {
            return RunAsync<CitySummaryExpeditionPage>(GroupModel.GetCitySummaryExpedition(), CitySummaryExpeditionTransition, ct);
        }

        /// <summary>
        /// Six entries, each waiting on one summary-page event: return closes the flow, and the
        /// other five open the detail states.
        /// </summary>
        private Transition CitySummaryTransition(CitySummaryPage page)
        {
            var transitions = new Transition();

            transitions.Add(
                Transition.Item(
                    c => page.AwaitReturn(c),
                    () => CitySummaryVisualState.Close));

            // Offense and defense details both lead to the soldier state. The action runs before
            // the move and sets SoldierPageMode, which the soldier page reads when it builds its
            // view model.
            transitions.Add(
                Transition.Item(
                    c => page.AwaitSoldierDetail(c),
                    () =>
                    {
                        GroupModel.SoldierPageMode = SoldierPageMode.Offense;
                    }, CitySummaryVisualState.CitySummarySoldier));

            transitions.Add(
                Transition.Item(
                    c => page.AwaitDefenseSoldierDetail(c),
                    () =>
                    {
                        GroupModel.SoldierPageMode = SoldierPageMode.Defense;
                    }, CitySummaryVisualState.CitySummarySoldier));

            transitions.Add(
                Transition.Item(
                    c => page.AwaitResourceDetail(c),
                    () => CitySummaryVisualState.CitySummaryResource));

            transitions.Add(
                Transition.Item(
                    c => page.AwaitExpeditionDetail(c),
                    () => CitySummaryVisualState.CitySummaryExpedition));

            transitions.Add(
                Transition.Item(
                    c => page.AwaitBuildingList(c),
                    () => CitySummaryVisualState.CitySummaryBuilding));

            return transitions;
        }

        /// <summary>
        /// The soldier, resource, building and expedition pages all use this same single-entry
        /// shape: their return goes back one page, to the summary.
        /// </summary>
        private Transition CitySummarySoldierTransition(CitySummarySoldierPage page)
        {
            var transitions = new Transition();

            transitions.Add(
                Transition.Item(
                    c => page.AwaitReturn(c),
                    () => TransitionKey.PageBack));

            return transitions;
        }

        private Transition CitySummaryResourceTransition(CitySummaryResourcePage page)
        {
            var transitions = new Transition();

            transitions.Add(
                Transition.Item(
                    c => page.AwaitReturn(c),
                    () => TransitionKey.PageBack));

            return transitions;
        }

        private Transition CitySummaryBuildingTransition(CitySummaryBuildingPage page)
        {
            var transitions = new Transition();

            transitions.Add(
                Transition.Item(
                    c => page.AwaitReturn(c),
                    () => TransitionKey.PageBack));

            return transitions;
        }

        private Transition CitySummaryExpeditionTransition(CitySummaryExpeditionPage page)
        {
            var transitions = new Transition();

            transitions.Add(
                Transition.Item(
                    c => page.AwaitReturn(c),
                    () => TransitionKey.PageBack));

            return transitions;
        }
    }
}
