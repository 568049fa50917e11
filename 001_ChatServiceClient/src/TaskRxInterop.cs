using System;
using System.Threading;
using System.Threading.Tasks;
using System.Reactive.Linq;
using System.Reactive.Disposables;

namespace ChatService.Client
{
    /// <summary>Provides a set of static methods interoperating Task with Reactive Extensions.</summary>
    public static class TaskRxInterop
    {

        /// <summary>
        /// Return the first element of an observable sequence as a task and observes cancellation request of the
        /// provided CancellationToken.
        /// </summary>
        /// <typeparam name="T">The type of the elements in the source sequence.</typeparam>
        /// <param name="source">Source observable.</param>
        /// <param name="ct">Cancellation token.</param>
        /// <returns>Task which holds the first element of obtained from observable.</returns>
        public static async Task<T> ToFirstTask<T>(
            this IObservable<T> source,
            CancellationToken ct = default,
            bool noThrowOnCanceled = false)
        {
            var empty = false;
            try
            {
                return await Observable.FirstAsync(source.Do(_ => { }, () => empty = true))
                    .ToTask(ct, noThrowOnCanceled);
            }
            catch (InvalidOperationException ex)
            {
                // Only the empty-sequence failure is turned into a cancellation; any other
                // InvalidOperationException is rethrown.
                if (empty)
                    throw new TaskCanceledException(
                        $"An observable created by {nameof(Observable.FirstAsync)} is disposed " +
                        $"before any item is populated in the sequence",
                        ex);
                else
                    throw ex;
            }
        }

        /// <summary>
        /// Return an observable sequence as a task and observes cancellation request of the
        /// provided CancellationToken.<br/>
        /// <b>NOTE:</b>
        /// Show following document for this function rises when [observable] produce/pass multiple values.
        /// <seealso href="https://github.com/dotnet/reactive/blob/master/Rx.NET/Source/src/System.Reactive/Linq/Observable/ToTask.cs"/>
        /// </summary>
        /// <typeparam name="T">The type of the elements in the source sequence.</typeparam>
        /// <param name="observable">Source observable.</param>
        /// <param name="ct">Cancellation token.</param>
        /// <param name="noThrowOnCanceled">
        /// Determine when this function throw exception or return default value
        /// if cancellation requested, before [observable] ends.<br/>
        /// [true] means return default value,
        /// opposite, [false] means throw cancel exception.
        /// </param>
        /// <returns>Task which holds an observable sequence result.</returns>
        public static Task<T> ToTask<T>(
            this IObservable<T> observable,
            CancellationToken ct = default,
            bool noThrowOnCanceled = false)
        {
            // An already-cancelled token fails the task at once, even when noThrowOnCanceled is
            // true, and the source is never subscribed.
            if (ct.IsCancellationRequested)
                return Task.FromException<T>(new TaskCanceledException());

            var tcs = new TaskCompletionSource<T>();
            var task = tcs.Task;

            var subscription = new CompositeDisposable();
            // Holds the latest value seen, so the task completes with the last element, or default
            // if the sequence completes empty.
            var result = default(T);

            subscription.Add(observable.Subscribe(
                x => result = x,
                e =>
                {
                    // Each terminal path clears subscription and tcs so whichever of error,
                    // completion or cancellation runs first wins and the others do nothing.
                    subscription?.Dispose();
                    subscription = null;
                    tcs?.TrySetException(e);
                    tcs = null;
                },
                () =>
                {
                    subscription?.Dispose();
                    subscription = null;
                    tcs?.TrySetResult(result);
                    tcs = null;
                }));

            // With the default token no registration is made, so only the source can end the task.
            if (ct != CancellationToken.None)
                if (ct.IsCancellationRequested)
                {
                    // Cancellation arriving during Subscribe drops the subscription and
                    // completes the task as a later cancellation would.
                    subscription?.Dispose();
                    subscription = null;
                    if (noThrowOnCanceled) tcs?.TrySetResult(default);
                    else tcs?.TrySetCanceled();
                    tcs = null;
                }
                else
                    subscription?.Add(ct.Register(() =>
                    {
                        subscription?.Dispose();
                        subscription = null;
                        // Cancellation before the source ends yields default instead of a
                        // cancelled task when noThrowOnCanceled is set.
                        if (noThrowOnCanceled) tcs?.TrySetResult(default);
                        else tcs?.TrySetCanceled();
                        tcs = null;
                    }));

            // A source that ends synchronously during Subscribe may still leave the token
            // registration in place; this releases it.
            if (task.IsCompleted)
            {
                subscription?.Dispose();
                subscription = null;
            }
            return task;
        }
    }
}
