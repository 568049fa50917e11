/*
 * A state machine navigator for the bookmark group with one registered state, Bookmark. That state
 * runs a BookmarkPage on the group model's bookmark data, and when the page's back button is
 * clicked it moves to Close. A caller may pass a delegate that supplies a common transition;
 * without one, none is given.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TaskNavigation.Navigation;
using WelneLio;
using WelneLio.Unity;
using TaskStateMachine;

#pragma warning disable 0219, 0414

namespace Belsavio.Pages.Bookmark
{
    class BookmarkVisualState
    {
        /// <summary>
        /// Close is a target key only and has no handler registered through AddState.
        /// </summary>
        public const int Close = 0;
        public const int Bookmark = 1;
    }

    public class BookmarkNavigator : GroupModelStateMachinePageNavigatorBase<BookmarkGroupModel>
    {
        readonly Func<object, StateMachinePageNavigatorBase, Transition> _commonTransition;
        public BookmarkNavigator(BookmarkGroupModel groupModel, Func<object, StateMachinePageNavigatorBase, Transition> commonTransition = null) : base(groupModel)
        {
            _commonTransition = commonTransition;
        }

        protected override Transition GetCommonTransition(object dataContext, StateMachinePageNavigatorBase pageNavigator)
        {
            // Returns null when no delegate was passed to the constructor.
            return _commonTransition != null ? _commonTransition(dataContext, pageNavigator) : null;
        }

        protected override void Initialize()
        {
            AddState(BookmarkVisualState.Bookmark, RunBookmark);
        }

        Task<TransitionKey> RunBookmark(CancellationToken ct)
        {
            return RunAsync<BookmarkPage>(GroupModel.GetBookmark(), BookmarkTransition, ct);
        }

        Transition BookmarkTransition(BookmarkPage page)
        {
            var transition = new Transition();
            // The page finishing AwaitRunToEnd, that is a back-button click, moves the machine to
            // Close.
            transition.Add(Transition.Item(c => page.AwaitRunToEnd(c), () => BookmarkVisualState.Close));
            return transition;
        }
    }
}
