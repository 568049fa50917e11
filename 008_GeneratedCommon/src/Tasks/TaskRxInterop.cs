using System;
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using System.Threading;
using System.Threading.Tasks;

namespace GeneratedCommon.Tasks
{
    public static class TaskRxInterop
    {
        /// <summary>
        /// The first item of the sequence; on cancel the task is cancelled, or gives default when noThrowOnCanceled.
        /// </summary>
        public static async Task<T> ToFirstTask<T>(this IObservable<T> source, CancellationToken ct = default, bool noThrowOnCanceled = false)
        {
            try { return await source.FirstAsync().ToTask(ct); }
            catch (OperationCanceledException) when (noThrowOnCanceled) { return default; }
        }
    }

    /// <summary>
    /// The value of a command or an async step that gives none.
    /// </summary>
    public struct AsyncVoid
    {
    }
}
