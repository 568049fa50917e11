/*
 * Runs the watchtower page as one state-machine state. It shows WatchtowerPage and waits on two
 * user actions, then yields the close key on return or a "Field" key when an enemy march is
 * selected. Common transitions come from an optional delegate passed at construction.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TaskNavigation.Navigation;
using TaskStateMachine;

namespace Belsavio.Pages.Watchtower
{
    class WatchtowerVisualState
    {
        public const int Close = 0;

        public const int Watchtower = 1;
    }
    public class WatchtowerNavigator : GroupModelStateMachinePageNavigatorBase<WatchtowerGroupModel>
    {
        readonly Func<object, StateMachinePageNavigatorBase, Transition> _commonTransition;
        public WatchtowerNavigator(WatchtowerGroupModel groupModel,
            Func<object, StateMachinePageNavigatorBase, Transition> commonTransition = null)
            : base(groupModel)
        {
            _commonTransition = commonTransition;
        }

        protected override Transition GetCommonTransition(object dataContext, StateMachinePageNavigatorBase pageNavigator)
        {
            // With no delegate supplied, this returns null.
            return _commonTransition?.Invoke(dataContext, pageNavigator);
        }


        protected override void Initialize()
        {
            // Only the Watchtower state is registered here. Close appears only as a key returned
            // from the transition.
            base.AddState(WatchtowerVisualState.Watchtower, RunWatchtower);
        }

        Task<TransitionKey> RunWatchtower(CancellationToken ct)
        {
            return base.RunAsync<WatchtowerPage>(WatchtowerTransition, ct);
        }

        Transition WatchtowerTransition(WatchtowerPage page)
        {
            var result = new Transition();


            result.Add(Transition.Item(
                c => page.AwaitReturn(c),
                () => WatchtowerVisualState.Close
                ));

            // The selected result's position and job id build the field group model that travels
            // with the "Field" key.
            result.Add(Transition.Item(
                c => page.AwaitSelectFieldPosition(c),
                pos => new TransitionKey("Field", GroupModel.CreateFieldGroupModel(pos.Position, pos.JobId))
                ));

            return result;
        }
    }

}
