/*
 * Routes each GET or POST to one of two inner clients by URL scheme. https URLs go through the
 * UnityWebRequest-based client, and every other URL goes through WebRequestHttpClient. Both inner
 * clients are built once, in the constructor, from the same Timeout and CookieContainer objects
 * the base class holds. Cookies set on one path are therefore visible to the other, and timeout
 * growth on one path affects the other.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon;
using GeneratedCommon.Api;
using GeneratedCommon.Rts;

namespace Belsavio.Http {
    public class SwitchableHttpClient : HttpClientBase {
        readonly UnityWebRequestHttpClient _wwwHttpClient;
        readonly WebRequestHttpClient _webRequestHttpClient;

        /// <summary>
        /// The proxy only reaches the non-https client. The base class receives a null cookie
        /// container, and its resulting CookieContainer is what both inner clients share.
        /// </summary>
        public SwitchableHttpClient(AdaptiveInterval timeout = null, string proxy = null) : base(timeout, null) {
            _wwwHttpClient = new UnityWebRequestHttpClient(Timeout, CookieContainer);
            _webRequestHttpClient = new WebRequestHttpClient(Timeout, proxy, CookieContainer);
        }

        public override Task<byte[]> GetAsync(
            string url,
            Dictionary<string, string> headers,
            CancellationToken ct,
            IProgress<float> progress)
        {
            if(IsSecure(url)) return _wwwHttpClient.GetAsync(url, headers, ct, progress);
            return _webRequestHttpClient.GetAsync(url, headers, ct, progress);
        }

        public override Task<byte[]> PostAsync(
            string url,
            byte[] content,
            Dictionary<string, string> headers,
            CancellationToken ct,
            IProgress<float> progress)
        {
            if(IsSecure(url)) return _wwwHttpClient.PostAsync(url, content, headers, ct, progress);
            return _webRequestHttpClient.PostAsync(url, content, headers, ct, progress);
        }

        bool IsSecure(string url) {
            return url.StartsWith("https:", StringComparison.OrdinalIgnoreCase);
        }
    }
}
