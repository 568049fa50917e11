/*
 * Maintains one chat connection per session in the background, reconnecting with exponential
 * backoff and republishing incoming messages, errors, connection state and retry counts as
 * observables. ConnectAsync cancels any previous session, starts KeepConnectionAsync on a linked
 * cancellation source and completes once a non-null client is published. Each loop pass fetches
 * host, port and token, creates a raw client, installs it through the Client property, and waits
 * for it to disconnect. Disconnect and Dispose cancel the shared source, which ends the loop, and
 * clear the current client.
 */
using System;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;

namespace ChatService.Client {
    public class ChatClient <TData> : IDisposable {

        /// <summary>
        /// Invoked again on every connection attempt, so each reconnect may target a different
        /// host, port and token.
        /// </summary>
        public delegate Task<(string serverHost,
                              ushort serverPort,
                              string token)> GetTokenAsync(CancellationToken ct);

        /// <summary>
        /// One source per session: ConnectAsync replaces it and Disconnect swaps it to null, so a
        /// second Disconnect finds null and cancels nothing twice.
        /// </summary>
        private CancellationTokenSource _cts;

        private Subject <Exception>  _error           = new Subject <Exception>();
        private Subject <TData[]>    _receivedMessage = new Subject <TData[]>();
        private Subject <RawClient>  _clientChanged   = new Subject <RawClient>();
        private int                  _retriedCount    = 0;
        private Subject <int>        _retriedCountChanged = new Subject <int>();

        private RawClient _client;

        public IObservable <Exception>  Error           => _error;
        public IObservable <TData[]>    RaceivedMessage => _receivedMessage;
        public bool                     IsConnected     => this.Client != null;
        public IObservable <bool>       IsConnectedChanged
            => _clientChanged.Select(x => x != null);

        private RawClient Client {
            get => _client;
            set {
                // The exchange returns the previous client so it is disposed exactly once, and a
                // change is announced only when the reference differs; setting null over null
                // emits nothing.
                var oldClient = Interlocked.Exchange(ref _client, value);
                oldClient?.Dispose();
                if (value != oldClient) _clientChanged.OnNext(value);
            }
        }

        /// <summary>
        /// Delays run 5, 10, 20, 40 seconds, then stay at the 60-second cap.
        /// </summary>
        private static readonly TimeSpan RetryIntervalFirst = TimeSpan.FromSeconds(5);
        private static readonly TimeSpan RetryIntervalMax   = TimeSpan.FromMinutes(1);

        // Caller-side async handler. FireAndForget-style: the handler may assume any
        // networking, message addressing and disposal etc. are already handled in
        // KeepConnectionAsync, no need to synchronously wait for his completion.
        // 
        // ("async handler" stands for a subscriber, which return types like `Action`,
        //  but actually performs lengthy task, which normally should be expressed
        //  like `Func <Task>`)
        //
        private async void FireAndForget(Task task) {
            // Any fault in the task is captured by the continuation and pushed to Error rather
            // than thrown from this async void method.
            if (task == null) return;
            Exception ex = null;
            // lets be _real_ sure we do not propagate any exception into KeepConnectionAsync
            await task.ContinueWith(t => ex = t.Exception);
            if (ex != null) _error.OnNext(ex);
        }

        // Returns after the first connection is _established_
        public Task ConnectAsync(int                            userId,
                                 GetTokenAsync                  getToken,
                                 Func <ChatMessage, TData>      dataSelector,
                                 CancellationToken              ct)
            => ConnectAsync(userId, getToken, dataSelector, default, ct);

        // Returns after the first connection is _established_
        public Task ConnectAsync(int                            userId,
                                 GetTokenAsync                  getToken,
                                 Func <ChatMessage, TData>      dataSelector,
                                 uint?                          readBufferMaxSize = default,
                                 CancellationToken              ct = default)
        {
            Disconnect();

            _cts = CancellationTokenSource.CreateLinkedTokenSource(ct);

            // Not awaited; the session runs until its token is cancelled.
            FireAndForget(KeepConnectionAsync(userId, getToken, dataSelector, readBufferMaxSize, _cts.Token));

            // ...but in fact the client-instance upon connection is being returned
            //  because it's raw, isn't it
            return _clientChanged.FirstAsync(x => x != null).ToTask(ct);
        }

