using System;
using System.Threading;
using System.Threading.Tasks;

namespace GeneratedCommon.Tasks
{
    public static class CancellationTokenExtensions
    {
        /// <summary>
        /// A source cancelled with the token; cancelling the source leaves the token as it is.
        /// </summary>
        public static CancellationTokenSource ToCancellationTokenSourceOneWay(this CancellationToken ct) => CancellationTokenSource.CreateLinkedTokenSource(ct);

        /// <summary>
        /// A task that ends cancelled when the token is cancelled, and never otherwise.
        /// </summary>
        public static Task ToTaskWithCanceled(this CancellationToken ct) => Task.Delay(Timeout.Infinite, ct);

        /// <summary>
        /// A task of T that ends cancelled when the token is cancelled, and never otherwise.
        /// </summary>
        public static async Task<T> ToTask<T>(this CancellationToken ct)
        {
            await ct.ToTaskWithCanceled();
            return default(T);
        }

        /// <summary>
        /// A task that ends cancelled when the token is cancelled, and never otherwise.
        /// </summary>
        public static Task ToTask(this CancellationToken ct) => ct.ToTask<bool>();

        /// <summary>
        /// Disposes the disposable when the token is cancelled (at once if it already is).
        /// </summary>
        public static void PropagateTo(this CancellationToken ct, IDisposable disposable) => ct.Register(disposable.Dispose);
    }
}
