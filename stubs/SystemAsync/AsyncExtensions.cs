// Stand-in for the SystemAsync library: racing cancellable tasks, running them in turn.
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace SystemAsync
{
    public static class AsyncExtensions
    {
        /// <summary>
        /// Starts every function with the source's token, waits for the first to end, then cancels
        /// the source so the others stop. The first one's result (or fault) is returned.
        /// </summary>
        public static async Task<T> First<T>(this CancellationTokenSource cts, params AsyncFunc<T>[] funcs)
        {
            var tasks = funcs.Select(f => f(cts.Token)).ToArray();
            var first = await Task.WhenAny(tasks);
            cts.Cancel();
            return await first;
        }

        public static Task First(this CancellationTokenSource cts, params AsyncAction[] actions) =>
            cts.First(actions.Select(a => new AsyncFunc<bool>(async ct => { await a(ct); return true; })).ToArray());

        public static Task<T> First<T>(CancellationToken ct, params AsyncFunc<T>[] funcs) =>
            CancellationTokenSource.CreateLinkedTokenSource(ct).First(funcs);

        public static Task First(CancellationToken ct, params AsyncAction[] actions) =>
            CancellationTokenSource.CreateLinkedTokenSource(ct).First(actions);

        /// <summary>
        /// Runs the actions one after another with the token; ends when the last has ended.
        /// </summary>
        public static async Task SequentialWhenAll(this System.Collections.Generic.IEnumerable<AsyncAction> actions, CancellationToken ct)
        {
            foreach (var action in actions) await action(ct);
        }

        /// <summary>
        /// Runs the action for each value, each run after the one before has ended; disposing
        /// ends the subscription and cancels the token the runs were given.
        /// </summary>
        public static System.IDisposable SubscribeSynchronously<T>(this System.IObservable<T> source, AsyncAction<T> action)
        {
            var cts = new CancellationTokenSource();
            Task last = Task.CompletedTask;
            var subscription = source.Subscribe(new SynchronousObserver<T>(x => last = RunAfter(last, x, action, cts.Token)));
            return new ActionDisposable(() =>
            {
                subscription.Dispose();
                cts.Cancel();
            });
        }

        static async Task RunAfter<T>(Task previous, T value, AsyncAction<T> action, CancellationToken ct)
        {
            try { await previous; } catch { }
            if (ct.IsCancellationRequested) return;
            await action(value, ct);
        }

        class SynchronousObserver<T> : System.IObserver<T>
        {
            readonly System.Action<T> _onNext;
            public SynchronousObserver(System.Action<T> onNext) => _onNext = onNext;
            public void OnNext(T value) => _onNext(value);
            public void OnError(System.Exception error) => throw error;
            public void OnCompleted() { }
        }
    }
}
