/*
 * Runs the boost page as a small state machine. The only state registered is Boost, which runs
 * BoostPage and, once the page's AwaitReturn task completes, moves to Close. An optional common
 * transition function passed at construction is what GetCommonTransition returns; without one it
 * returns null.
 */
using System;
using WelneLio.UI.Controls;
using  TaskStateMachine;

using GeneratedCommon;
using GeneratedCommon.Tasks;

using System.Threading.Tasks;
using System.Threading;
using TaskNavigation.Navigation;


using Transition = TaskStateMachine.Transition;
namespace Belsavio.Pages.Boost
{
    /// <summary>
    /// State keys used by the navigator; Close is only used as a transition target here.
    /// </summary>
    internal class BoostVisualState
    {
        public const int Close = 0;
        public const int Boost = 1;
    }

    public class BoostNavigator : GroupModelStateMachinePageNavigatorBase<BoostGroupModel>
    {
        private readonly Func<object, StateMachinePageNavigatorBase, Transition> _commonTransition;

        public BoostNavigator(BoostGroupModel groupModel, Func<object, StateMachinePageNavigatorBase, Transition> commonTransition = null)
            : base(groupModel)
        {
            this._commonTransition = commonTransition;
        }
        protected override Transition GetCommonTransition(object dataContext, StateMachinePageNavigatorBase pageNavigator)
            => this._commonTransition != null ? this._commonTransition(dataContext, pageNavigator) : null;

        protected override void Initialize()
        {
            AddState(BoostVisualState.Boost, RunBoost);
        }

        private Task<TransitionKey> RunBoost(CancellationToken ct)
        {
            // RunAsync runs a BoostPage and builds its transitions with BoostTransition.
            return RunAsync<BoostPage>(this.BoostTransition, ct);
        }

        private Transition BoostTransition(BoostPage page)
        {
            var t = new Transition();
            t.Add(
                Transition.Item(
                    c => page.AwaitReturn(c),
                    () => BoostVisualState.Close));
            return t;
        }
    }
}
