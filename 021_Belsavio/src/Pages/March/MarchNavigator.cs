/*
 * Runs the march page as the navigator's only state and maps three page awaits to transitions. A
 * march start leads to the "Field" group with a field model built from the returned march job. A
 * return maps to MarchVisualState.Close, and a transit request goes to the page-named group with a
 * boost model. An optional common transition delegate passed to the constructor is forwarded to
 * the base class.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Belsavio.Pages.Field;
using TaskNavigation.Navigation;
using TaskStateMachine;

namespace Belsavio.Pages.March
{
    public class MarchNavigator : GroupModelStateMachinePageNavigatorBase<MarchGroupModel>
    {
        private readonly Func<object, StateMachinePageNavigatorBase, Transition> _commonTransition;

        public MarchNavigator(MarchGroupModel groupModel, Func<object, StateMachinePageNavigatorBase, Transition> commonTransition = null) : base(groupModel)
        {
            _commonTransition = commonTransition;
        }

        protected override Transition GetCommonTransition(object dataContext, StateMachinePageNavigatorBase pageNavigator)
        {
            // With no delegate given, null is returned for the common transition.
            return _commonTransition != null ? _commonTransition(dataContext, pageNavigator) : null;
        }

        protected override void Initialize()
        {
            AddState(MarchVisualState.March, RunMarch);
        }

        Task<TransitionKey> RunMarch(CancellationToken ct)
        {
            return RunAsync<MarchPage>(GroupModel.GetMarch(), MarchTransition, ct);
        }

        Transition MarchTransition(MarchPage page)
        {
            var transition = new Transition();

            transition.Add(Transition.Item(c => page.AwaitMarchStart(c), jobMarch =>
            {
                // The field group model is built from the march job that AwaitMarchStart produced.
                var groupModel = GroupModel.CreateFieldGroupModel(jobMarch);
                return new TransitionKey("Field", groupModel);
            }));
            transition.Add(Transition.Item(c => page.AwaitReturn(c), () =>
            {
                return MarchVisualState.Close;
            }));
            transition.Add(Transition.Item(c => page.AwaitTransitPage(c), groupName =>
            {
                // Whatever group name the page gives, the target receives a newly created boost
                // group model.
                return new TransitionKey(groupName, GroupModel.CreateBoostGroupModel());
            }));

            return transition;
        }
    }
}
