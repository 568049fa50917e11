// Stand-in for the game engine: UnityWebRequest, run by HttpClient; the handlers get the answer as the engine gives it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        public byte[] data => GetData();
        public string text => GetText();
        protected virtual byte[] GetData() => null;
        protected virtual string GetText() => null;
        protected virtual bool ReceiveData(byte[] data, int dataLength) => true;
        protected virtual void ReceiveContentLength(int contentLength) { }

        internal void Receive(byte[] body)
        {
            ReceiveContentLength(body.Length);
            // ReceiveData runs once here, with the whole body after all of it has been read; Unity
            // calls it repeatedly as chunks arrive.
            if (body.Length > 0) ReceiveData(body, body.Length);
        }
    }

    public class DownloadHandlerScript : DownloadHandler
    {
        public DownloadHandlerScript() { }
        /// <summary>
        /// The buffer is ignored here: ReceiveData gets the body's own array, where Unity passes
        /// this buffer, refilled for each chunk.
        /// </summary>
        public DownloadHandlerScript(byte[] preallocatedBuffer) { }
    }

    public class DownloadHandlerBuffer : DownloadHandler
    {
        byte[] _data = new byte[0];
        protected override byte[] GetData() => _data;
        protected override string GetText() => System.Text.Encoding.UTF8.GetString(_data);
        protected override bool ReceiveData(byte[] data, int dataLength)
        {
            _data = _data.Concat(data.Take(dataLength)).ToArray();
            return true;
        }
    }

    public class UploadHandler
    {
        public byte[] data { get; protected set; }
    }

    public class UploadHandlerRaw : UploadHandler
    {
        public UploadHandlerRaw(byte[] data) { this.data = data; }
    }

    public class UnityWebRequest
    {
        public const string kHttpVerbGET = "GET";
        public const string kHttpVerbPOST = "POST";
        static readonly HttpClient Client = new HttpClient();
        readonly string _method;
        readonly Dictionary<string, string> _requestHeaders = new Dictionary<string, string>();
        readonly Dictionary<string, string> _responseHeaders = new Dictionary<string, string>();

        public UnityWebRequest(string url, string method, DownloadHandler downloadHandler, UploadHandler uploadHandler)
        {
            this.url = url;
            _method = method;
            this.downloadHandler = downloadHandler;
            this.uploadHandler = uploadHandler;
        }

        public string url { get; }
        public DownloadHandler downloadHandler { get; }
        public UploadHandler uploadHandler { get; }
        public long responseCode { get; private set; }
        public string error { get; private set; }

        public void SetRequestHeader(string name, string value) => _requestHeaders[name] = value;
        public Dictionary<string, string> GetResponseHeaders() => _responseHeaders;

        public AsyncOperation Send()
        {
            var op = new AsyncOperation();
            Run().ContinueWith(_ => PlayerLoop.Post(op.Complete));
            return op;
        }

        async Task Run()
        {
            try
            {
                var request = new HttpRequestMessage(new HttpMethod(_method), url);
                if (uploadHandler != null) request.Content = new ByteArrayContent(uploadHandler.data ?? new byte[0]);
                foreach (var h in _requestHeaders)
                    if (!request.Headers.TryAddWithoutValidation(h.Key, h.Value)) request.Content?.Headers.TryAddWithoutValidation(h.Key, h.Value);
                using (var response = await Client.SendAsync(request).ConfigureAwait(false))
                {
                    responseCode = (long)response.StatusCode;
                    foreach (var h in response.Headers.Concat(response.Content.Headers))
                        _responseHeaders[h.Key.ToUpperInvariant()] = string.Join(",", h.Value);
                    downloadHandler?.Receive(await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false));
                    if (!response.IsSuccessStatusCode) error = "HTTP/1.1 " + responseCode + " " + response.ReasonPhrase;
                }
            }
            catch (Exception e)
            {
                error = e.Message;
            }
        }
    }
}
