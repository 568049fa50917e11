/*
 * Wraps a message receiver in a sequenced channel and keeps each locally handled message in step
 * with a network session, so that peers agree on order, timing and responses. The channel handler
 * records a type hash for each sequence number, then waits on per-sequence completion sources
 * before running or answering a message. The network callbacks wired in SubscribeChannelAdapterApi
 * complete those same sources: sync, prompt, final responses and the remote hash. Both sides meet
 * in the shared MessageBuffer. Build the adapter first, then call StartChannelAsync; messages for
 * sequence numbers the peer has already passed are caught up through the history request.
 */
using GeneratedCommon.Rts.Channels;
using GeneratedCommon.RtsClient.Channels;
using WelneLio;
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using TaskLibrary.Channels;
using SystemAsync;
using GeneratedCommon.Collections;
using GeneratedCommon.Logging;

namespace GeneratedCommon.Rts.Channels
{

    /// <summary>
    /// Pairs a local channel of TMessage with the network protocol for one address in one room, and
    /// yields the mapped response for each responsive message.
    /// </summary>
    public class ChannelAdapter<TMessage, TResponse>
    {
        private ILogger _logger;

        private readonly NetworkClient _client;

        public int Address { get; }

        public int RoomId { get; }

        internal IReceiver<Holder<TMessage>, OptionalHolder<TResponse>> Channel { get; }

        public ShoutMessageApi Shout { get; }

        /// <summary>
        /// Builds the channel at once, so messages can queue before StartChannelAsync sends the
        /// ready signal to the network.
        /// </summary>
        internal ChannelAdapter(int address, int roomId, NetworkClient client, IReceiver<Holder<TMessage>, OptionalHolder<TResponse>> receiver, ShoutMessageApi shout, ILogger logger = null)
        {
            _logger = logger;
            Address = address;
            RoomId = roomId;
            // Network errors are only logged here; the channel keeps running.
            client.Error.Subscribe(e =>
            {
                _logger?.Error($"{RoomId}_{Address}_error network, ex: {e.Exception}");
            });
            _client = client;
            Channel = SubscribeChannel(receiver);
            Shout = shout;
        }

        /// <summary>
        /// Registers the network callbacks and announces readiness; returns when the ready call and
        /// any history request have been started.
        /// </summary>
        public Task StartChannelAsync()
        {
            return SubscribeChannelAdapterApi(_client);
        }

        /// <summary>
        /// Creates the channel whose handler routes each message by its interfaces: synchronous
        /// first, then responsive or plain. It returns default(TResponse) when handling throws or
        /// for a plain message.
        /// </summary>
        private IReceiver<Holder<TMessage>, OptionalHolder<TResponse>> SubscribeChannel(IReceiver<Holder<TMessage>, OptionalHolder<TResponse>> receiver)
        {
            var channel = new Channel<Holder<TMessage>, OptionalHolder<TResponse>>();

            // One table per channel, shared by the system-message callback and every handler call
            // through the closure.
            var responseBuffers = ResponseBufferTable.Create();
            ((ISystemMessageSender)channel).SubscribeSystemMessage(sm =>
            {
                {
                    // Begin and End update the buffer table before the system message reaches the
                    // receiver, so the receiver never sees a begin before its buffer exists.
                    if (sm is BeginBufferedDistribution bbd)
                        responseBuffers.Begin(bbd.MessageType);
                }
                {
                    if (sm is EndBufferedDistribution ebd)
                        responseBuffers.End(ebd.MessageType);
                }
                receiver.ReceiveSystemMessage(sm);
            });

            channel.SetHandler(async (m, ct) =>
            {
                // The sequence number is read at the start of the handler; all buffer lookups
                // below are keyed by it.
                var sequenceNumber = channel.SequenceNumber;
                var distributiveMessage = m.FirstElement;

                try
                {
                    _logger?.Trace($"{RoomId}_{Address}_ch seq: {sequenceNumber}, begin: {m}");

                    // Messages without a type id hash as 0, so two such messages at one sequence
                    // always match.
                    var hashCode = (distributiveMessage as ITypeIdentifier)?.TypeId ?? 0;
                    _logger?.Trace($"hash seq: {sequenceNumber}, hash: {hashCode}, message: {m}");
                    // Records the local hash; if the remote hash for this sequence was already
                    // stored and differs, this throws, and the catch below logs it and returns the
                    // default response.
                    _messageBuffer.SetHash(sequenceNumber, hashCode, false);
                    ct.ThrowIfCancellationRequested();

                    // A message can be both synchronous and responsive; it then waits for the
                    // remote sync before the responsive path runs.
                    if (distributiveMessage is ISynchronousMessage)
                    {
                        _logger?.Trace($"{RoomId}_{Address}_ch seq: {sequenceNumber}, handle synchronous message");
                        await HandleSynchronousMessage(sequenceNumber);
                    }

                    if (distributiveMessage is IResponsiveMessage)
                    {
                        _logger?.Trace($"{RoomId}_{Address}_ch seq: {sequenceNumber}, handle responsive message");
                        return await HandleResponsiveMessage(receiver, m, responseBuffers, ct, sequenceNumber);
                    }
                    else
                    {
                        _logger?.Trace($"{RoomId}_{Address}_ch seq: {sequenceNumber}, normal message");
                        await receiver.Receive(m, ct).ConfigureAwait(false);
                        _logger?.Trace($"{RoomId}_{Address}_ch seq: {sequenceNumber}, end {m}");
                    }
                }
                catch (Exception ex)
                {
                    // Any failure, including cancellation from ct, is logged and turned into the
                    // default response instead of propagating.
                    _logger?.Error($"{RoomId}_{Address}_error seq: {sequenceNumber}, exc: {ex}");
                }

                return (OptionalHolder<TResponse>)default(TResponse);

            });

            // subscibe final
            channel.Completed.ContinueWith(_ =>
            {
                // Disposing the receiver is tied to channel completion, whether that completion
                // succeeds or fails.
                receiver.Dispose();
            });

            return channel;
        }

