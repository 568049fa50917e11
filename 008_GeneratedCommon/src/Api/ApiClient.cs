using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Serialization;

namespace GeneratedCommon.Api
{
    /// <summary>
    /// Posts each call, serialized, to the server over HTTP. A failure or an error reply is sent again
    /// while the ErrorHandler confirms a retry, under the same retry hash; else it is thrown.
    /// </summary>
    public class ApiClient : ApiClientBase
    {
        readonly HttpClientBase _http;
        readonly ISerializerFactory _serializer;
        string _baseUrl;

        public ApiClient(string baseUrl, HttpClientBase http, ISerializerFactory serializer)
        {
            _baseUrl = baseUrl;
            _http = http;
            _serializer = serializer;
        }

        public ApplicationErrorHandler ErrorHandler { get; set; }

        /// <summary>The header that carries a call's hash, the same on each retry of it.</summary>
        public string RetryHashKey { get; set; }

        /// <summary>Whether calls marked secure go over https.</summary>
        public bool IsSecure { get; set; }

        public void SetBaseUrl(string baseUrl) => _baseUrl = baseUrl;

        public override async Task<TRes> Post<TReq, TRes>(string methodName, string relativeUrl, TReq arg, bool isSecure, CancellationToken ct, IProgress<float> progress)
        {
            var url = _baseUrl + relativeUrl;
            if (isSecure && IsSecure) url = "https" + url.Substring(url.IndexOf(':'));
            var body = _serializer.SerializeToBytes(arg);
            var headers = RetryHashKey == null ? null : new Dictionary<string, string> { { RetryHashKey, Guid.NewGuid().ToString("N") } };
            using (var cts = CancellationTokenSource.CreateLinkedTokenSource(ct, CancelAllToken))
            {
                for (var retry = 1; ; retry++)
                {
                    Exception error;
                    try
                    {
                        var res = await _http.PostAsync(url, body, headers, cts.Token, progress).ConfigureAwait(false);
                        if (ErrorHandler == null || !ErrorHandler.HasError(res)) return _serializer.DeserializeFromBytes<TRes>(res);
                        error = ErrorHandler.ToException(res);
                    }
                    catch (Exception e) when (!(e is OperationCanceledException))
                    {
                        error = e;
                    }
                    if (ErrorHandler == null || !await ErrorHandler.ConfirmRetryAsync(new ConfirmRetryArg(error, url, methodName, retry)).ConfigureAwait(false)) throw error;
                }
            }
        }
    }
}
