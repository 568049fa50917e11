/*
 * Runs the profile group as a state machine over two pages, editing and user icon selection, with
 * the shared ProfileGroupModel as page data. Initialize registers each state with a runner that
 * opens its page together with the transition table built for that page. Each table pairs a page
 * event the navigator awaits with the key to move to next. From editing, the icon button leads to
 * icon selection, the title button to the memorial title group and the return button to Close.
 * Icon selection goes back a page either on return or when it runs to its end. A common transition
 * can be injected through the constructor.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TaskNavigation.Navigation;
using TaskStateMachine;

namespace Belsavio.Pages.Profile
{
	/// <summary>
	/// State ids used as transition keys. Close has no page registered in Initialize.
	/// </summary>
	internal class ProfileVisualState
	{
		public const int Close = 0;
		public const int ProfileEditing = 1;
		public const int ProfileUserIconSelection = 2;
	}

	public class ProfileNavigator : GroupModelStateMachinePageNavigatorBase<ProfileGroupModel>
	{
		private readonly Func<object, StateMachinePageNavigatorBase, Transition> _commonTransition;

		public ProfileNavigator(ProfileGroupModel groupModel, Func<object, StateMachinePageNavigatorBase, Transition> commonTransition = null)
			: base(groupModel)
		{
			_commonTransition = commonTransition;
		}

		protected override Transition GetCommonTransition(object dataContext, StateMachinePageNavigatorBase pageNavigator)
		{
			return _commonTransition != null ? _commonTransition(dataContext, pageNavigator) : null;
		}

		protected override void Initialize()
		{
			AddState(ProfileVisualState.ProfileEditing, RunProfileEditing);
			AddState(ProfileVisualState.ProfileUserIconSelection, RunProfileUserIconSelection);			
		}

		Task<TransitionKey> RunProfileEditing(CancellationToken ct)
		{
			return base.RunAsync<ProfileEditingPage>(ProfileEditingTransition, ct);
		}

		Task<TransitionKey> RunProfileUserIconSelection(CancellationToken ct)
		{
			return base.RunAsync<ProfileUserIconSelectionPage>(ProfileUserIconSelectionTransition, ct);
		}

		/// <summary>
		/// With no saved state stack and a setting that requires icon selection, the group opens
		/// straight on the icon selection page. In every other case the given stack, null included,
		/// is passed on unchanged.
		/// </summary>
		protected override IEnumerable<int> GetInitialState(IEnumerable<int> stateStack)
		{
			if (stateStack == null && GroupModel.InitializingSetting.RequiredUserIconSelection)
			{
				return new int[] { ProfileVisualState.ProfileUserIconSelection };
			}

			return stateStack;
		}

		private Transition ProfileEditingTransition(ProfileEditingPage page)
		{
			var transition = new Transition();

			transition.Add(Transition.Item(c => page.AwaitProfileIconClick(c), () => ProfileVisualState.ProfileUserIconSelection));
			// The memorial title group gets a fresh group model, built from the same game model,
			// each time this key is produced.
			transition.Add(Transition.Item(c => page.AwaitMemorialTitleClick(c), () => new TransitionKey("MemorialTitle", GroupModel.CreateMemorialTitleGroupModel())));
			transition.Add(Transition.Item(c => page.AwaitReturn(c), () => ProfileVisualState.Close));

			return transition;
		}

		private Transition ProfileUserIconSelectionTransition(ProfileUserIconSelectionPage page)
		{
			var transition = new Transition();

			transition.Add(Transition.Item(c => page.AwaitReturn(c), () => TransitionKey.PageBack));

			//ページを全て実行し終わったら戻る
			transition.Add(Transition.Item(c => page.AwaitRunToEnd(c), () => TransitionKey.PageBack));
					   
			return transition;
		}
	}
}