        /// <summary>
        /// Maps a message type to the buffer that is active between its BeginBufferedDistribution
        /// and EndBufferedDistribution. Create exists because a struct cannot set its dictionary in
        /// a parameterless constructor.
        /// </summary>
        private struct ResponseBufferTable
        {
            private Dictionary<Type, ResponseBuffer> _pools;

            private ResponseBufferTable(bool _)
            {
                _pools = new Dictionary<Type, ResponseBuffer>();
            }

            public static ResponseBufferTable Create()
            {
                return new ResponseBufferTable(false);
            }

            /// <summary>
            /// A second Begin for the same type drops the old buffer and starts an empty one.
            /// </summary>
            public void Begin(Type messageType)
            {
                lock (_pools)
                {
                    if (_pools.TryGetValue(messageType, out var buffer))
                        buffer.Dispose();
                    _pools[messageType] = new ResponseBuffer();
                }
            }

            /// <summary>
            /// End for a type with no open buffer does nothing.
            /// </summary>
            public void End(Type messageType)
            {
                lock (_pools)
                {
                    if (_pools.TryGetValue(messageType, out var buffer))
                    {
                        buffer.Dispose();
                        _pools.Remove(messageType);
                    }
                }
            }

            /// <summary>
            /// Returns null when no buffered distribution is open for the type; it reads without
            /// taking the lock that Begin and End use.
            /// </summary>
            public ResponseBuffer Get(Type messageType)
            {
                return _pools.TryGetValue(messageType, out var buffer) ? buffer : null;
            }
        }

        /// <summary>
        /// Holds the last message and response for one buffered type, so a repeated equal message
        /// can reuse the response instead of running the handler again.
        /// </summary>
        private class ResponseBuffer : IDisposable
        {
            private IReceiver<Holder<TMessage>, OptionalHolder<TResponse>> _receiver;
            private TMessage _message;
            private TResponse _response;

            internal void SetMessage(IReceiver<Holder<TMessage>, OptionalHolder<TResponse>> receiver, TMessage message)
            {
                _receiver = receiver;
                _message = message;
                _response = default(TResponse);
            }

            /// <summary>
            /// Sends the buffered message to its receiver with an already-cancelled token, so the
            /// receiver sees that pending message cancelled; cancellation is not thrown.
            /// </summary>
            internal async Task CancelMessage()
            {
                var cts = new CancellationTokenSource();
                cts.Cancel();

                await _receiver.Receive(_message, cts.Token).NoThrowOnCancel();
            }

            internal bool IsEqualMessageBuffered(TMessage message)
            {
                return EqualityComparer<TMessage>.Default.Equals(message, _message);
            }

