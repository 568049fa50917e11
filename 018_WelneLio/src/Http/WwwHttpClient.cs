/*
 * Sends GET and POST requests through Unity's WWW and returns the body bytes, turning status and
 * transport problems into HttpClientException. SendAsBytesAsync adds cookie and content-type
 * headers, then runs WwwPostIterator as a coroutine through TaskHelper. That coroutine polls the
 * request every frame against the base class's adaptive Timeout and hands a WwwResult back through
 * a callback. SendAsBytesAsync then checks the STATUS header, calls the OnResponse hook and stores
 * any Set-Cookie values through the base class's SetCookies.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon;
using GeneratedCommon.Api;
using WelneLio;

namespace WelneLio.Http
{
    using UnityEngine;
    using GeneratedCommon.Common;
    using GeneratedCommon.Rts;
    using WelneLio.Common;

    public class WwwHttpClient : HttpClientBase
    {
        SynchronizationContext _sync;

        public WwwHttpClient(
            AdaptiveInterval timeout = null,
            System.Net.CookieContainer cookieContainer = null
        )
            : base(timeout, cookieContainer)
        {
            _sync = SynchronizationContext.Current;
        }

        public override Task<byte[]> GetAsync(string url, Dictionary<string, string> headers, CancellationToken ct, IProgress<float> progress) =>
            SendAsBytesAsync(url, null, headers, ct, progress);

        public override Task<byte[]> PostAsync(string url, byte[] content, Dictionary<string, string> headers, CancellationToken ct, IProgress<float> progress)
        {
            return SendAsBytesAsync(url, content, headers, ct, progress);
        }

        /// <summary>
        /// Carries bytes, headers and error text out of the coroutine, because an iterator cannot
        /// return a value.
        /// </summary>
        struct WwwResult
        {
            public readonly byte[] bytes;
            public readonly Dictionary<string, string> responseHeaders;
            public readonly string error;

            public WwwResult(byte[] bytes, Dictionary<string, string> responseHeaders, string error)
            {
                this.bytes = bytes;
                this.responseHeaders = responseHeaders;
                this.error = error;
            }
        }

        async Task<byte[]> SendAsBytesAsync(
            string url,
            byte[] content,
            Dictionary<string,string> headers,
            CancellationToken ct,
            IProgress<float> progress
        )
        {
            headers = headers ?? new Dictionary<string, string>();
            AddCommonHeaders(url, headers);

            var wwwResult = await TaskHelper.StartCoroutine<WwwResult>(callback => WwwPostIterator(callback, url, content, headers, ct));

            var result = wwwResult.bytes;
            var responseHeaders = wwwResult.responseHeaders;
            var error = wwwResult.error;

            // With ConfigureAwait(false), the rest of the method is not posted back to the
            // captured context and may run on a thread-pool thread.
            await Task.Run(CommonDelegates.Empty).ConfigureAwait(false);
            string status;
            // Missing headers or a missing STATUS header count as a connection failure, and a
            // present header counts as success only if it contains "200".
            if (responseHeaders != null && responseHeaders.TryGetValue("STATUS", out status))
            {
                if (!status.Contains("200"))
                {
                    throw new HttpClientException($"想定外の通信エラー status: {status}", url, HttpClientExceptionType.Http, new Exception(wwwResult.error), false);
                }
            }
            else
            {
                throw new HttpClientException("電波が届かない環境にいます。電波状況を確認してください。", url, HttpClientExceptionType.ConnectError, new Exception(wwwResult.error), true);                
            }


            // Even with a 200 status, a non-empty error string from WWW still throws.
            if (!string.IsNullOrEmpty(wwwResult.error)) throw new HttpClientException(error, url, HttpClientExceptionType.Unknown, null, true);

            OnResponse(result);

            // responseHeaders is not null here, because the null case already threw above.
            if (responseHeaders.TryGetValue("SET-COOKIE", out var cookie))
            {
                // The regex splits on commas except one that comes right after "expires=" plus
                // three characters, which is the comma after the weekday. So "a=1; expires=Xxx,
                // ...; path=/,b=2" yields two cookies, each cut at its first ';', giving
                // "a=1,b=2".
                string cookieString =
                    string.Join(
                        ",",
                        Regex.Split(cookie, "(?<!expires=.{3}),", RegexOptions.IgnoreCase)
                            .Select(s => s.Split(';').First())
                            .ToArray()
                    );

                SetCookies(url, cookieString);
            }

            return wwwResult.bytes;
        }

        IEnumerator WwwPostIterator(System.Action<WwwResult> callback, string url, byte[] content, Dictionary<string, string>  headers, CancellationToken ct)
        {
            var now = DateTime.Now;
            var www = new WWW(url, content, headers);

            // A cancelled token ends the loop, and ThrowIfCancellationRequested below then raises
            // it instead of delivering a result.
            while (!www.isDone && !ct.IsCancellationRequested)
            {
                // Increment runs before a timeout throws and Reset runs after a request finishes,
                // so both outcomes feed the adaptive interval used for later requests.
                if (DateTime.Now - now > Timeout.Current)
                {
                    Timeout.Increment();
                    throw new TimeoutException();
                }
                yield return null;
            }

            Timeout.Reset();

            ct.ThrowIfCancellationRequested();

            var result = www.bytes;

            callback(new WwwResult(result, www.responseHeaders, www.error));
        }

        void AddCommonHeaders(string url, Dictionary<string, string> headers)
        {
            var cookies = GetCookies(url);
            if (cookies.Any())
                headers["Cookie"] = string.Join(";", cookies.Select(c => $"{c.Name}={c.Value}").ToArray());
            // A caller-supplied Content-Type is kept; otherwise JSON is set, GETs included.
            if (!headers.ContainsKey("Content-Type")) headers["Content-Type"] = "application/json";
        }

        protected virtual void OnResponse(byte[] content) { }
    }
}
