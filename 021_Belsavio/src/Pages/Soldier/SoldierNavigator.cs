using System;
using System.Collections.Generic;
using TaskNavigation.Navigation;

namespace Belsavio.Pages.Soldier
{
	/// <summary>
	/// The navigator of the Soldier page group. The group holds no page of its own, so it starts at
	/// Close and ends at once, going back.
	/// </summary>
	public class SoldierNavigator : GroupModelStateMachinePageNavigatorBase<SoldierGroupModel>
	{
		private readonly Func<object, StateMachinePageNavigatorBase, TaskStateMachine.Transition> _commonTransition;

		public SoldierNavigator(SoldierGroupModel groupModel, Func<object, StateMachinePageNavigatorBase, TaskStateMachine.Transition> commonTransition = null)
			: base(groupModel)
		{
			_commonTransition = commonTransition;
		}

		protected override TaskStateMachine.Transition GetCommonTransition(object dataContext, StateMachinePageNavigatorBase pageNavigator)
		{
			return _commonTransition != null ? _commonTransition(dataContext, pageNavigator) : null;
		}

		protected override void Initialize()
		{
		}

		protected override IEnumerable<int> GetInitialState(IEnumerable<int> stateStack)
		{
			return stateStack ?? new[] { SoldierVisualState.Close };
		}
	}

	internal class SoldierVisualState
	{
		public const int Close = 0;
	}
}
