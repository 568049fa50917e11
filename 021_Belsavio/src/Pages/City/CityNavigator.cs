/*
 * Runs the city page as a state machine navigator over a CityGroupModel. It registers a single
 * City state that shows CityPage and waits for that page to be navigated to. An optional delegate
 * supplies a transition shared with other pages.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TaskStateMachine;
using TaskNavigation.Navigation;
using Transition = TaskStateMachine.Transition;

namespace Belsavio.Pages.City
{
    public class CityNavigator : GroupModelStateMachinePageNavigatorBase<CityGroupModel>
    {
        readonly Func<object, StateMachinePageNavigatorBase, Transition> _commonTransition;

        public CityNavigator(CityGroupModel groupModel, Func<object, StateMachinePageNavigatorBase, Transition> commonTransition = null) : base(groupModel)
        {
            _commonTransition = commonTransition;
        }

        protected override Transition GetCommonTransition(object dataContext, StateMachinePageNavigatorBase pageNavigator)
        {
            // Returns null when no common transition delegate was given.
            return _commonTransition?.Invoke(dataContext, pageNavigator);
        }

        protected override void Initialize()
        {
            AddState(CityVisualState.City, RunCity);
        }

        private Task<TransitionKey> RunCity(CancellationToken ct)
        {
            return RunAsync<CityPage>(CityTransition, ct);
        }

        protected override IEnumerable<int> GetInitialState(IEnumerable<int> stateStack)
        {
            // The saved state stack is used unchanged as the starting states.
            return stateStack;
        }

        private Transition CityTransition(CityPage page)
        {
            var transition = new Transition();
            // The transition has one item, which completes when the page's AwaitNavigatedTo
            // finishes.
            transition.Add(Transition.Item(c => page.AwaitNavigatedTo(c)));
            return transition;
        }
    }
}
