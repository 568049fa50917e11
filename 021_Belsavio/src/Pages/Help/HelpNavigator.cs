/*
 * State machine for the help screens. Initialize registers two states, and each one builds a fresh
 * page model from the shared group model and runs its page with a transition table. On the list
 * page, Back leads to Close. A picked group is stored in SelectedGroupMaster and leads to
 * HelpDetail. On the detail page, Back returns to the previous page. A caller can supply a common
 * transition for every page; without one, GetCommonTransition returns null.
 */
namespace Belsavio.Pages.Help
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;
    using Belsavio.DataModels;
    using WelneLio;
    using GeneratedCommon.Tasks;
    using TransitionRunSelector = System.Func<System.Threading.CancellationToken, System.Threading.Tasks.Task>;
    using TaskNavigation.Navigatables;
    using TaskNavigation.Navigation;
    using TaskStateMachine;
    using UnityEngine.SceneManagement;
    using UnityEngine.EventSystems;

    public class HelpNavigator : GroupModelStateMachinePageNavigatorBase<HelpGroupModel>
    {
        readonly Func<object, StateMachinePageNavigatorBase, Transition> _commonTransition;

        public HelpNavigator(HelpGroupModel groupModel, Func<object, StateMachinePageNavigatorBase, Transition> commonTransition = null) : base(groupModel)
        {
            _commonTransition = commonTransition;
        }

        protected override Transition GetCommonTransition(object dataContext, StateMachinePageNavigatorBase pageNavigator)
        {
            // With no delegate given, null is returned as is to the base class.
            return _commonTransition != null? _commonTransition(dataContext, pageNavigator) : null;
        }

        protected override void Initialize()
        {
            AddState(HelpVisualState.Help, RunHelp);
            AddState(HelpVisualState.HelpDetail, RunHelpDetail);
        }

        Task<TransitionKey> RunHelp(CancellationToken ct)
        {
            // GetHelp() builds a new list page model each time this state is entered.
            return RunAsync<HelpPage>(GroupModel.GetHelp(), HelpTransition, ct: ct);
        }

        Task<TransitionKey> RunHelpDetail(CancellationToken ct)
        {
            // The detail model is created when the state is entered, which is after HelpTransition
            // has stored the selected group.
            return RunAsync<HelpDetailPage>(GroupModel.GetHelpDetail(), HelpDetailTransition, ct: ct);
        }

        Transition HelpTransition(HelpPage page)
        {
            var trans = new Transition();

            // Back on the list page leads to the Close state, which Initialize registers no page
            // for.
            trans.Add(Transition.Item(c1 => page.AwaitReturn(c1), () => HelpVisualState.Close));
            trans.Add(Transition.Item(c1 => page.AwaitClicked(c1), group =>
            {
                    // The group returned by AwaitClicked is stored on the shared model before the
                    // move to HelpDetail, so the detail page model built next can see it.
                    GroupModel.SelectedGroupMaster = group;
            }
            ,HelpVisualState.HelpDetail));

            return trans;
        }

        Transition HelpDetailTransition(HelpDetailPage page)
        {
            var trans = new Transition();

            // PageBack returns to whichever page came before, not to a fixed state.
            trans.Add(Transition.Item(c1 => page.AwaitReturn(c1), () => TransitionKey.PageBack));

            return trans;
        }
    }
}
