/*
 * Drives the enhancer-combine flow as a state machine keyed by integer state codes. Initialize
 * registers three states: the selection screen, the combine screen, and the combine screen entered
 * directly from detail. GetInitialState uses a given stack when one is supplied. Otherwise it
 * starts on the detail variant if an enhancer is already selected, and on selection if not. Each
 * transition method maps the results of a page's await methods to the next state: return closes
 * the flow or goes back, picking an enhancer stores its id and moves on, and search or enhancer
 * taps open the Enhancer flow.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Belsavio.DataModels;
using Belsavio.Models;
using Belsavio.Pages.Enhancer;
using Belsavio.Pages.Smithy;
using WelneLio;
using WelneLio.UI.Controls;
using TaskNavigation.Navigation;
using TaskStateMachine;

namespace Belsavio.Pages.SmithyCombineEnhancer
{
	/// <summary>
	/// 0 closes the flow. 101 is a separate code for the combine screen reached directly, so its
	/// return can close the flow instead of going back.
	/// </summary>
	internal class SmithyCombineEnhancerVisualState
	{
		public const int Close = 0;
		public const int SmithyCombineEnhancerSelection = 1;
		public const int SmithyCombineEnhancer = 2;

		public const int SmithyCombineEnhancerFromDetail = 101;
	}

	public class SmithyCombineEnhancerNavigator : GroupModelStateMachinePageNavigatorBase<SmithyCombineEnhancerGroupModel>
	{
		private readonly Func<object, StateMachinePageNavigatorBase, Transition> _commonTransition = null;

		public SmithyCombineEnhancerNavigator(SmithyCombineEnhancerGroupModel groupModel, Func<object, StateMachinePageNavigatorBase, Transition> commonTransition = null)
			: base(groupModel)
		{
			_commonTransition = commonTransition;
		}

		protected override Transition GetCommonTransition(object dataContext, StateMachinePageNavigatorBase pageNavigator)
			=> _commonTransition?.Invoke(dataContext, pageNavigator);

		protected override void Initialize()
		{
			AddState(SmithyCombineEnhancerVisualState.SmithyCombineEnhancerSelection, RunSmithyCombineEnhancerSelection);
			AddState(SmithyCombineEnhancerVisualState.SmithyCombineEnhancer, RunSmithyCombineEnhancer);

			InitializeAdditional();
		}
		
		private Task<TransitionKey> RunSmithyCombineEnhancerSelection(CancellationToken ct)
			=> RunAsync<SmithyCombineEnhancerSelectionPage>(GroupModel.GetSmithyCombineEnhancerSelection(), SmithyCombineEnhancerSelectionTransition, ct);

		private Task<TransitionKey> RunSmithyCombineEnhancer(CancellationToken ct)
			=> RunAsync<SmithyCombineEnhancerPage>(GroupModel.GetSmithyCombineEnhancer(), SmithyCombineEnhancerTransition, ct);
		
		#region Initial State

		protected override IEnumerable<int> GetInitialState(IEnumerable<int> stateStack)
		{
			// A non-empty stack is returned as is and takes priority over the selected-enhancer
			// check.
			if (stateStack != null && stateStack.Any())
			{
				return stateStack;
			}

			if (GroupModel.SelectedEnhancerId.HasValue)
			{
				return SmithyCombineEnhancerVisualState.SmithyCombineEnhancerFromDetail.Singleton();
			}

			return SmithyCombineEnhancerVisualState.SmithyCombineEnhancerSelection.Singleton();
		}

		#endregion

		#region Additional

		private void InitializeAdditional()
		{
			AddState(SmithyCombineEnhancerVisualState.SmithyCombineEnhancerFromDetail, RunSmithyCombineEnhancerFromDetail);
		}

		private Task<TransitionKey> RunSmithyCombineEnhancerFromDetail(CancellationToken ct)
			=> RunAsync<SmithyCombineEnhancerPage>(GroupModel.GetSmithyCombineEnhancer(), SmithyCombineEnhancerFromDetailTransition, ct);
		
		#endregion

		#region Transition

		private Transition SmithyCombineEnhancerSelectionTransition(SmithyCombineEnhancerSelectionPage page)
		{
			var result = new Transition
			{
				Transition.Item(ct => page.AwaitReturn(ct), () => SmithyCombineEnhancerVisualState.Close),
				Transition.Item(ct => page.AwaitSearch(ct), selected =>
				{
					// A search opens the Enhancer flow with a group model filtered by the returned
					// condition.
					return new TransitionKey("Enhancer", GroupModel.CreateEnhancerGroupModel(selected));
				}),
				Transition.Item(ct => page.AwaitEnhancerSelect(ct), enhancer =>
				{
					// The id is stored before the move to the combine state, because that page
					// builds its comparison model from SelectedEnhancerId.Value.
					GroupModel.SelectedEnhancerId = enhancer.Id;
				}, SmithyCombineEnhancerVisualState.SmithyCombineEnhancer),
			};

			return result;
		}

		private Transition SmithyCombineEnhancerTransition(SmithyCombineEnhancerPage page)
		{
			var result = new Transition
			{
				Transition.Item(ct => page.AwaitReturn(ct), () => TransitionKey.PageBack),
				Transition.Item(ct => page.AwaitEnhancerSelect(ct), enhancer =>
				{
					return new TransitionKey("Enhancer", GroupModel.CreateEnhancerGroupModel(enhancer.Id));
				}),
			};

			return result;
		}
		
		private Transition SmithyCombineEnhancerFromDetailTransition(SmithyCombineEnhancerPage page)
		{
			// The only difference from the transition above is return: it closes the flow, because
			// no selection screen lies behind this state.
			var result = new Transition
			{
				Transition.Item(ct => page.AwaitReturn(ct), () => SmithyCombineEnhancerVisualState.Close),
				Transition.Item(ct => page.AwaitEnhancerSelect(ct), enhancer =>
				{
					return new TransitionKey("Enhancer", GroupModel.CreateEnhancerGroupModel(enhancer.Id));
				}),
			};

			return result;
		}
		
		#endregion
	}
}
