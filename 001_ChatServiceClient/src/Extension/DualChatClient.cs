/*
 * Combines an MrsChatClient and an HttpChatClient behind IChatClient by merging their error and
 * message streams and folding their connection and retry state. The combined client counts as
 * connected while either inner client is connected, and its retry count is the lower of the two.
 * Disconnect stops both clients, and ConnectAsync completes with whichever inner connect finishes
 * first.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using ChatService.Shared;

namespace ChatService.Client.Extension
{
    public class DualChatClient : IChatClient
    {
        readonly MrsChatClient _mrsClient;
        readonly HttpChatClient _httpClient;

        public IObservable<Exception> Error =>
            _mrsClient.Error.Merge(_httpClient.Error);
        public IObservable<ChatMessage[]> MessageReceived =>
            _mrsClient.MessageReceived.Merge(_httpClient.MessageReceived);
        public bool IsConnected =>
            _mrsClient.IsConnected || _httpClient.IsConnected;
        /// <summary>
        /// CombineLatest emits nothing until both inner streams have emitted once, and after that
        /// it emits true while either client is connected.
        /// </summary>
        public IObservable<bool> IsConnectedChanged =>
            _mrsClient.IsConnectedChanged.CombineLatest(_httpClient.IsConnectedChanged, (a, b) => a || b);
        public int RetryCount =>
            Math.Min(_mrsClient.RetryCount, _httpClient.RetryCount);
        /// <summary>
        /// For example, retries of 3 and 1 give 1, and a change from 3 to 2 still gives 1, so
        /// DistinctUntilChanged drops the repeat.
        /// </summary>
        public IObservable<int> RetryCountChanged =>
            _mrsClient.RetryCountChanged.CombineLatest(_httpClient.RetryCountChanged, (a, b) => Math.Min(a, b)).DistinctUntilChanged();

        public void Disconnect()
        {
            _mrsClient.Disconnect();
            _httpClient.Disconnect();
        }

        public void Dispose() => Disconnect();

        /// <summary>
        /// Both clients share one AdaptiveInterval instance.
        /// </summary>
        public DualChatClient(AdaptiveInterval retryInterval) :
            this(retryInterval, retryInterval) { }
        public DualChatClient(AdaptiveInterval mrsRetryInterval, AdaptiveInterval httpRetryInterval)
        {
            _mrsClient = new MrsChatClient(mrsRetryInterval);
            _httpClient = new HttpChatClient(httpRetryInterval);
        }

        // NOTE: Only first connection win!
        public Task ConnectAsync(
            Func<CancellationToken, Task<RequestTokenResponse>> getToken,
            HttpChatClient.RequestPoll pollAsync,
            uint? mrsReadBufferMaxSize = null,
            CancellationToken ct = default) =>
            Task.WhenAny
                (
                    _mrsClient.ConnectAsync(getToken, mrsReadBufferMaxSize, null, ct),
                    _httpClient.ConnectAsync(getToken, pollAsync, ct)
                ).Unwrap();
    }
}
