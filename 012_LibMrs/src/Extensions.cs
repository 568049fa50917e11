/*
 * Runs work on a given SynchronizationContext. The work runs inline when the caller is already on
 * that context and is posted otherwise. The async form wraps this in a task that carries the
 * function's result or exception.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace LibMrs.Extensions
{
    public static class SynchronizationContextExtensions
    {
        /// <summary>Runs the action at once on the context's own thread, else posts it there.</summary>
        public static void PostIfNotCurrent<T>(this SynchronizationContext context, Action<T> action, T state)
        {
            // A reference comparison. When it matches, the action runs synchronously, so its
            // effects are visible before this method returns.
            if (SynchronizationContext.Current == context) action(state);
            else context.Post(s => action((T)s), state);
        }

        public static Task<T> PostIfNotCurrentAsync<T>(this SynchronizationContext context, Func<T> func)
        {
            var tcs = new TaskCompletionSource<T>();
            // When called from the context itself, the returned task is already complete by the
            // time it is handed back.
            context.PostIfNotCurrent(f =>
            {
                try { tcs.SetResult(f()); }
                catch (Exception e) { tcs.SetException(e); }
            }, func);
            return tcs.Task;
        }
    }
}
