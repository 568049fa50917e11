using System;
using System.Threading;
using System.Threading.Tasks;

namespace GeneratedCommon.Api
{
    /// <summary>
    /// Sends one API call by its name and path and answers its response.
    /// </summary>
    public abstract class ApiClientBase
    {
        CancellationTokenSource _cancelAll = new CancellationTokenSource();

        public abstract Task<TRes> Post<TReq, TRes>(string methodName, string relativeUrl, TReq arg, bool isSecure, CancellationToken ct, IProgress<float> progress);

        /// <summary>
        /// Cancels the calls in flight; later calls go out as usual.
        /// </summary>
        public void CancelAll() => Interlocked.Exchange(ref _cancelAll, new CancellationTokenSource()).Cancel();

        protected CancellationToken CancelAllToken => _cancelAll.Token;
    }
}
