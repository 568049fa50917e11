using System;
using System.Linq;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace LibMrs
{
    /// <summary>
    /// Interop helpers between System.Reactive and Task.
    /// </summary>
    internal static class TaskRxInterop
    {
        /// <summary>
        /// Pairs a subscription with the token source that Dispose cancels. The source is cancelled
        /// here but never disposed. A default instance holds nulls, so only use one built by the
        /// constructor.
        /// </summary>
        public struct SubscribedCancellationToken : IDisposable
        {
            private readonly IDisposable _subscription;

            private readonly CancellationTokenSource _cancellationTokenSource;

            public CancellationToken CancellationToken => _cancellationTokenSource.Token;

            internal SubscribedCancellationToken(IDisposable subscription, CancellationTokenSource cancellationTokenSource)
            {
                _subscription = subscription;
                _cancellationTokenSource = cancellationTokenSource;
            }

            public void Dispose()
            {
                // Unsubscribe first so that no more items arrive while callbacks registered on the
                // token run.
                _subscription.Dispose();
                _cancellationTokenSource.Cancel();
            }
        }

        /// <summary>
        /// Subscribe the observable, get the first item, and unsubscribe it.
        /// This method does not support ObservableImpl.Concurrency.Aggregation.
        /// </summary>
        /// <typeparam name="T">Observable type.</typeparam>
        /// <param name="source">Source observable.</param>
        /// <param name="ct">CancellationToken to specify the cancel.</param>
        /// <param name="noThrowOnCanceled">Specify the method returns a Task
        /// that has an exception on canceled or just return the Task with
        /// the default value for <typeparamref name="T"/> when canceled.</param>
        /// <returns>Task that has the first item of the observable.</returns>
        public static async Task<T> ToFirstTask<T>(
            this IObservable<T> source,
            CancellationToken ct = default,
            bool noThrowOnCanceled = false)
        {
            Exception err = null;
            try
            {
                return await source.FirstAsync().ToTask(ct, noThrowOnCanceled);
            }
            catch (InvalidOperationException ex)
            {
                // Only an InvalidOperationException with exactly this message becomes a
                // TaskCanceledException wrapping it. Any other is rethrown as it is.
                if (ex.Message == "Sequence contains no elements.")
                    err = new TaskCanceledException("An observable created by FirstAsync is disposed before any item is populated in the sequence", ex);
                else
                    err = ex;
            }

            throw err;
        }

        /// <summary>
        /// Get the task that represents the current observable state and unsubscribe it.
        /// </summary>
        /// <typeparam name="T">Observable type.</typeparam>
        /// <param name="observable">Source observable.</param>
        /// <param name="ct">CancellationToken to specify the cancel.</param>
        /// <param name="noThrowOnCanceled">Specify the method returns a Task
        /// that has an exception on canceled or just return the Task with
        /// the default value for <typeparamref name="T"/> when canceled.</param>
        /// <returns>Task that has the current state of the observable.</returns>
        public static Task<T> ToTask<T>(
            this IObservable<T> observable,
            CancellationToken ct = default,
            bool noThrowOnCanceled = false)
        {
            // An already cancelled token yields a faulted task without subscribing, whatever
            // noThrowOnCanceled is.
            if (ct.IsCancellationRequested)
                return Task.FromException<T>(new TaskCanceledException());

            var tcs = new TaskCompletionSource<T>();

            var subscription = new CompositeDisposable();

            // Holds only the latest item, so completion with no items yields default(T).
            T result = default;

            // Adding to a CompositeDisposable that is already disposed disposes the item at once,
            // so a source that ends during Subscribe is still unsubscribed.
            subscription.Add(
                observable.Subscribe(
                    x => result = x,
                    e =>
                    {
                        subscription?.Dispose();
                        // The TrySet calls let only the first of error, completion or cancellation
                        // decide the task.
                        tcs.TrySetException(e);
                    },
                    () =>
                    {
                        subscription?.Dispose();
                        tcs.TrySetResult(result);
                    }
                )
            );

            // CancellationToken.None can never be cancelled, so nothing is registered for it.
            if (ct != CancellationToken.None)
            {
                if (ct.IsCancellationRequested)
                {
                    subscription.Dispose();
                    if (noThrowOnCanceled)
                        tcs.TrySetResult(default);
                    else
                        tcs.TrySetCanceled();
                }
                else
                {
                    // The registration joins the composite so it is removed once the source ends.
                    subscription.Add(ct.Register(() =>
                    {
                        subscription.Dispose();

                        if (noThrowOnCanceled)
                            tcs.TrySetResult(default);
                        else
                            tcs.TrySetCanceled();
                    }));
                }
            }

            if (tcs.Task.IsCompleted)
                subscription.Dispose();

            return tcs.Task;
        }
    }
}
