/*
 * Declares a page navigator that runs from a given integer state stack until it produces a
 * GroupTransition or the token cancels, exposes its current page and stack, and reports page
 * lifecycle steps as async events and errors as an observable stream.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using SystemAsync;
using TaskNavigation.GroupNavigation;
using TaskStateMachine;

namespace TaskNavigation.Navigation
{
    public interface IPageNavigatorBase
    {
        IEnumerable<int> StateStack { get; }
        Task<GroupTransition> RunAsync(IEnumerable<int> stateStack, CancellationToken ct);

        /// <summary>
        /// Typed as object, so callers must cast to their page type.
        /// </summary>
        object CurrentPage { get; }

        IAsyncEvent<NavigationEventArgs> NavigatedFrom { get; }
        IAsyncEvent<NavigationEventArgs> DataContextChanged { get; }
        IAsyncEvent<NavigationEventArgs> Loaded { get; }
        IAsyncEvent<NavigationEventArgs> Disposing { get; }
        IAsyncEvent<NavigationEventArgs> NavigatingTo { get; }
        IAsyncEvent<NavigationEventArgs> Destroying { get; }

        IObservable<NavigationErrorArg> Error { get; }
    }
}
