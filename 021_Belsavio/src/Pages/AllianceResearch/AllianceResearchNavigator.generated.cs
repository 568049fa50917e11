/*
 * Alliance research navigation is a state machine with two page states. Each state runs its page
 * with a fresh page model from the group model and leaves through the return button with PageBack.
 * Close (0) is declared but not registered by Initialize.
 */
using WelneLio.UI.Controls;
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Threading.Tasks;
using Belsavio.DataModels;
using TaskStateMachine;
using TaskNavigation.Navigation;
using WelneLio;

namespace Belsavio.Pages.AllianceResearch
{
    internal class AllianceResearchVisualState
    {
        public const int Close = 0;
        public const int AllianceResearch = 1;
        public const int AllianceResearchTree = 2;
    }

    /// <summary>
    ///     画面遷移定義
    /// </summary>
    public class AllianceResearchNavigator : GroupModelStateMachinePageNavigatorBase<AllianceResearchGroupModel>
    {
        readonly Func<object, StateMachinePageNavigatorBase, Transition> _commonTransition;

        public AllianceResearchNavigator(AllianceResearchGroupModel groupModel, Func<object, StateMachinePageNavigatorBase, Transition> commonTransition = null)
            : base(groupModel)
        {
            _commonTransition = commonTransition;
        }

        protected override Transition GetCommonTransition(object dataContext, StateMachinePageNavigatorBase pageNavigator)
        {
            // Returns the common transition function passed to the constructor, invoked with these
            // arguments, or null when none was supplied.
            return _commonTransition?.Invoke(dataContext, pageNavigator) ?? null;
        }

        protected override void Initialize()
        {
            // Registers the state ids 1 and 2 with their run methods. Transition keys built from
            // these ids select the matching method.
            AddState(AllianceResearchVisualState.AllianceResearch, RunAllianceResearch);
            AddState(AllianceResearchVisualState.AllianceResearchTree, RunAllianceResearchTree);
        }

        Task<TransitionKey> RunAllianceResearch(System.Threading.CancellationToken ct)
        {
            // RunAsync gets a new page model and the transition builder for this page. The ct
            // token is passed through so a running page wait can be cancelled.
            return RunAsync<AllianceResearchPage>(GroupModel.GetAllianceResearch(), AllianceResearchTransition, ct);
        }

        Task<TransitionKey> RunAllianceResearchTree(System.Threading.CancellationToken ct)
        {
            return RunAsync<AllianceResearchTreePage>(GroupModel.GetAllianceResearchTree(), AllianceResearchTreeTransition, ct);
        }

        // 同盟研究 //

        Transition AllianceResearchTransition(AllianceResearchPage page)
        {
            var result = new Transition();
            // The return button is the only exit and yields PageBack, which goes back to the
            // previous state.
            result.Add(Transition.Item(ct => page.AwaitReturn(ct), () => TransitionKey.PageBack));
            return result;
        }

        // 同盟研究ツリー //

        Transition AllianceResearchTreeTransition(AllianceResearchTreePage page)
        {
            var result = new Transition();
            result.Add(Transition.Item(ct => page.AwaitReturn(ct), () => TransitionKey.PageBack));
            return result;
        }
    }
}