        public int RetriedCount {
            get {
                return _retriedCount;
            }
            // Every assignment is pushed to RetriedCountChanged, including a reset to 0 when the
            // count is already 0.
            private set {
                _retriedCount = value;
                _retriedCountChanged.OnNext(value);
            }
        }

        public IObservable <int> RetriedCountChanged
            => _retriedCountChanged;

        private async Task KeepConnectionAsync(
                             int                            userId,
                             GetTokenAsync                  getToken,
                             Func <ChatMessage, TData>      dataSelector,
                             uint?                          readBufferMaxSize = default,
                             CancellationToken              ct = default)
        {
            var retryInterval = RetryIntervalFirst;

            // Counts a retry only after the delay finishes; a cancelled delay throws instead of
            // incrementing.
            async Task SleepBeforeRetryAsync() {
                await Task.Delay(retryInterval, ct);
                retryInterval = TimeSpan.FromTicks(
                                  Math.Min(
                                    RetryIntervalMax.Ticks,
                                    retryInterval.Ticks * 2));
                ++RetriedCount;
            }

            while (!ct.IsCancellationRequested) {
                try {
                    var (serverHost, serverPort, token) = await getToken(ct);
                    // Catches cancellation requested while getToken was running, even if the
                    // delegate ignored ct.
                    ct.ThrowIfCancellationRequested();

                    {
                        var makeAllDataAvailable = TimeSpan.FromSeconds(10);
                        var client = await RawClientFactory.CreateAsync(serverHost,
                                                                        serverPort,
                                                                        token,
                                                                        makeAllDataAvailable,
                                                                        messages => OnMessageReceived(messages, dataSelector),
                                                                        readBufferMaxSize);

                        // A null client is treated as a failed attempt: no error is published,
                        // only a backoff sleep.
                        if (client == null) {
                            await SleepBeforeRetryAsync();
                            continue;
                        }

                        // A successful connection restarts the backoff at 5 seconds and zeroes the
                        // count.
                        retryInterval = RetryIntervalFirst;
                        RetriedCount  = 0;

                        // Disposed when this block exits, so errors from a dropped client stop
                        // being forwarded.
                        using var errorSubscription = client.Error.Subscribe(_error);

                        Client = client;
                        // Blocks the loop until the client reports disconnection or the session is
                        // cancelled.
                        await client.Disconnected.ToFirstTask(ct);
                    }
                }
                catch (OperationCanceledException) {
                    // Cancellation ends the loop for good and clears the published client.
                    Client = null;
                    break;
                }
                catch (Exception ex) {
                    _error.OnNext(ex);
                    Client = null;
                    // If cancellation hits this delay, the exception leaves the method and the
                    // task ends cancelled, whose Exception is null, so FireAndForget reports
                    // nothing.
                    await SleepBeforeRetryAsync();
                }

                // Clears the client after a normal disconnect so the next pass starts from a
                // disconnected state.
                Client = null;
            }
        }

        /// <summary>
        /// Each batch is projected as a whole and emitted as one array; an empty batch emits an
        /// empty array.
        /// </summary>
        private void OnMessageReceived(ChatMessage[] messages, Func <ChatMessage, TData> dataSelector) {
            var data = messages.Select(dataSelector);
            _receivedMessage.OnNext(data.ToArray());
        }

        public void Disconnect() {
            var oldCts = Interlocked.Exchange(ref _cts, null);

            if (oldCts != null) {
                oldCts.Cancel();
                oldCts.Dispose();
            }

            this.Client = null;
        }

        public void Dispose() => Disconnect();
    } // ChatClient
} // namespace
