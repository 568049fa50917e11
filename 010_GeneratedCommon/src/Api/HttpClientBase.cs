/*
 * Base for HTTP clients that return response bodies as byte arrays. Subclasses implement GET and
 * POST, and the base holds two things shared by every request of one instance: an adaptive timeout
 * and a single cookie container. The cookie members read from and write to that one container, so
 * cookies set by one request are seen by the next.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Rts;

namespace GeneratedCommon.Api
{
    /// <summary>
    /// Sends GET and POST as bytes; holds the adaptive timeout and the cookies shared by the requests.
    /// </summary>
    public abstract class HttpClientBase
    {
        protected HttpClientBase(AdaptiveInterval timeout = null, CookieContainer cookieContainer = null)
        {
            // With no timeout given, a default AdaptiveInterval is built from 10, 10 and 60
            // seconds. What each argument means is up to AdaptiveInterval.
            Timeout = timeout ?? new AdaptiveInterval(TimeSpan.FromSeconds(10), TimeSpan.FromSeconds(10), TimeSpan.FromSeconds(60));
            CookieContainer = cookieContainer ?? new CookieContainer();
        }

        public AdaptiveInterval Timeout { get; }

        public CookieContainer CookieContainer { get; }

        public virtual CookieCollection Cookies
        {
            get { return CookieContainer.GetAllCookies(); }
            // Adds the given cookies to the container without clearing it first, so cookies
            // already held stay alongside the new ones.
            set { CookieContainer.Add(value); }
        }

        /// <summary>
        /// The URL must be absolute: new Uri throws on a relative or malformed string, and
        /// SetCookies below has the same rule.
        /// </summary>
        protected CookieCollection GetCookies(string url) => CookieContainer.GetCookies(new Uri(url));

        protected void SetCookies(string url, string cookieHeader) => CookieContainer.SetCookies(new Uri(url), cookieHeader);

        public abstract Task<byte[]> GetAsync(string url, Dictionary<string, string> headers, CancellationToken ct, IProgress<float> progress);

        public abstract Task<byte[]> PostAsync(string url, byte[] content, Dictionary<string, string> headers, CancellationToken ct, IProgress<float> progress);

        /// <summary>
        /// Shorthand for the abstract overload, passing null for both headers and progress.
        /// </summary>
        public Task<byte[]> PostAsync(string url, byte[] content, CancellationToken ct) => PostAsync(url, content, null, ct, null);
    }
}