            /// <summary>
            /// The argument is not used; any non-null stored response counts.
            /// </summary>
            internal bool HasResponse(TMessage message)
            {
                return _response != null;
            }

            internal TResponse Response => _response;

            /// <summary>
            /// Runs the receiver and stores its result unless the call was cancelled. In that case
            /// the response stored before is returned.
            /// </summary>
            internal async Task<OptionalHolder<TResponse>> HandleResponse(TMessage message, CancellationToken ct)
            {
                var result = await _receiver.Receive(message, ct).NoThrowOnCancel();
                if (!result.IsCanceled)
                    _response = result.Result.Value;
                return (OptionalHolder<TResponse>)_response;
            }

            /// <summary>
            /// Clears the message and response but keeps the receiver reference.
            /// </summary>
            public void Dispose()
            {
                _message = default(TMessage);
                _response = default(TResponse);
            }
        }

        /// <summary>
        /// Per-sequence state shared by the channel handler and the network callbacks. Entries grow
        /// on demand and are guarded by _sync.
        /// </summary>
        private class MessageBuffer
        {
            /// <summary>
            /// Tracks hash agreement for one sequence: the first side to report stores its hash,
            /// and the other side's report settles Success or Fail.
            /// </summary>
            private struct Entry
            {
                private enum State
                {
                    Start,
                    Local,
                    Remote,
                    Success,
                    Fail
                }

                private State _state;
                private int _hash;

                public MessageBufferItem Item;

                public bool IsInconsistent => _state == State.Fail;

                /// <summary>
                /// Example: local reports 5 and state becomes Local with hash 5. Then remote 5
                /// gives Success, while remote 7 gives Fail. A repeated report from the same side,
                /// or any report after Success or Fail, changes nothing.
                /// </summary>
                internal void SetHash(int hash, bool isRemote)
                {
                    if ((int)_state == (isRemote ? (int)State.Local : (int)State.Remote))
                    {
                        if (_hash == hash)
                        {
                            _state = State.Success;
                        }
                        else
                        {
                            _state = State.Fail;
                            // If no item exists yet, GetOrAdd later sees IsInconsistent and faults
                            // the new item instead.
                            Item?.OnInconsistency();
                        }
                    }
                    else
                    {
                        if (_state == State.Start)
                        {
                            _hash = hash;
                            _state = isRemote ? State.Remote : State.Local;
                        }
                    }
                }

                public override string ToString()
                {
                    return $"{_state} {_hash}";
                }
            }

            /// <summary>
            /// Completion sources for one sequence. Sync and Message form a rendezvous between the
            /// remote sync and local handling. Prompt and Response let the network ask for, and
            /// await, the local answer. Responses carries the final set for all peers.
            /// </summary>
            public class MessageBufferItem
            {

                public bool IsInconsistent { get; internal set; }

                private ValueTaskCompletionSource<Null> Sync;
                private ValueTaskCompletionSource<Null> Prompt;
                ValueTaskCompletionSource<MapItem<TResponse>[]> Responses;
                ValueTaskCompletionSource<Null> Message;
                ValueTaskCompletionSource<TResponse> Response;
                // Sync and Message are set and read together under this lock.
                private readonly object _sourceLock = new object();

                /// <summary>
                /// Called by the network sync callback; it releases the local handler and waits
                /// until that handler has reached the message.
                /// </summary>
                public ValueTask<Null> OnSync()
                {
                    lock (_sourceLock)
                    {
                        Sync.TrySetResult(null);
                        return Message.Task;
                    }
                }

                /// <summary>
                /// Releases the local handler to compute its answer and returns the task the
                /// network awaits for that answer.
                /// </summary>
                public ValueTask<TResponse> OnPrompt()
                {
                    Prompt.TrySetResult(null);
                    return Response.Task;
                }

                /// <summary>
                /// Final responses complete every wait, cancel the pending Message side and cancel
                /// any handler still running for this sequence.
                /// </summary>
                public void OnResponses(MapItem<TResponse>[] responses)
                {
                    Sync.TrySetResult(null);
                    Message.TrySetCanceled();
                    Prompt.TrySetResult(null);
                    Responses.TrySetResult(responses);
                    Cancel();
                }

