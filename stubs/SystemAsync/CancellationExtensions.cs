// Stand-in for the SystemAsync library: awaiting tasks without throwing on cancellation.
using System;
using System.Threading;
using System.Threading.Tasks;

namespace SystemAsync
{
    public struct ResultOrCancel<T>
    {
        public bool IsCanceled { get; }
        public T Result { get; }

        public ResultOrCancel(bool isCanceled, T result)
        {
            IsCanceled = isCanceled;
            Result = result;
        }
    }

    public static class CancellationExtensions
    {
        /// <summary>
        /// A cancelled task gives IsCanceled instead of throwing; a failure still throws.
        /// </summary>
        public static async Task<ResultOrCancel<T>> NoThrowOnCancel<T>(this Task<T> task)
        {
            try { return new ResultOrCancel<T>(false, await task); }
            catch (OperationCanceledException) { return new ResultOrCancel<T>(true, default); }
        }

        /// <summary>
        /// A source cancelled when either token is.
        /// </summary>
        public static CancellationTokenSource Merge(this CancellationToken ct, CancellationToken other) =>
            CancellationTokenSource.CreateLinkedTokenSource(ct, other);

        /// <summary>
        /// Awaits the task; false when it ends cancelled after ct was cancelled, instead of throwing.
        /// </summary>
        public static async Task<bool> With(this CancellationToken ct, Task task)
        {
            try { await task; return true; }
            catch (OperationCanceledException) when (ct.IsCancellationRequested) { return false; }
        }
    }
}
