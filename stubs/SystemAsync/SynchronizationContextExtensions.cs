// Stand-in for the SystemAsync library: running work on a synchronization context.
using System;
using System.Threading;
using System.Threading.Tasks;

namespace SystemAsync
{
    /// <summary>
    /// Work runs at once when the context is the current one (or null); otherwise it is posted to it.
    /// </summary>
    public static class SynchronizationContextExtensions
    {
        private static bool IsCurrent(SynchronizationContext c) => c == null || c == SynchronizationContext.Current;

        public static void PostIfNotCurrent(this SynchronizationContext c, Action action)
        {
            if (IsCurrent(c)) action();
            else c.Post(_ => action(), null);
        }

        public static void PostIfNotCurrent<T>(this SynchronizationContext c, Action<T> action, T arg) =>
            c.PostIfNotCurrent(() => action(arg));

        public static Task<T> PostIfNotCurrentAsync<T>(this SynchronizationContext c, Func<T> func)
        {
            if (IsCurrent(c))
            {
                try { return Task.FromResult(func()); }
                catch (Exception e) { return Task.FromException<T>(e); }
            }
            var tcs = new TaskCompletionSource<T>();
            c.Post(_ =>
            {
                try { tcs.SetResult(func()); }
                catch (Exception e) { tcs.SetException(e); }
            }, null);
            return tcs.Task;
        }

        public static Task<T> PostIfNotCurrentAsync<T>(this SynchronizationContext c, Func<Task<T>> func) =>
            c.PostIfNotCurrentAsync<Task<T>>(func).Unwrap();

        public static Task PostIfNotCurrentAsync(this SynchronizationContext c, Func<Task> func) =>
            c.PostIfNotCurrentAsync<Task>(func).Unwrap();

        public static Task PostIfNotCurrentAsync<T>(this SynchronizationContext c, Action<T> action, T arg) =>
            c.PostIfNotCurrentAsync(() => { action(arg); return true; });

        public static Task<TResult> PostIfNotCurrentAsync<T, TResult>(this SynchronizationContext c, Func<T, Task<TResult>> func, T arg) =>
            c.PostIfNotCurrentAsync(() => func(arg));
    }
}
