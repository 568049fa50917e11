/*
 * Describes a failed HTTP request: the URL it was sent to, a category from
 * HttpClientExceptionType, and the retry flag passed on to NetworkClientException. Only the first
 * constructor takes a URL; the two shorter ones chain to it with a null Url.
 */
using System;

namespace GeneratedCommon.Api
{
    public enum HttpClientExceptionType
    {
        Unknown,
        Network,
        NetworkReachability,
        ConnectError,
        Http,
        NotRetriable,
        Other,
    }

    /// <summary>
    /// A failed HTTP request: which URL, what kind of failure, and whether sending again may succeed.
    /// </summary>
    public class HttpClientException : NetworkClientException
    {
        public string Url { get; }
        public HttpClientExceptionType ExceptionType { get; }

        /// <summary>
        /// Url may be null, and ExceptionType defaults to Unknown when no category is given.
        /// </summary>
        public HttpClientException(string message, string url, HttpClientExceptionType type = HttpClientExceptionType.Unknown, Exception innerException = null, bool retry = false)
            : base(message, innerException, retry)
        {
            Url = url;
            ExceptionType = type;
        }

        public HttpClientException(string message, HttpClientExceptionType type, Exception innerException, bool retry)
            : this(message, null, type, innerException, retry)
        {
        }

        /// <summary>
        /// Leaves Url null and ExceptionType as Unknown.
        /// </summary>
        public HttpClientException(string message, Exception innerException, bool retry = false)
            : this(message, null, HttpClientExceptionType.Unknown, innerException, retry)
        {
        }
    }
}
