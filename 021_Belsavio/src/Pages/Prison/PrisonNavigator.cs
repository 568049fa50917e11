/*
 * Runs the prison screen as a state machine with a single page state. Initialize registers Prison.
 * Running that state shows a PrisonPage bound to a new PrisonPageModel and waits for the page's
 * AwaitRunToEnd, then moves to Close. A common transition supplied by the caller is used for
 * shared transitions; when none is given, GetCommonTransition returns null.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using WelneLio;
using TaskNavigation.Navigation;
using TaskStateMachine;

namespace Belsavio.Pages.Prison
{
    public class PrisonNavigator : GroupModelStateMachinePageNavigatorBase<PrisonGroupModel>
    {
        private readonly Func<object, StateMachinePageNavigatorBase, Transition> _commonTransition;

        public PrisonNavigator(PrisonGroupModel groupModel, Func<object, StateMachinePageNavigatorBase, Transition> commonTransition = null)
            : base(groupModel)
        {
            _commonTransition = commonTransition;
        }

        protected override Transition GetCommonTransition(object dataContext, StateMachinePageNavigatorBase pageNavigator)
            => _commonTransition?.Invoke(dataContext, pageNavigator);

        protected override void Initialize()
        {
            AddState(PrisonVisualState.Prison, RunPrison);
        }

        private Task<TransitionKey> RunPrison(CancellationToken ct)
        {
            // Each entry into the state gets a new page model from the group model, so the list is
            // rebuilt from the prison's current jobs.
            return RunAsync<PrisonPage>(GroupModel.GetPrison(), PrisonTransition, ct);
        }

        private Transition PrisonTransition(PrisonPage page)
        {
            var transition = new Transition();
            // This is the only exit: when the page's run-to-end task completes, the next state key
            // is Close.
            transition.Add(Transition.Item(c => page.AwaitRunToEnd(c), () => PrisonVisualState.Close));
            return transition;
        }
    }
}
