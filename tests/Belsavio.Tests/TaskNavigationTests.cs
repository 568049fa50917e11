using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;
using SystemAsync;
using TaskNavigation.GroupNavigation;
using TaskNavigation.Navigation;
using Xunit;

namespace Belsavio.Tests
{
    public class TaskNavigationTests
    {
        // A group flow that runs until it is stopped; it reports state stack 7, and fails on stop if asked.
        private class Flow : IPageNavigatorBase
        {
            public Func<bool> FailOnStop;
            public IEnumerable<int> Started;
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
            navigator.Add(new[] { "A", "B", "C" }.Select(key => PageGroupItem.Item(key, () => new object(),
                vm => { var f = new Flow { ViewModel = vm, FailOnStop = () => failing }; flows.Add(f); return f; })).ToArray());
            var errors = new List<string>();
            navigator.Error.Subscribe(e => { errors.Add(e.Key); e.FailbackMethod = NavigationFailbackMethod.NavigateTo; e.FailbackNavigateKey = "C"; });

            navigator.Start();
            await navigator.NavigateAsync("B");
            Assert.Equal(new[] { "A" }, navigator.History.Select(h => h.Key));

            await navigator.NavigateBackAsync();
            Assert.Equal("A", navigator.CurrentGroupKey);
            Assert.Empty(navigator.History);
            Assert.Same(flows[0].ViewModel, flows[2].ViewModel);
            Assert.Equal(new[] { 7 }, flows[2].Started);

            failing = true;
            await navigator.NavigateAsync("B");
            Assert.Equal("C", navigator.CurrentGroupKey);
            Assert.Equal(new[] { "A" }, errors);
            Assert.Equal(new[] { "A" }, navigator.History.Select(h => h.Key));
        }
    }
}