                /// <summary>
                /// Faults every pending wait except Response with the same exception, then cancels
                /// the running handler.
                /// </summary>
                internal void OnInconsistency()
                {
                    IsInconsistent = true;
                    var ex = new InvalidOperationException("(A) todo: 例外の型、要検討。これ用の例外型を1個ちゃんと作った方がよさそう。");
                    Sync.TrySetException(ex);
                    Message.TrySetException(ex);
                    Prompt.TrySetException(ex);
                    Responses.TrySetException(ex);
                    Cancel();
                }

                /// <summary>
                /// Used when a later sequence's result arrives without an item here: it frees sync
                /// waiters and, if a prompt waiter already exists, cancels it.
                /// </summary>
                internal void OnError()
                {
                    Sync.TrySetResult(null);
                    Prompt.TrySetCanceled();
                    Cancel();
                }

                /// <summary>
                /// The linked source is stored in _cts so Cancel from OnResponses, OnInconsistency
                /// or OnError can stop the handler; a cancelled result cancels Response instead of
                /// completing it.
                /// </summary>
                internal async Task HandleResponse(TMessage m, AsyncFunc<TMessage, OptionalHolder<TResponse>> handler, CancellationToken ct)
                {
                    _cts = CancellationTokenSource.CreateLinkedTokenSource(ct);
                    ct = _cts.Token;
                    try
                    {
                        var result = await handler(m, ct).NoThrowOnCancel();
                        if (result.IsCanceled)
                        {
                            Response.TrySetCanceled();
                        }
                        else
                        {
                            var res = result.Result.Value;
                            Response.TrySetResult(res);
                        }
                    }
                    finally
                    {
                        // Exchange to null so that the cleanup here and Cancel never dispose the
                        // same source twice.
                        Interlocked.Exchange(ref _cts, null)?.Dispose();
                    }
                }

                internal void SetResponse(TResponse r)
                {
                    Response.TrySetResult(r);
                }

                private CancellationTokenSource _cts = new CancellationTokenSource();

                /// <summary>
                /// Only the first caller gets the source; later calls, and calls after
                /// HandleResponse has finished, do nothing.
                /// </summary>
                private void Cancel()
                {
                    var cts = Interlocked.Exchange(ref _cts, null);
                    if (cts != null)
                    {
                        cts.Cancel();
                        cts.Dispose();
                        cts = null;
                    }
                }

                public bool HasResponses => Responses.IsCompleted;

                /// <summary>
                /// Mirror of OnSync for the local side: it marks the message reached and waits for
                /// the remote sync.
                /// </summary>
                public ValueTask<Null> OnMessage()
                {
                    lock (_sourceLock)
                    {
                        Message.TrySetResult(null);
                        return Sync.Task;
                    }
                }

                public ValueTask<Null> WaitPrompt() => Prompt.Task;

                public ValueTask<MapItem<TResponse>[]> WaitResponses() => Responses.Task;
            }

            /// <summary>
            /// Holds a message task together with its cancellation token.
            /// </summary>
            public struct VTCS
            {
                public ValueTask<TMessage> Task { get; }
                public CancellationToken Token { get; }
                public VTCS(ValueTask<TMessage> task, CancellationToken token)
                {
                    Task = task;
                    Token = token;
                }
            }

            /// <summary>
            /// Entries are structs reached by ref, so SetHash and Item updates change the stored
            /// slot rather than a copy.
            /// </summary>
            private ResizableArray<Entry> _messages = new ResizableArray<Entry>(32);

            private object _sync = new object();

            /// <summary>
            /// Grows the array so that index sequenceNumber exists. For example, Count 10 and
            /// sequence 12 request 3 more slots.
            /// </summary>
            private void CheckSize(int sequenceNumber)
            {
                if (!(_messages.Count > sequenceNumber))
                {
                    _messages.Extend(sequenceNumber - _messages.Count + 1);
                }
            }

            public void SetHash(int sequenceNumber, int hash, bool isRemote)
            {
                lock (_sync)
                {
                    CheckSize(sequenceNumber);
                    ref var entry = ref _messages[sequenceNumber];
                    entry.SetHash(hash, isRemote);
                    // Thrown inside the lock after the state has already been set to Fail, so
                    // later lookups still see the inconsistency.
                    if (entry.IsInconsistent) throw new InvalidOperationException("(B) todo: 例外の型、要検討。これ用の例外型を1個ちゃんと作った方がよさそう。");
                }
            }

