/*
 * Sends GET and POST requests through Unity's WWW, running each request as a coroutine started via
 * the synchronization context captured in the constructor. It keeps cookies in a CookieContainer
 * under one fixed URI, so the same cookies go out with every request, whatever its host.
 * SendAsBytesAsync adds the Cookie and Content-Type headers, runs WwwPostIterator, and then checks
 * the STATUS header and the error text. It then calls the OnResponse hook and stores any
 * Set-Cookie values. GET and POST share that path and differ only in whether content is null. The
 * shared AdaptiveInterval grows after each timeout and resets after each completed or cancelled
 * request.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Api;
using GeneratedCommon.Rts;
using WelneLio;
using SystemAsync;
using UnityEngine;

namespace Belsavio.Http
{
    public class WwwHttpClient : HttpClientBase
    {
        SynchronizationContext _sync;
        readonly AdaptiveInterval Timeout;
        private CookieContainer _cookieContainer = new CookieContainer();
        /// <summary>
        /// Every cookie is stored and read under this one URI, not under the request URL, so domain
        /// and path matching never filters them.
        /// </summary>
        private Uri _containerUri = new Uri("http://container.example"); // CookieContainer内の管理キー

        public WwwHttpClient(AdaptiveInterval timeout = null)
        {
            Timeout = timeout ?? new AdaptiveInterval(TimeSpan.FromSeconds(10), TimeSpan.FromSeconds(10), TimeSpan.FromSeconds(60));

            // The context is captured at construction, so the client should be built on the thread
            // where Unity coroutines run.
            _sync = SynchronizationContext.Current;
        }

        public override CookieCollection Cookies
        {
            get
            {
                return _cookieContainer.GetCookies(_containerUri);
            }
            set
            {
                // Only the name and value of each incoming cookie are copied, so domain, path and
                // expiry are dropped. The cookies are added to the container without clearing it,
                // so cookies not named in value are kept.
                var cs = new CookieCollection();
                foreach (Cookie c in value
                                     .Cast<Cookie>()
                                     .Select(c => new Cookie(c.Name, c.Value)))
                {
                    cs.Add(c);
                }
                _cookieContainer.Add(_containerUri, cs);
            }
        }

        public override Task<byte[]> GetAsync(string url, Dictionary<string, string> headers, CancellationToken ct, IProgress<float> progress)
        {
            // A null content is the only difference from PostAsync on the shared path.
            return SendAsBytesAsync(url, null, headers, ct, progress);
        }

        public override Task<byte[]> PostAsync(string url, byte[] content, Dictionary<string, string> headers, CancellationToken ct, IProgress<float> progress)
        {
            return SendAsBytesAsync(url, content, headers, ct, progress);
        }

        private async Task<byte[]> SendAsBytesAsync(string url, byte[] content, Dictionary<string, string> headers, CancellationToken ct, IProgress<float> progress)
        {
            // The caller's dictionary is changed in place and gains Cookie and Content-Type
            // entries.
            headers = headers ?? new Dictionary<string, string>();
            AddCommonHeaders(headers);

            // The coroutine hands its WwwResult to the callback, and that result is what is
            // awaited here.
            var result = await _sync.PostIfNotCurrentAsync(() => TaskHelper.StartCoroutine<WwwResult>(c => WwwPostIterator(c, url, content, headers, ct)));


            // deferrer
            await Task.Run(() => { }).ConfigureAwait(false);

            //
            // エラーはここでまとめて処理する
            //
            string status;
            // A status line without "200" fails and is not marked retryable; for example,
            // "HTTP/1.1 404 Not Found" throws with the status text. A missing STATUS header means
            // no response arrived, and that exception is built with true as its third argument.
            if (result.responseHeaders.TryGetValue("STATUS", out status))
            {
                // 200以外のレスポンス
                if (!status.Contains("200"))
                    throw new HttpClientException("想定外の通信エラー status: " + status, new Exception(result.error));
            }
            else
            {
                // 端末が形状してない場合はnullになるので
                throw new HttpClientException("電波が届かない環境にいます。電波状況を確認してください。", new Exception(result.error), true);
            }

            // Even with a 200 status, a non-empty WWW error still throws, also with true as the
            // retry argument.
            if (!string.IsNullOrEmpty(result.error))
                throw new HttpClientException(result.error, null, true);

            // The hook runs only after the status and error checks pass, and before cookies are
            // updated.
            OnResponse(result.bytes);

            // クッキーの更新
            string setCookies;
            if (result.responseHeaders.TryGetValue("SET-COOKIE", out setCookies))
            {
                // トークンはここで
                var splitCookies = Regex.Split(setCookies, @"(?<!expires=.{3}),", RegexOptions.IgnoreCase); // expires情報と,が同じ(,がgmtのところ)は無視して分割
                // The header is split on commas, except a comma preceded by "expires=" and three
                // characters, such as the weekday comma. Each part is then cut at its first ';' so
                // only name=value remains, and the parts are joined with ';'. For example, "a=1;
                // path=/, b=2; HttpOnly" becomes "a=1; b=2".
                var cookies = string.Join(";", splitCookies.Select(s => s.Split(';').First()).ToArray());
                _cookieContainer.SetCookies(_containerUri, cookies);
            }
            return result.bytes;
        }

        /// <summary>
        /// Holds the WWW response fields captured before the using block disposes the WWW object.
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


        /// <summary>
        /// Checks the request once per frame until it finishes or ct is cancelled. The using block
        /// disposes the WWW object on every exit, including the timeout throw.
        /// </summary>
        IEnumerator WwwPostIterator(Action<WwwResult> callback, string url, byte[] content, Dictionary<string, string> headers, CancellationToken ct)
        {
            var start = DateTime.Now;
            using (var w = new WWW(url, content, headers))
            {
                while (!w.isDone && !ct.IsCancellationRequested)
                {
                    // The elapsed wall-clock time is compared with the current interval; for
                    // example, a 10 second interval and a request still running at 11 seconds
                    // grows the interval and throws. The next request then waits for the grown
                    // value.
                    if ((DateTime.Now - start) > Timeout.Current) // AdaptiveIntervalでの変更済みのタイムアウトを使う
                    {
                        Timeout.Increment();
                        throw new TimeoutException();
                    }
                    yield return null;
                }

                // This reset is reached only when the loop ends normally or by cancellation, never
                // after a timeout. So a cancelled request also resets the interval before it
                // throws.
                Timeout.Reset();
                ct.ThrowIfCancellationRequested();

                callback(new WwwResult(w.bytes, w.responseHeaders, w.error));
            }
        }

        /// <summary>
        /// Any Cookie or Content-Type header the caller passed is overwritten. The Cookie header is
        /// added only when the container holds at least one cookie.
        /// </summary>
        void AddCommonHeaders(Dictionary<string, string> headers)
        {
            // CookieContainerのcookieをヘッダーに送る
            var cs = _cookieContainer.GetCookies(_containerUri).Cast<Cookie>();

            if (cs.Any())
                headers["Cookie"] = string.Join(";", cs
                                                     .Select(c => string.Format("{0}={1}", c.Name, c.Value))
                                                     .ToArray());

            // ここでContent-Typeを固定しています
            headers["Content-Type"] = "application/json";
        }

        /// <summary>
        /// The base implementation does nothing; subclasses receive the raw body of each successful
        /// response here.
        /// </summary>
        protected virtual void OnResponse(byte[] content)
        {
        }
    }
}
