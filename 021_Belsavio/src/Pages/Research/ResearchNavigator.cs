/*
 * Drives the research screens as a state machine of visual states: Research runs ResearchPage and
 * ResearchTree runs ResearchTreePage, while Close is added as no state. Each state runs its page
 * with a Transition that pairs an awaited page event with the next state key. A return from the
 * list yields Close and an item click yields ResearchTree. A return from the tree goes back to
 * Research and a close from the tree yields Close.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

using TaskNavigation.Navigation;

using TaskStateMachine;

using GeneratedCommon.Tasks;

namespace Belsavio.Pages.Research
{
	internal class ResearchVisualState
	{
		public const int Close = 0;
		public const int Research = 1;
		public const int ResearchTree = 2;
	}
	
	public class ResearchNavigator : GroupModelStateMachinePageNavigatorBase<ResearchGroupModel>
	{
		readonly Func<object, StateMachinePageNavigatorBase, Transition> _commonTransition;

		public ResearchNavigator(ResearchGroupModel groupModel, Func<object, StateMachinePageNavigatorBase, Transition> commonTransition = null) : base(groupModel)
		{
			_commonTransition = commonTransition;
		}

		protected override Transition GetCommonTransition(object dataContext, StateMachinePageNavigatorBase pageNavigator)
		{
			// With no delegate passed to the constructor this yields null.
			return _commonTransition?.Invoke(dataContext, pageNavigator);
		}

		protected override void Initialize()
		{
 			AddState(ResearchVisualState.Research, RunResearch);
			AddState(ResearchVisualState.ResearchTree, RunResearchTree);
		}

		private Task<TransitionKey> RunResearch(CancellationToken ct)
		{
			return RunAsync<ResearchPage>(ResearchTransition, ct);
		}

		private Task<TransitionKey> RunResearchTree(CancellationToken ct)
		{
			return RunAsync<ResearchTreePage>(ResearchTreeTransition, ct);
		}

		private Transition ResearchTransition(ResearchPage page)
		{
			var transition = new Transition();
			transition.Add(Transition.Item(c => page.AwaitReturn(c), () => ResearchVisualState.Close));
			transition.Add(Transition.Item(c => page.AwaitItemClick(c), () => ResearchVisualState.ResearchTree));
			return transition;
		}

		private Transition ResearchTreeTransition(ResearchTreePage page)
		{
			var transition = new Transition();
			transition.Add(Transition.Item(c => page.AwaitReturn(c), () => ResearchVisualState.Research));
			transition.Add(Transition.Item(c => page.AwaitClose(c), () => ResearchVisualState.Close));
			return transition;
		}
	}
}
