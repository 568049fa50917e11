/*
 * Drives the expedition screens as a small state machine. Initialize registers two states, and
 * each one runs its page with that page's model from the group model. Each page's transition table
 * waits on several user actions: on the expedition page, the solo button leads to area selection
 * and returning closes. On the area page, returning goes back one page, and departing either
 * reopens the expedition page or leaves the group. An optional shared transition delegate passed
 * to the constructor is handed to the base class through GetCommonTransition.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using I2.Loc;
using Belsavio.Models;
using TaskNavigation.Navigatables.Dialogs;
using TaskNavigation.Navigation;
using TaskStateMachine;
using UniRx;

namespace Belsavio.Pages.Expedition
{
    public class ExpeditionNavigator : GroupModelStateMachinePageNavigatorBase<ExpeditionGroupModel>
    {
        /// <summary>
        /// Optional and may be null; when set, it receives the page's data context and navigator
        /// and supplies transitions shared across pages.
        /// </summary>
        readonly Func<object, StateMachinePageNavigatorBase, Transition> _commonTransition;

        public ExpeditionNavigator(ExpeditionGroupModel groupModel,
            Func<object, StateMachinePageNavigatorBase, Transition> commonTransition = null) : base(groupModel)
        {
            _commonTransition = commonTransition;
        }

        protected override Transition GetCommonTransition(
            object dataContext,
            StateMachinePageNavigatorBase pageNavigator)
        {
            // With no delegate supplied, this returns null rather than an empty Transition.
            return _commonTransition != null ? _commonTransition(dataContext, pageNavigator) : null;
        }

        protected override void Initialize()
        {
            // The state ids come from ExpeditionVisualState, and Close (0) is never registered
            // here.
            AddState(ExpeditionVisualState.Expedition, RunExpedition);
            AddState(ExpeditionVisualState.ExpeditionArea, RunExpeditionArea);
        }

        Task<TransitionKey> RunExpedition(CancellationToken ct)
        {
            return RunAsync<ExpeditionPage>(GroupModel.GetExpedition(), ExpeditionTransition, ct);
        }

        Task<TransitionKey> RunExpeditionArea(CancellationToken ct)
        {
            return RunAsync<ExpeditionAreaPage>(GroupModel.GetExpeditionArea(), ExpeditionAreaTransition, ct);
        }

        /// <summary>
        /// Both items are awaited together, so the first action the user takes decides the next
        /// state.
        /// </summary>
        Transition ExpeditionTransition(ExpeditionPage page)
        {
            var transition = new Transition();

            // 探索場所へ
            transition.Add(Transition.Item(c => page.AwaitSoloExpeditionButton(c), () => ExpeditionVisualState.ExpeditionArea));

            // 破棄
            transition.Add(Transition.Item(c => page.AwaitReturn(c), () => ExpeditionVisualState.Close));
            return transition;
        }

        Transition ExpeditionAreaTransition(ExpeditionAreaPage page)
        {
            var transition = new Transition();

            // 破棄
            transition.Add(Transition.Item(c => page.AwaitReturn(c), () => TransitionKey.PageBack));

            // 探索
            transition.Add(Transition.Item(c => page.AwaitDeparted(c), (ExpeditionDestinationDialogResult result) =>
            {
                // A departure that finishes instantly reopens the expedition page by its state
                // name; any other departure leaves the whole group with GroupBack.
                if (result.IsInstantly)
                {
                    return new TransitionKey(nameof(ExpeditionVisualState.Expedition));
                }

                return TransitionKey.GroupBack;
            }));
            return transition;
        }
    }
}
