/*
 * Exercises the TaskNavigation layers: a dialog group that shows modal result dialogs one over
 * another, a page group navigator whose groups run state machines of pages, and a navigator whose
 * groups are bare flows that run until cancelled. The first two tests post continuations to the
 * engine's main thread and pump frames with RunFrames until the awaited condition holds; the last
 * one awaits directly. Each navigator is started, told to navigate by group key, and then checked
 * through its current group, its history, the pages it loaded and the page navigators it created.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;
using SystemAsync;
using TaskNavigation.Behaviours;
using TaskNavigation.GroupNavigation;
using TaskNavigation.Navigatables.Dialogs;
using TaskNavigation.Navigation;
using TaskStateMachine;
using UnityEngine;
using WelneLio;
using Xunit;

namespace Belsavio.Tests
{
    [Collection("Engine")]
    public class TaskNavigationTests
    {
        // Continuations run on the engine's main thread, as in the game.
        static void RunFrames(Func<bool> done)
        {
            // Gives up after 1000 frames, so a wait that never ends fails at the next assert
            // instead of hanging.
            for (var i = 0; i < 1000 && !done(); i++) { PlayerLoop.Frame(); Thread.Sleep(1); }
        }

        public class PickModel { }

        [DataContextType(typeof(PickModel))]
        public class PickDialog : ResultDialogBase<int>
        {
            /// <summary>
            /// The result is set before Close, so the dialog's task completes with it.
            /// </summary>
            public void Pick(int value) { Result = value; Close(); }
        }

        [Fact]
        public void AModalResultDialogShowsOverAnOpenOneCompletesWithItsResultAndEndsWithItsGroup()
        {
            using var engine = new SynchronizationContextScope(PlayerLoop.MainThread);
            var shown = new List<PickDialog>();
            var group = new DialogGroup();
            group.DialogShowing.Subscribe(d => shown.Add((PickDialog)d));
            var first = group.ShowModalResultDialogAsync<int>(new PickModel());
            // A dialog's own confirmation shows over it at once, and the dialog stays open under it.
            var second = group.ShowModalResultDialogAsync<int>(new PickModel());
            // Both dialogs are showing at once: the second did not wait for the first to close.
            Assert.Equal(2, shown.Count);

            shown[1].Pick(3);
            // The result reaches the task through a continuation, so frames run until it
            // completes; the first dialog, under it, stays open.
            RunFrames(() => second.IsCompleted);
            Assert.Equal(3, second.Result);
            Assert.False(first.IsCompleted);

            // Close with a value ends the dialog with that value as its result, without going
            // through Pick.
            shown[0].Close(7);
            // The engine type's overloaded equality reports a destroyed object as null, so this
            // waits until the first dialog is destroyed after its task has ended.
            RunFrames(() => first.IsCompleted && shown[0] == null);
            Assert.Equal(7, first.Result);
            Assert.True(shown[0] == null);

            var navigation = new CancellationTokenSource();
            // This group is given a token; cancelling the token while its dialog is open ends the
            // dialog's task as cancelled.
            var left = new DialogGroup(null, navigation.Token).ShowModalResultDialogAsync<int>(new PickModel());
            navigation.Cancel();
            RunFrames(() => left.IsCompleted);
            Assert.True(left.IsCanceled);
        }

        public class StepPage : PageViewBase
        {
            /// <summary>
            /// Passes the key to the group's state machine; key 2 moves to state 2, and None ends
            /// the group, after which the navigator returns to Home.
            /// </summary>
            public void Go(TransitionKey key) => NavigateTo(key);
        }

        class Steps : GroupModelStateMachinePageNavigatorBase<string>
        {
            public Steps(string model) : base(model) { }

            protected override void Initialize()
            {
                // State 1 loads a new page whose data context is the group model with 1 appended,
                // so group "g" loads "g1".
                AddState(1, ct => RunAsync<StepPage>(GroupModel + 1, p => new Transition { Transition.Item(c => p.AwaitNavigatedTo(c)) }, ct));
                // RunInPageAsync keeps the page already shown and only gives it the new context,
                // "g2" here, so no page is loaded.
                AddState(2, ct => RunInPageAsync<StepPage>(GroupModel + 2, p => new Transition { Transition.Item(c => p.AwaitNavigatedTo(c), () => 0) }, ct));
            }
        }

        [Fact]
        public void AGroupGoesFromStateToStateInItsPageAndEndsAtItsCloseState()
        {
            using var engine = new SynchronizationContextScope(PlayerLoop.MainThread);
            var navigator = new PageGroupNavigator();
            // Home's model is "h" and G's is "g"; each group builds its own Steps from its model.
            navigator.Add(PageGroupItem.Item("Home", () => "h", m => new Steps(m)), PageGroupItem.Item("G", () => "g", m => new Steps(m)));
            var loaded = new List<object>();
            var steps = new List<Steps>();
            navigator.PageLoaded.Subscribe(e => loaded.Add(e.DataContext));
            navigator.PageNavigatorCreated.Subscribe(n => steps.Add((Steps)n));
            // Start loads the first group added, Home, whose state 1 loads "h1".
            navigator.Start();
            RunFrames(() => loaded.Count == 1);
            // Not awaited; frames are pumped until G's first page has loaded.
            navigator.NavigateAsync("G");
            RunFrames(() => loaded.Count == 2);

            var page = (StepPage)navigator.CurrentPage;
            // The page stays the same and steps[1], G's navigator, now holds two states.
            page.Go(2);
            RunFrames(() => steps[1].StateStack.Count() == 2);
            Assert.Same(page, navigator.CurrentPage);
            Assert.Equal("g2", page.DataContext);

            // Ending G brings back Home, which starts again at state 1 and loads a new "h1" page,
            // the third load.
            page.Go(TransitionKey.None);
            RunFrames(() => loaded.Count == 3);
            Assert.Equal("Home", navigator.CurrentGroupKey);
            Assert.Equal(new object[] { "h1", "g1", "h1" }, loaded);
        }

        // A group flow that runs until it is stopped; it reports state stack 7, and fails on stop if asked.
        private class Flow : IPageNavigatorBase
        {
            /// <summary>
            /// Called only when the flow is cancelled; if it gives true, the cancellation becomes
            /// an InvalidOperationException, which the navigator reports through Error.
            /// </summary>
            public Func<bool> FailOnStop;
            /// <summary>
            /// Holds the state stack the navigator passed in, so the test can see what a restored
            /// group was started with.
            /// </summary>
            public IEnumerable<int> Started;
            /// <summary>
            /// Holds the view model the group was built with, to show that a restored group gets
            /// the same one back.
            /// </summary>
            public object ViewModel;
            public IEnumerable<int> StateStack => new[] { 7 };
            public object CurrentPage => null;
            public IAsyncEvent<NavigationEventArgs> NavigatedFrom { get; } = new AsyncHandlerList<NavigationEventArgs>();
            public IAsyncEvent<NavigationEventArgs> DataContextChanged { get; } = new AsyncHandlerList<NavigationEventArgs>();
            public IAsyncEvent<NavigationEventArgs> Loaded { get; } = new AsyncHandlerList<NavigationEventArgs>();
            public IAsyncEvent<NavigationEventArgs> Disposing { get; } = new AsyncHandlerList<NavigationEventArgs>();
            public IAsyncEvent<NavigationEventArgs> NavigatingTo { get; } = new AsyncHandlerList<NavigationEventArgs>();
            public IAsyncEvent<NavigationEventArgs> Destroying { get; } = new AsyncHandlerList<NavigationEventArgs>();
            public IObservable<NavigationErrorArg> Error { get; } = new Subject<NavigationErrorArg>();

            public async Task<GroupTransition> RunAsync(IEnumerable<int> stateStack, CancellationToken ct)
            {
                Started = stateStack;
                try { await Task.Delay(Timeout.Infinite, ct); }
                catch (OperationCanceledException) when (FailOnStop()) { throw new InvalidOperationException(); }
                return null;
            }
        }

        [Fact]
        public async Task GroupsKeepTheirHistoryAndAFailedFlowFallsBackToTheChosenGroup()
        {
            var flows = new List<Flow>();
            var failing = false;
            var navigator = new PageGroupNavigator();
            // Each group's model is a new object, and each start of a group builds a new Flow;
            // flows holds them in start order.
            navigator.Add(new[] { "A", "B", "C" }.Select(key => PageGroupItem.Item(key, () => new object(),
                vm => { var f = new Flow { ViewModel = vm, FailOnStop = () => failing }; flows.Add(f); return f; })).ToArray());
            var errors = new List<string>();
            // Every error is recorded under the key of the failing group and sent on to group C.
            navigator.Error.Subscribe(e => { errors.Add(e.Key); e.FailbackMethod = NavigationFailbackMethod.NavigateTo; e.FailbackNavigateKey = "C"; });

            // Start runs A, the first group, and is not awaited, since A's flow never ends.
            navigator.Start();
            // Leaving A cancels its flow, and A goes onto the history.
            await navigator.NavigateAsync("B");
            Assert.Equal(new[] { "A" }, navigator.History.Select(h => h.Key));

            // Going back pops A from the history and starts a third flow, flows[2], with A's
            // earlier view model and the state stack 7 that Flow.StateStack reported for it.
            await navigator.NavigateBackAsync();
            Assert.Equal("A", navigator.CurrentGroupKey);
            Assert.Empty(navigator.History);
            Assert.Same(flows[0].ViewModel, flows[2].ViewModel);
            Assert.Equal(new[] { 7 }, flows[2].Started);

            // The A flow now throws when it is stopped, so leaving it for B reports A's error and
            // falls back to C instead of B; A is still kept in the history.
            failing = true;
            await navigator.NavigateAsync("B");
            Assert.Equal("C", navigator.CurrentGroupKey);
            Assert.Equal(new[] { "A" }, errors);
            Assert.Equal(new[] { "A" }, navigator.History.Select(h => h.Key));
        }
    }
}
