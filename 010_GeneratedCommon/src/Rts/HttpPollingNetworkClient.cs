/*
 * Runs a network client over HTTP POST to one URL: Join exchanges an auth token for a session
 * token, SendAsyncInternal posts opcode messages, and a background loop started in the constructor
 * polls the server for pushed packets. The loop idles until a session token is set, then paces
 * polls by _nextPolling, which sends pull forward and AdaptiveInterval lengthens when responses
 * carry nothing. The loop, WaitConnectAsync and DisposeAsync share _isConnected under a lock on
 * _connected. UpdatableExtensions separately drives an IUpdatable on a fixed delay until it
 * reports disposal.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Reactive;
using System.Reactive.Subjects;
using GeneratedCommon.Rts;
using GeneratedCommon;
using GeneratedCommon.Api;
using GeneratedCommon.Serialization;
using GeneratedCommon.Tasks;
using SystemAsync;
namespace GeneratedCommon.Rts
{
    public class HttpPollingNetworkClient : NetworkClient, SystemAsync.IAsyncDisposable
    {
        private readonly string _postUrl;
        private readonly HttpClientBase _client;
        private Task _loop;
        private CancellationTokenSource _defaultCts = new CancellationTokenSource();
        private SessionToken _sessionToken;
        /// <summary>
        /// Only the setter makes this true, so the loop stays in its suspended delay until Join or
        /// a caller supplies a token.
        /// </summary>
        private bool _hasSessionToken;
        /// <summary>
        /// Id of the last packet delivered; null means no packet has been seen for the current
        /// session token.
        /// </summary>
        private ushort? _lastPacketId;
        /// <summary>
        /// Fires just before each poll request is posted, including retries.
        /// </summary>
        Subject<Null> _polling = new Subject<Null>();
        Subject<Null> _connected = new Subject<Null>();
        /// <summary>
        /// Earliest time of the next poll; the loop polls only once DateTime.Now passes it.
        /// </summary>
        DateTime _nextPolling;
        bool _isConnected;
        public AdaptiveInterval PollingInterval { get; }
        public static readonly TimeSpan SuspendDelay = TimeSpan.FromSeconds(0.1);
        public static readonly TimeSpan PollingDelay = TimeSpan.FromSeconds(0.05);
        public static readonly TimeSpan SentInterval = TimeSpan.FromSeconds(0.1);
        static readonly TimeSpan FirstInterval = TimeSpan.FromSeconds(0.05);
        readonly HttpClientException _responseEmptyException;

        public HttpPollingNetworkClient(string postUrl, HttpClientBase client, ISerializerFactory serializer, AdaptiveInterval interval = null) : base(serializer)
        {
            _postUrl = postUrl;
            // Built once with retry: true and rethrown whenever a poll yields no body.
            _responseEmptyException = new HttpClientException("response must not be empty", _postUrl, retry: true);
            _client = client;
            // The loop starts here but does nothing until a session token is set.
            _loop = PollingLoop(_defaultCts.Token);
            // With no interval given, a default is built from 1, 0.25 and 5 seconds.
            this.PollingInterval = interval ?? new AdaptiveInterval(TimeSpan.FromSeconds(1.0), TimeSpan.FromSeconds(0.25), TimeSpan.FromSeconds(5));
        }

        public override SessionToken SessionToken
        {
            get
            {
                return _sessionToken;
            }
            set
            {
                this._sessionToken = value;
                // A new token restarts the session state, so the next poll counts as a first poll
                // and no packet is treated as a duplicate.
                _lastPacketId = null;
                _isConnected = false;
                this._hasSessionToken = true;
            }
        }

        public override async Task Join(byte[] authToken, CancellationToken ct = default(CancellationToken))
        {
            var message = new ClientMessage { Body = authToken };
            var req = message.Pack();

            byte[] res = await _client.PostAsync(_postUrl, req, ct).ConfigureAwait(false);

            var token = StreamExtensions.Read8(res, 0);
            // Assigning through the property, not the field, also resets the packet id and
            // connection flag and enables polling.
            SessionToken = (SessionToken)token;
        }

        protected override async Task<byte[]> SendAsyncInternal(byte opCode, byte[] req, CancellationToken ct, IProgress<float> reportProgress)
        {
            var clientMessage = ClientMessage.SendMessage(_sessionToken, opCode, req);

            var reqBody = clientMessage.Pack();
            var resBody = await _client.PostAsync(_postUrl, reqBody, ct).ConfigureAwait(false);

            // After a send, the poll interval drops back and the next poll comes within 0.1 s;
            // e.g. a poll due in 4 s is moved to now + 0.1 s, while one due in 0.05 s is left
            // alone.
            this.PollingInterval.Reset();
            var next = DateTime.Now + SentInterval;
            if (next < _nextPolling) _nextPolling = next;

            return resBody;
        }

        public int PollingCount { get; private set; }
        public IObservable<Null> Polling => _polling;

        public override async Task WaitConnectAsync(CancellationToken ct)
        {
            ct.ThrowIfCancellationRequested();
            // Merging with the client's own token makes disposal end the wait as well.
            var cts = ct.Merge(_defaultCts.Token);

            Task task;
            // The check and the subscription share the lock the loop takes before signalling, so a
            // connect signal cannot slip in between them and be missed.
            lock (_connected)
            {
                if (_isConnected) return;

                task = _connected.ToFirstTask(cts.Token);
            }
            await task;
            cts.Cancel();
        }

        async Task PollingLoop(CancellationToken ct)
        {
            while (ct == CancellationToken.None || !ct.IsCancellationRequested)
            {
                if (!_hasSessionToken || this.IsSuspended)
                {
                    // Suspended or tokenless: sleep briefly and check again.
                    await Task.Delay(SuspendDelay, ct).ConfigureAwait(false);
                }
                else
                {
                    var now = DateTime.Now;
                    if (now > _nextPolling)
                    {
                        byte[] resBody = null;
                        // The first poll after a token change is followed by a short 0.05 s gap
                        // instead of the adaptive interval.
                        bool firstPolling = !_lastPacketId.HasValue;

                        var retry = 0;
                        while (ct == CancellationToken.None || !ct.IsCancellationRequested)
                        {
                            Exception exToRetry = null;
                            try
                            {
                                var req = ClientMessage.Polling(this.SessionToken, _lastPacketId);

                                _polling.OnNext(null);

                                resBody = await _client.PostAsync(_postUrl, req.Pack(), ct).ConfigureAwait(false);

                                lock(_connected)
                                {
                                    if (!_isConnected)
                                    {
                                        _isConnected = true;
                                        _connected.OnNext(null);
                                    }
                                }

                                // A body the error handler flags as an error is turned into an
                                // exception and retried like a transport failure.
                                if (this.ErrorHandler?.HasError(resBody) ?? false)
                                {
                                    exToRetry = this.ErrorHandler.ToException(resBody);
                                }
                            }
                            catch (Exception ex)
                            {
                                exToRetry = ex;
                                lock(_connected)
                                {
                                    _isConnected = false;
                                }
                            }

                            if (exToRetry != null)
                            {
                                // Without an error handler there is no retry: the error is
                                // reported and resBody stays null.
                                if(this.ErrorHandler == null)
                                {
                                    this.OnError(exToRetry);
                                    break;
                                }
                                else
                                {
                                    // retry counts attempts for this poll, so the handler sees 1,
                                    // 2, 3 and so on; a true result repeats the poll with the same
                                    // packet id.
                                    var retryResult = await this.ErrorHandler
                                        .ConfirmRetryAsync(new ConfirmRetryArg(exToRetry, _postUrl, null, ++retry))
                                        .ConfigureAwait(false);

                                    if(retryResult)
                                    {
                                        exToRetry = null;
                                    }
                                    else
                                    {
                                        resBody = null;
                                        this.OnError(exToRetry);
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                break;
                            }
                        }

                        try
                        {
                            // An empty or absent body is reported through the catch below, so
                            // polling continues.
                            if (resBody == null || resBody.Length == 0) throw _responseEmptyException;

                            // A body of two or more bytes holds a packet; a one-byte body means
                            // nothing new and lengthens the interval.
                            if (resBody.Length >= 2)
                            {
                                this.PollingInterval.Reset();

                                // The raw body is handed to OnReceived before unpacking, even when
                                // its packet turns out to be a repeat.
                                await OnReceived(resBody);

                                var packet = PushPacket.Unpack(resBody);

                                // A repeated packet id skips delivery, so messages from a packet
                                // the server sends again reach ReceiveMessages once.
                                if (_lastPacketId == null || _lastPacketId != packet.PacketId)
                                {
                                    this._lastPacketId = packet.PacketId;
                                    this.ReceiveMessages(packet.Messages);
                                }
                            }
                            else
                            {
                                this.PollingInterval.Increment();
                            }
                        }
                        catch (Exception ex)
                        {
                            this.OnError(ex);
                        }

                        // Next poll time is measured from when this poll began, not when it ended.
                        if (firstPolling)
                            _nextPolling = now + FirstInterval;
                        else
                            _nextPolling = now + this.PollingInterval.Current;
                    }
                    else
                    {
                        await Task.Delay(PollingDelay, ct).ConfigureAwait(false);
                    }

                    // Counts every active iteration, including the short waits when no poll was
                    // due.
                    this.PollingCount++;
                }
            }
        }

        public override async Task DisposeAsync()
        {
            lock(_connected)
            {
                _isConnected = false;
            }

            // Cancelling the loop's token stops polling and ends any pending WaitConnectAsync.
            _defaultCts.Cancel();

            await base.DisposeAsync();

            // Waits for the polling loop to finish through the token's With helper after the base
            // disposal.
            await _defaultCts.Token.With(_loop);
        }
    }

    public static class UpdatableExtensions
    {
        /// <summary>
        /// Milliseconds between updates, about 30 per second.
        /// </summary>
        const int DefaultInterval = 33;

        public static async Task Start(this IUpdatable obj, int updateIntervalMilliseconds = DefaultInterval)
        {
            bool disposed = false;

            // The flag is only read between updates, so after Disposed fires the loop ends once
            // the current delay completes.
            obj.Disposed += () =>
            {
                disposed = true;
            };

            while (!disposed)
            {
                obj.Update();

                await Task.Delay(updateIntervalMilliseconds);
            }
        }
    }
}
