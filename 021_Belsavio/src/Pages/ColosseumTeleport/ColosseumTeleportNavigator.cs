/*
 * Runs the colosseum teleport page as the one state of a page state machine. Initialize registers
 * state 1. Its runner shows the page that the group model supplies and finishes once the page has
 * been navigated to. The optional common-transition delegate given to the constructor is handed
 * back to the base class on request.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TaskNavigation.Navigation;
using TaskStateMachine;

namespace Belsavio.Pages.ColosseumTeleport
{
    class ColosseumTeleportVisualState
    {
        public const int Close = 0;
        public const int ColosseumTeleport = 1;
    }

    public class ColosseumTeleportNavigator : GroupModelStateMachinePageNavigatorBase<ColosseumTeleportGroupModel>
    {
        private readonly Func<object, StateMachinePageNavigatorBase, Transition> _commonTransition;

        public ColosseumTeleportNavigator(ColosseumTeleportGroupModel groupModel, Func<object, StateMachinePageNavigatorBase, Transition> commonTransition = null)
            : base(groupModel)
        {
            _commonTransition = commonTransition;
        }

        protected override Transition GetCommonTransition(object dataContext, StateMachinePageNavigatorBase pageNavigator)
        {
            // Returns null when the constructor got no delegate. Otherwise it returns the
            // delegate's result for this data context and navigator.
            return _commonTransition != null ? _commonTransition(dataContext, pageNavigator) : null;
        }

        protected override void Initialize()
        {
            AddState(ColosseumTeleportVisualState.ColosseumTeleport, RunColosseumTeleport);
        }

        private Task<TransitionKey> RunColosseumTeleport(CancellationToken ct)
        {
            return RunAsync<ColosseumTeleportPage>(GroupModel.GetColosseumTeleport(), ColosseumTeleportTransition, ct);
        }

        private Transition ColosseumTeleportTransition(ColosseumTeleportPage page)
        {
            // A single item, which waits on the page's AwaitNavigatedTo with the token it is
            // given.
            var transition = new Transition
            {
                Transition.Item(c => page.AwaitNavigatedTo(c))
            };
            return transition;
        }
    }
}
