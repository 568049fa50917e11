/*
 * Runs the quest page as a state machine with one registered state, Quest, whose two ways out both
 * lead to Close. A transition function passed to the constructor supplies the common transition;
 * without one, null is returned.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TaskNavigation.Navigation;
using TaskStateMachine;

namespace Belsavio.Pages.Quests
{
    internal class QuestVisualState
    {
        /// <summary>
        /// Close is not added as a state here; it is only used as the target of the quest page's
        /// transitions.
        /// </summary>
        public const Int32 Close = 0;
        public const Int32 Quest = 1;
    }

    public class QuestNavigator : GroupModelStateMachinePageNavigatorBase<QuestGroupModel>
    {
        private readonly Func<object, StateMachinePageNavigatorBase, Transition> _commonTransition;

        public QuestNavigator(QuestGroupModel groupModel,
            Func<object, StateMachinePageNavigatorBase, Transition> commonTransition = null)
            : base(groupModel)
        {
            _commonTransition = commonTransition;
        }

        protected override Transition GetCommonTransition(object dataContext, StateMachinePageNavigatorBase pageNavigator)
        {
            // With no delegate given to the constructor this returns null.
            return _commonTransition != null ? _commonTransition(dataContext, pageNavigator) : null;
        }

        protected override void Initialize()
        {
            AddState(QuestVisualState.Quest, RunQuest);
        }

        private Task<TransitionKey> RunQuest(CancellationToken ct)
        {
            return RunAsync<QuestPage>(QuestTransition, ct);
        }

        private Transition QuestTransition(QuestPage page)
        {
            var transition = new Transition();
            // Both items lead to Close: the first when the view's return button is pressed, the
            // second through the page's AwaitRunToEnd, which is driven by the token.
            transition.Add(Transition.Item(c => page.AwaitReturn(c), () => QuestVisualState.Close));
            transition.Add(Transition.Item(c => page.AwaitRunToEnd(c), () => QuestVisualState.Close));
            return transition;
        }
    }
}
