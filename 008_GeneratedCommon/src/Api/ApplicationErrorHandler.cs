using System;
using System.Threading.Tasks;

namespace GeneratedCommon.Api
{
    /// <summary>
    /// Tells error replies from normal ones, turns them into exceptions and asks whether a failed
    /// call is sent again. Without a confirmation function nothing is retried.
    /// </summary>
    public class ApplicationErrorHandler
    {
        readonly Func<byte[], bool> _hasError;
        readonly Func<byte[], Exception> _toException;
        readonly Func<ConfirmRetryArg, Task<bool>> _confirmRetryAsync;

        public ApplicationErrorHandler(Func<byte[], bool> hasError, Func<byte[], Exception> toException, Func<ConfirmRetryArg, Task<bool>> confirmRetryAsync)
        {
            _hasError = hasError;
            _toException = toException;
            _confirmRetryAsync = confirmRetryAsync;
        }

        public virtual bool HasError(byte[] response) => _hasError(response);

        public virtual Exception ToException(byte[] error) => _toException(error);

        public Task<bool> ConfirmRetryAsync(ConfirmRetryArg arg)
        {
            return _confirmRetryAsync == null ? Task.FromResult(false) : _confirmRetryAsync(arg);
        }
    }

    /// <summary>
    /// What failed, where, and how many times it has been tried.
    /// </summary>
    public class ConfirmRetryArg
    {
        public Exception Exception { get; }
        public string Url { get; }
        public string MethodName { get; }
        public int RetryCount { get; }

        public ConfirmRetryArg(Exception exception, string url, string methodName, int retryCount)
        {
            Exception = exception;
            Url = url;
            MethodName = methodName;
            RetryCount = retryCount;
        }
    }

    /// <summary>
    /// A failure of the transport; CanRetry when sending again may succeed.
    /// </summary>
    public class NetworkClientException : Exception
    {
        public bool CanRetry { get; }

        public NetworkClientException(string message, Exception innerException = null, bool canRetry = false)
            : base(message, innerException)
        {
            CanRetry = canRetry;
        }
    }
}
