/*
 * Runs the three operation pages as states of a state machine over one OperationGroupModel.
 * Initialize registers each page's runner under an OperationVisualState key. Each runner starts
 * its page through RunAsync with a transition builder, and every builder adds one item that waits
 * on the page's AwaitRunToEnd and whose lambda returns OperationVisualState.Close. A transition
 * shared by all pages can be supplied through the constructor.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TaskNavigation.Navigation;
using TaskStateMachine;

namespace Belsavio.Pages.Operation
{
	public class OperationNavigator : GroupModelStateMachinePageNavigatorBase<OperationGroupModel>
	{
		/// <summary>
		/// Optional; leaving it null makes GetCommonTransition return null.
		/// </summary>
		readonly Func<object, StateMachinePageNavigatorBase, Transition> _commonTransition;

		public OperationNavigator(OperationGroupModel groupModel, Func<object, StateMachinePageNavigatorBase, Transition> commonTransition = null)
		    : base(groupModel)
		{
			_commonTransition = commonTransition;
		}

		protected override Transition GetCommonTransition(object dataContext, StateMachinePageNavigatorBase pageNavigator)
		{
			// The delegate receives the same data context and navigator the base passes in, and
			// its result is returned unchanged.
			return _commonTransition != null ? _commonTransition(dataContext, pageNavigator) : null;
		}

		/// <summary>
		/// Each state key is an OperationVisualState value cast to int, and each maps to the runner that
		/// shows its page.
		/// </summary>
		protected override void Initialize()
		{
			AddState((int)OperationVisualState.OperationList, RunOperationList);
			AddState((int)OperationVisualState.OperationCancelation, RunOperationCancelation);
			AddState((int)OperationVisualState.OperationDetail, RunOperationDetail);
		}

		Task<TransitionKey> RunOperationList(CancellationToken ct)
		{
			return RunAsync<OperationListPage>(OperationListTransition, ct);
		}

		Task<TransitionKey> RunOperationCancelation(CancellationToken ct)
		{
			return RunAsync<OperationCancelationPage>(OperationCancelationTransition, ct);
		}

		Task<TransitionKey> RunOperationDetail(CancellationToken ct)
		{
			return RunAsync<OperationDetailPage>(OperationDetailTransition, ct);
		}

		Transition OperationListTransition(OperationListPage page)
		{
			var transition = new Transition();
			// Only one item is added, so Close is the only state this page names; the cancelation
			// and detail transitions below have the same shape.
			transition.Add(Transition.Item(c => page.AwaitRunToEnd(c), () => OperationVisualState.Close));
			return transition;
		}

		Transition OperationCancelationTransition(OperationCancelationPage page)
		{
			var transition = new Transition();
			transition.Add(Transition.Item(c => page.AwaitRunToEnd(c), () => OperationVisualState.Close));
			return transition;
		}

		Transition OperationDetailTransition(OperationDetailPage page)
		{
			var transition = new Transition();
			transition.Add(Transition.Item(c => page.AwaitRunToEnd(c), () => OperationVisualState.Close));
			return transition;
		}
	}
}
