/*
 * Drives the soldier page group as a task state machine. Initialize registers one state per page,
 * and the starting state comes from a restored state stack or else from the group's IsDefense
 * flag. Each state runs its page with a model from the group and waits for the page's back button,
 * which leads to Close. Transitions shared with other navigators come from the optional function
 * given at construction.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TaskNavigation.Navigation;

namespace Belsavio.Pages.Soldier
{
	/// <summary>
	/// The navigator of the Soldier page group: the troops' page, or the defense units' page when the group's
	/// setting names them; going back from it closes the group.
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
			// Without a function there is no common transition, which is returned as null.
			return _commonTransition != null ? _commonTransition(dataContext, pageNavigator) : null;
		}

		protected override void Initialize()
		{
			AddState(SoldierVisualState.Soldier, RunSoldier);
			AddState(SoldierVisualState.SoldierForDefense, RunSoldierForDefense);
		}

		protected override IEnumerable<int> GetInitialState(IEnumerable<int> stateStack)
		{
			// A saved stack wins over IsDefense. With none, IsDefense true starts at
			// SoldierForDefense (2) and false starts at Soldier (1).
			return stateStack ?? new[] { GroupModel.IsDefense ? SoldierVisualState.SoldierForDefense : SoldierVisualState.Soldier };
		}

		private Task<TaskStateMachine.TransitionKey> RunSoldier(CancellationToken ct)
		{
			return RunAsync<SoldierPage>(GroupModel.GetSoldier(), ReturnTransition, ct);
		}

		private Task<TaskStateMachine.TransitionKey> RunSoldierForDefense(CancellationToken ct)
		{
			return RunAsync<SoldierForDefensePage>(GroupModel.GetSoldierForDefense(), ReturnTransition, ct);
		}

		/// <summary>
		/// The page's back button closes the group.
		/// </summary>
		private TaskStateMachine.Transition ReturnTransition(SoldierPage page)
		{
			var transition = new TaskStateMachine.Transition();
			transition.Add(TaskStateMachine.Transition.Item(
				c => page.AwaitReturn(c),
				() => SoldierVisualState.Close
			));
			return transition;
		}
	}

	internal class SoldierVisualState
	{
		/// <summary>
		/// Initialize adds no state for Close; it is only the value that ReturnTransition leads to.
		/// </summary>
		public const int Close = 0;
		public const int Soldier = 1;
		public const int SoldierForDefense = 2;
	}
}