            /// <summary>
            /// Unlike GetOrAdd, this never creates an item. A missing item means this side has not
            /// seen the sequence, so every earlier item gets OnError to release its waiters, and
            /// null is returned.
            /// </summary>
            public MessageBufferItem Get(int sequenceNumber)
            {
                lock (_sync)
                {
                    CheckSize(sequenceNumber);

                    ref var entry = ref _messages[sequenceNumber];
                    if (entry.Item != null)
                    {
                        return entry.Item;
                    }
                    else
                    {
                        for (int index = 0; index < sequenceNumber; index++)
                        {
                            var e = _messages[index];
                            e.Item?.OnError();
                        }

                        return null;
                    }
                }
            }

            public MessageBufferItem GetOrAdd(int sequenceNumber)
            {
                lock (_sync)
                {

                    CheckSize(sequenceNumber);

                    ref var entry = ref _messages[sequenceNumber];
                    if (entry.Item == null)
                        entry.Item = new MessageBufferItem();

                    // Catches a mismatch recorded by SetHash before the item existed.
                    if (entry.IsInconsistent)
                        entry.Item.OnInconsistency();

                    return entry.Item;
                }
            }

            /// <summary>
            /// Marks sequences 0 through sequenceNumber as synced. The returned Message tasks are
            /// not awaited, so local handlers for these sequences do not block on sync.
            /// </summary>
            public void SetSynced(int sequenceNumber)
            {
                for (int i = 0; i <= sequenceNumber; i++)
                {
                    var item = GetOrAdd(i);

                    item.OnSync();
                }
            }

            /// <summary>
            /// Returns the highest index that has an item, or 0 when none exist.
            /// </summary>
            public int GetLatestSequenceNumber()
            {
                lock (_sync)
                {
                    int result = 0;
                    var full = _messages.Full;
                    var entries = full.Array;
                    for (int index = 0; index < full.Count; index++)
                    {
                        if (entries[index].Item != null)
                            result = index;
                    }

                    return result;
                }
            }

        }

        /// <summary>
        /// Shared by the channel handler and the network callbacks.
        /// </summary>
        private MessageBuffer _messageBuffer = new MessageBuffer();

        /// <summary>
        /// A lazily created TaskCompletionSource. A result set before anyone awaits is returned
        /// directly with no Task allocation. As a mutable struct it only works when used in place
        /// through a field, never through a copy.
        /// </summary>
        private struct ValueTaskCompletionSource<T>
        {
            bool _isInitialized;
            T _result;
            TaskCompletionSource<T> _tcs;

            /// <summary>
            /// Completes any waiting task and then drops it, so later reads return the stored
            /// result.
            /// </summary>
            public void TrySetResult(T result)
            {
                _result = result;
                _tcs?.TrySetResult(result);
                _tcs = null;
                _isInitialized = true;
            }

            /// <summary>
            /// Creates a source if none exists, so a later read of Task observes the fault.
            /// </summary>
            public void TrySetException(Exception exception)
            {
                _tcs = _tcs ?? new TaskCompletionSource<T>();
                _tcs.TrySetException(exception);
                _isInitialized = true;
            }

            /// <summary>
            /// Has an effect only when some reader has already created a source; otherwise a later
            /// read still gets a pending task.
            /// </summary>
            public void TrySetCanceled()
            {
                _tcs?.TrySetCanceled();
            }

            /// <summary>
            /// A first read creates a pending source. A completed source is collapsed into its
            /// result, and GetResult rethrows here if that source was faulted or cancelled.
            /// </summary>
            public ValueTask<T> Task
            {
                get
                {
                    if (!_isInitialized)
                    {
                        _tcs = new TaskCompletionSource<T>();
                        _isInitialized = true;
                        return new ValueTask<T>(_tcs.Task);
                    }
                    else if (_tcs == null)
                        return new ValueTask<T>(_result);
                    else if (_tcs.Task.IsCompleted)
                    {
                        _result = _tcs.Task.GetAwaiter().GetResult();
                        _tcs = null;
                        return new ValueTask<T>(_result);
                    }
                    else
                        return new ValueTask<T>(_tcs.Task);
                }
            }

            /// <summary>
            /// False until something has been set or read; after a read, true only once the source
            /// completes.
            /// </summary>
            public bool IsCompleted => _isInitialized ? (_tcs == null || _tcs.Task.IsCompleted) : false;
        }

