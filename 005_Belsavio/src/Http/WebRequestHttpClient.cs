/*
 * Sends GET and POST requests through a System.Net.Http.HttpClient whose handler uses the cookie
 * container held by the base class, and returns the whole response body as bytes. Both verbs go
 * through SendAsync, which applies the headers, limits the request to the base's current timeout
 * and fails on any status other than 200.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Api;
using GeneratedCommon.Rts;

namespace Belsavio.Http
{
    /// <summary>
    /// HTTP through the standard web client, with an optional proxy and the cookie container it
    /// shares with the engine's client.
    /// </summary>
    public class WebRequestHttpClient : HttpClientBase
    {
        readonly HttpClient _client;

        public WebRequestHttpClient(AdaptiveInterval timeout, string proxy, CookieContainer cookieContainer) : base(timeout, cookieContainer)
        {
            var handler = new HttpClientHandler { CookieContainer = CookieContainer };
            if (proxy != null)
            {
                handler.Proxy = new WebProxy(proxy);
                handler.UseProxy = true;
            }
            _client = new HttpClient(handler);
        }

        public override Task<byte[]> GetAsync(string url, Dictionary<string, string> headers, CancellationToken ct, IProgress<float> progress)
        {
            return SendAsync(new HttpRequestMessage(HttpMethod.Get, url), headers, ct, progress);
        }

        public override Task<byte[]> PostAsync(string url, byte[] content, Dictionary<string, string> headers, CancellationToken ct, IProgress<float> progress)
        {
            // A null body is sent as an empty one.
            return SendAsync(new HttpRequestMessage(HttpMethod.Post, url) { Content = new ByteArrayContent(content ?? new byte[0]) }, headers, ct, progress);
        }

        async Task<byte[]> SendAsync(HttpRequestMessage request, Dictionary<string, string> headers, CancellationToken ct, IProgress<float> progress)
        {
            // A header the request collection refuses, such as Content-Type, is tried on the
            // content headers instead; a GET has no content, so such a header is dropped.
            if (headers != null)
                foreach (var h in headers)
                    if (!request.Headers.TryAddWithoutValidation(h.Key, h.Value))
                        request.Content?.Headers.TryAddWithoutValidation(h.Key, h.Value);

            using (var cts = CancellationTokenSource.CreateLinkedTokenSource(ct))
            {
                // Either the caller's token or the timeout cancels the send; HttpClient reports
                // either case as a cancellation exception.
                cts.CancelAfter(Timeout.Current);
                using (var response = await _client.SendAsync(request, cts.Token).ConfigureAwait(false))
                {
                    var body = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                    // The body is read first but discarded on failure; any code other than 200,
                    // including 204, throws.
                    if (response.StatusCode != HttpStatusCode.OK)
                        throw new HttpClientException("status: " + (int)response.StatusCode, HttpClientExceptionType.Other, null, false);
                    // Progress is reported only once, as 1, after the body is complete.
                    progress?.Report(1f);
                    return body;
                }
            }
        }
    }
}
