/*
 * Sends GET and POST requests through UnityWebRequest and turns the outcome into a byte array or
 * an HttpClientException. Each call first adds stored cookies and a JSON content type to the
 * headers. It then gives SendAsBytesAsync a factory that builds the request. SendAsBytesAsync runs
 * RequestIterator as a coroutine through the synchronization context captured at construction. The
 * iterator polls the request once per frame against the adaptive timeout and reports a
 * WebResponse. Back in SendAsBytesAsync, the status is checked, OnResponse sees the body, and any
 * Set-Cookie header is stored.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon;
using GeneratedCommon.Api;
using WelneLio;
using SystemAsync;
using UnityEngine;
using UnityEngine.Networking;
using Debug = UnityEngine.Debug;
using GeneratedCommon.Rts;

namespace Belsavio.Http {
    public class UnityWebRequestHttpClient : HttpClientBase {
        SynchronizationContext _sync;
        readonly IUnityWebRequestHandlerFactory _handlerFactory;

        public UnityWebRequestHttpClient(
            AdaptiveInterval timeout = null,
            CookieContainer cookieContainer = null,
            IUnityWebRequestHandlerFactory factory = null) : base(timeout, cookieContainer)
        {
            _handlerFactory = factory ?? new DefaultUnityWebRequestHandlerFactory();
            // Captured once, so every request's coroutine is started through the context that was
            // current when this client was constructed.
            _sync = SynchronizationContext.Current;
        }

        public override Task<byte[]> GetAsync(
            string url,
            Dictionary<string, string> headers,
            CancellationToken ct,
            IProgress<float> progress)
        {
            // A null map is replaced so AddCommonHeaders can write into it; a caller's map is
            // modified in place.
            headers = headers ?? new Dictionary<string, string>();
            AddCommonHeaders(url, headers);
            // The request is built lazily inside the coroutine, not on the calling thread.
            return SendAsBytesAsync(() => CreateUnityWebRequest(url, headers), ct, progress);
        }

        public override Task<byte[]> PostAsync(
            string url,
            byte[] content,
            Dictionary<string, string> headers,
            CancellationToken ct,
            IProgress<float> progress)
        {
            headers = headers ?? new Dictionary<string, string>();
            AddCommonHeaders(url, headers);
            return SendAsBytesAsync(() => CreateUnityWebRequest(url, content, headers), ct, progress);
        }

        /// <summary>
        /// Values read from the finished request inside the coroutine. Only getData may still reach
        /// back into the download handler later.
        /// </summary>
        struct WebResponse {
            public readonly string url;
            public readonly Func<byte[]> getData;
            public readonly Dictionary<string, string> headers;
            public readonly long code;
            public readonly string error;

            public WebResponse(string url, Func<byte[]> getData, Dictionary<string, string> headers, long code, string error) {
                this.url = url;
                this.getData = getData;
                this.headers = headers;
                this.code = code;
                this.error = error;
            }
        }

        async Task<byte[]> SendAsBytesAsync(
            Func<UnityWebRequest> factory,
            CancellationToken ct,
            IProgress<float> progress)
        {
            // Awaits the WebResponse that RequestIterator hands to its callback; the coroutine is
            // started via _sync.
            var res = await _sync.PostIfNotCurrentAsync(() => {
                return TaskHelper.StartCoroutine<WebResponse>(
                    ci => RequestIterator(ci, factory, ct));
            });
            // コールバックは Unity の MainThread で呼ばれるため、
            // 通知を非同期で行い次の HTTP 通信時の負荷を軽減する
            await Task.Run(() => {
            }).ConfigureAwait(false);

            // Errors are checked first, so OnResponse and cookie storage only ever see status 200
            // responses with no error text.
            ThrowIfError(res);

            byte[] data = res.getData();
            OnResponse(data);

            if (res.headers.TryGetValue("SET-COOKIE", out var cookies)) {
                //WebGLだと1つのクッキーをクッキーごとに分解して複数のキーを作るので、CookieContainerの仕様と合わせるために結合して1つのSet-Cookieにする
                var str = string.Join(";", Regex.Split(cookies, "(?<!expires=.{3}),", RegexOptions.IgnoreCase)
                                                .Select(s => s.Split(';')
                                                              .First())
                                                .ToArray());
                // Each piece is cut at its first ';', which drops attributes and keeps only
                // name=value pairs. For example, "a=1; Path=/, b=2; Path=/" becomes "a=1; b=2". A
                // comma right after the three-letter weekday of an expires value is not treated as
                // a separator.
                SetCookies(res.url, str);
            }

            return data;
        }

        /// <summary>
        /// Status 0 means no HTTP response arrived and is thrown as a Network error with the final
        /// flag true. Any status other than 200, such as 204 or 304, is thrown as Other with the
        /// flag false.
        /// </summary>
        static void ThrowIfError(WebResponse res) {
            if (res.code == 0) {
                throw new HttpClientException(
                    "電波が届かない環境にいます。電波状況を確認してください。",
                    HttpClientExceptionType.Network,
                    new Exception(res.error),
                    true);
            }

            if (res.code != 200) {
                throw new HttpClientException(
                    "想定外の通信エラー status: " + res.code,
                    HttpClientExceptionType.Other,
                    new Exception(res.error),
                    false);
            }

            // status が 200 のときにエラーとなる場合がある
            if (!string.IsNullOrEmpty(res.error)) {
                // 再試行しても無意味なエラー (例えば証明書の不一致) ではないので、特化したハンドリングができない限り再試行対象とする
                throw new HttpClientException(res.error, HttpClientExceptionType.NotRetriable, null, true);
            }
        }

        UnityWebRequest CreateUnityWebRequest(string url)
        {
            // Each request gets a new download handler from the factory; GET requests carry no
            // upload handler.
            return new UnityWebRequest(url, UnityWebRequest.kHttpVerbGET, _handlerFactory.CreateDownloadHandler(), null);
        }

        UnityWebRequest CreateUnityWebRequest(string url, Dictionary<string, string> headers)
        {
            var request = CreateUnityWebRequest(url);
            foreach(var item in headers) {
                request.SetRequestHeader(item.Key, item.Value);
            }
            return request;
        }

        UnityWebRequest CreateUnityWebRequest(string url, byte[] content)
        {
            return new UnityWebRequest(
			    url,
                UnityWebRequest.kHttpVerbPOST,
                _handlerFactory.CreateDownloadHandler(),
                _handlerFactory.CreateUploadHandler(content));
        }

        UnityWebRequest CreateUnityWebRequest(string url, byte[] content, Dictionary<string, string> headers)
        {
            var request = CreateUnityWebRequest(url, content);
            foreach(var item in headers) {
                request.SetRequestHeader(item.Key, item.Value);
            }
            return request;
        }

        IEnumerator RequestIterator(
            Action<WebResponse> callback,
            Func<UnityWebRequest> factory,
            CancellationToken ct)
        {
            // The start time is taken before Send, so the timeout covers the whole transfer. It is
            // checked once per frame.
            var req = factory();

            var start = DateTime.Now;
            var op = req.Send();
            // Cancellation ends the polling loop and is raised as OperationCanceledException after
            // the loop.
            while (!op.isDone && !ct.IsCancellationRequested) {
                // Exceeding the current interval increments it for later requests before
                // TimeoutException ends the coroutine. Leaving the loop normally or by
                // cancellation resets it.
                if (DateTime.Now - start > Timeout.Current) {
                    Timeout.Increment();
                    throw new TimeoutException();
                }
                yield return null;
            }

            Timeout.Reset();
            ct.ThrowIfCancellationRequested();

            // Handlers implementing IDownloadData, such as DownloadHandlerReferenceBuffer, are
            // read later through CurrentData. Other handlers have their data read now, while still
            // inside the coroutine.
            var iData = req.downloadHandler as IDownloadData;
            Func<byte[]> getData;
            if(iData == null) {
                var data = req.downloadHandler.data;
                getData = () => data;
            }
            else {
                getData = () => iData.CurrentData;
            }

            callback(new WebResponse(req.url, getData, req.GetResponseHeaders(), req.responseCode, req.error));
        }

        /// <summary>
        /// Stored cookies are joined as name=value pairs with ';', so cookies a=1 and b=2 give
        /// "a=1;b=2". Content-Type is set to application/json on every request, including GET,
        /// replacing any caller value.
        /// </summary>
        void AddCommonHeaders(string url, IDictionary<string, string> headers) {
            var cookies = GetCookies(url);
            if(cookies.Any()) headers["Cookie"] = string.Join(";", cookies.Select(c => $"{c.Name}={c.Value}").ToArray());
            headers["Content-Type"] = "application/json";
        }

        /// <summary>
        /// Hook for subclasses, called with the body of each successful response before its cookies
        /// are stored.
        /// </summary>
        protected virtual void OnResponse(byte[] content) {
        }
    }

    /// <summary>
    /// Lets a download handler expose its body without going through DownloadHandler.data.
    /// </summary>
    interface IDownloadData {
        byte[] CurrentData {get; }
    }
}