        /// <summary>
        /// Waits until the remote sync for this sequence arrives or an earlier sequence is released
        /// by OnError or SetSynced.
        /// </summary>
        private async Task HandleSynchronousMessage(int localSequenceNumber)
        {
            var e = _messageBuffer.GetOrAdd(localSequenceNumber);
            _logger?.Trace($"{RoomId}_{Address}_chapi message session: {Address}, seq: {localSequenceNumber}");
            await e.OnMessage().ConfigureAwait(false);
        }

        /// <summary>
        /// Runs the local answer only when this address is the target and responses have not
        /// arrived yet. Every path then awaits the final responses and maps them back onto the
        /// message.
        /// </summary>
        private async Task<OptionalHolder<TResponse>> HandleResponsiveMessage(IReceiver<Holder<TMessage>, OptionalHolder<TResponse>> receiver, Holder<TMessage> m, ResponseBufferTable responseBuffers, CancellationToken ct, int seq)
        {
            var item = _messageBuffer.GetOrAdd(seq);
            // Picks the part of the message meant for this address.
            var responsiveMessage = m.GetResponsiveMessage(Address);

            var distributiveMessage = responsiveMessage as IDistributiveMessage;
            if (distributiveMessage != null && distributiveMessage.Address == Address && !item.HasResponses)
            {
                _logger?.Trace($"{RoomId}_{Address}_ch seq: {seq} wait prompt begin");
                // Blocks until the network prompt, so the answer is produced only when the peer
                // asks for it.
                await item.WaitPrompt().ConfigureAwait(false);
                _logger?.Trace($"{RoomId}_{Address}_ch seq: {seq} wait prompt end");

                // Buffering is active only between the Begin and End system messages for this
                // exact runtime type.
                var bufferedItem = responseBuffers.Get(responsiveMessage.GetType());
                if (bufferedItem != null)
                {
                    var cts = CancellationTokenSource.CreateLinkedTokenSource(ct);
                    try
                    {
                        // Responses may have arrived while waiting for the prompt; the linked
                        // token then starts cancelled, although only the new-message path below
                        // uses it.
                        if (item.HasResponses)
                        {
                            cts.Cancel();
                        }

                        if (bufferedItem.IsEqualMessageBuffered(responsiveMessage))
                        {
                            // Same message with a stored response: the receiver is told its
                            // pending message was cancelled, and the stored response is sent
                            // without running the handler.
                            if (bufferedItem.HasResponse(responsiveMessage))
                            {
                                await bufferedItem.CancelMessage();
                                item.SetResponse(bufferedItem.Response);
                            }
                            else
                            {
                                await item.HandleResponse(responsiveMessage, bufferedItem.HandleResponse, ct).ConfigureAwait(false);
                            }
                        }
                        else
                        {
                            // A different message replaces the buffered one, so the next equal
                            // message can reuse this response.
                            bufferedItem.SetMessage(receiver, responsiveMessage);
                            await item.HandleResponse(responsiveMessage, bufferedItem.HandleResponse, cts.Token).ConfigureAwait(false);
                        }
                    }
                    finally
                    {
                        cts?.Dispose();
                    }
                }
                else
                {
                    // Without buffering, the receiver is called directly, under the link to the
                    // handler's token.
                    await item.HandleResponse(responsiveMessage, (message, token) => receiver.Receive(message, token), ct).ConfigureAwait(false);
                }
            }

            // Throws if the item was faulted by an inconsistency; the channel handler's catch then
            // logs it.
            var responses = await item.WaitResponses().ConfigureAwait(false);
            _logger?.Trace($"aaa {RoomId}_{Address}_ch seq: {seq}, reslen: {responses?.Length} res: {string.Join(",", responses.Select(x => x.ToString()).ToArray())} responsive message");

            var result = Map.MakeResponse<TMessage, TResponse>(responses, m);
            return result;
        }

        /// <summary>
        /// A missing map item reads as default(TResponse).
        /// </summary>
        private static TResponse GetValueOrDefault(MapItem<TResponse> r)
        {
            return r != null ? r.Value : default(TResponse);
        }

        /// <summary>
        /// A missing map item counts as valid; a present one is valid only if it has a value.
        /// </summary>
        private static bool GetValidOrDefault(MapItem<TResponse> r) => r == null || r.HasValue;

        /// <summary>
        /// Catches up from seq to maxSeq: sync waits are released first, then each returned
        /// response set is applied. Errors, including a failed request surfacing through t.Result,
        /// are only logged.
        /// </summary>
        private void GetHistory(int roomId, int address, DelegateChannelAdapterApi<TResponse> channelAdapter, int seq, int maxSeq)
        {
            _messageBuffer.SetSynced(maxSeq);

            _logger?.Trace($"{roomId}_{address}_chapi get history req {seq}-{maxSeq}");
            channelAdapter.GetHistoryAsync(seq).ContinueWith(t =>
            {
                try
                {
                    var res = t.Result;
                    _logger?.Trace($"{roomId}_{address}_chapi get history res {seq}-{maxSeq} {res.Count()}");

                    foreach (var v in res)
                    {
                        _logger?.Trace($"{roomId}_{address}_chapi res* {v.SequenceNumber} / {string.Join(", ", v.Items?.Select(x => $"{x.PeerId} {x.Value}")?.ToArray() ?? Enumerable.Empty<string>().ToArray())}");
                        var item = _messageBuffer.GetOrAdd(v.SequenceNumber);
                        item.OnResponses(v.Items);
                    }
                }
                catch (Exception ex)
                {
                    _logger?.Error($"{roomId}_{address}_chapi error on get history " + ex);
                }
            });
        }

        private async Task SubscribeChannelAdapterApi(NetworkClient client)
        {
            // Declared before construction so the result callback can pass the adapter on to
            // GetHistory.
            DelegateChannelAdapterApi<TResponse> channelAdapter = null;
            channelAdapter = new DelegateChannelAdapterApi<TResponse>(
                client,
                seq =>
                {
                    _logger?.Trace($"{RoomId}_{Address}_chapi sync session: {client.SessionToken}, seq: {seq}");
                    // Sync callback: completes after the local handler reaches this sequence.
                    return _messageBuffer.GetOrAdd(seq).OnSync().AsTask();
                },
                seq =>
                {
                    _logger?.Trace($"{RoomId}_{Address}_chapi prompt session: {client.SessionToken}, seq: {seq}");
                    // Prompt callback: completes with the local answer for this sequence.
                    return _messageBuffer.GetOrAdd(seq).OnPrompt().AsTask();
                },
                res =>
                {
                    _logger?.Trace($"{RoomId}_{Address}_chapi result session: {client.SessionToken}, seq: {res.SequenceNumber} / {string.Join(", ", res.Items.Select(x => $"({x.PeerId} {x.Value} {x.HasValue})").ToArray())}");
                    // A result for a sequence this side has no item for means it fell behind; Get
                    // releases earlier items, and the missing range is then fetched.
                    var item = _messageBuffer.Get(res.SequenceNumber);
                    if (item != null)
                        item.OnResponses(res.Items);
                    else
                    {
                        GetHistory(RoomId, Address, channelAdapter, _messageBuffer.GetLatestSequenceNumber(), res.SequenceNumber);
                    }
                },
                seq =>
                {
                    // The remote hash is checked against the local one; on mismatch SetHash throws
                    // into the network callback.
                    _messageBuffer.SetHash(seq.SequenceNumber, seq.HashCode, true);
                }
            );
            _logger?.Trace($"{RoomId}_{Address}_chapi send channel ready: {client.SessionToken}");

            // The returned value is the peer's highest sequence; above 0, the whole range from 0
            // is requested as history.
            var maxSeq = await channelAdapter.SendReadyAsync();
            if (maxSeq > 0)
            {
                GetHistory(RoomId, Address, channelAdapter, 0, maxSeq);
            }
        }

        /// <summary>
        /// Starts the task at once and hands it to the async-void overload.
        /// </summary>
        private void Fire(Func<Task> startTask)
        {
            Fire(startTask());
        }

        /// <summary>
        /// Observes a task without rethrowing: a failure is captured through the continuation,
        /// unwrapped from AggregateException to its first inner exception, and logged. A null task
        /// is ignored.
        /// </summary>
        private async void Fire(Task task)
        {
            Exception ex = null;
            try
            {
                if (task != null)
                    await task.ContinueWith(t => ex = t.Exception).ConfigureAwait(false);
            }
            catch (Exception e)
            {
                ex = e;
            }
            if (ex != null)
            {
                if (ex is AggregateException aex) ex = aex.InnerException;
                _logger?.Error($"{RoomId}_{Address}_error " + ex);
            }
        }
    }
}
