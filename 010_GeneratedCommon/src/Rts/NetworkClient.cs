/*
 * Base for a real-time client that runs typed RPCs and dispatches server pushes. Subclasses supply
 * the transport: waiting for the connection, joining, and sending raw bytes per op code. They feed
 * received pushes and failures back through ReceiveMessages, OnReceived and OnError. SendAsync
 * waits for the connection, serializes the request with the injected serializer factory, sends it,
 * deserializes the reply to the requested type and retries according to RetryMax. Push handlers,
 * Received observers and Error observers are posted to the synchronization context captured at
 * construction, and the HandlingMethod an Error observer chooses decides whether the client
 * suspends, ignores the error or disposes itself.
 */
using GeneratedCommon.Api;
using GeneratedCommon.Serialization;
using GeneratedCommon.Tasks;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;
using SystemAsync;
using IAsyncDisposable = SystemAsync.IAsyncDisposable;

namespace GeneratedCommon.Rts
{
    public abstract class NetworkClient : IAsyncDisposable
    {
        /// <summary>
        /// Awaited once at the start of the object-typed SendAsync, before any attempt; every
        /// generic overload routes through that method, so no send starts until this completes.
        /// </summary>
        public abstract Task WaitConnectAsync(CancellationToken ct);

        /// <summary>
        /// 接続開始
        /// </summary>
        /// <param name="authToken">認証トークン</param>
        /// <param name="ct">キャンセルトークン</param>
        public abstract Task Join(byte[] authToken, CancellationToken ct = default);

        /// <summary>
        /// Transport primitive that sends already-serialized bytes under opCode and returns the raw
        /// reply bytes; the private overload below deserializes them.
        /// </summary>
        protected abstract Task<byte[]> SendAsyncInternal(byte opCode, byte[] req, CancellationToken ct, IProgress<float> reportProgress);

        /// <summary>
        /// Pairs the type a push body is deserialized into with the callback that receives it;
        /// entries are stored per op code in _handlerTable.
        /// </summary>
        struct HandlerInfo
        {
            public HandlerInfo(Type message, PushMessageHandler handler)
            {
                Message = message;
                Handler = handler;
            }

            public Type Message { get; }
            public PushMessageHandler Handler { get; }
        }

        readonly SynchronizationContext _sync;
        /// <summary>
        /// Holds one entry per op code, so registering the same code again overwrites the previous
        /// handler.
        /// </summary>
        Dictionary<byte, HandlerInfo> _handlerTable = new Dictionary<byte, HandlerInfo>();
        ISerializerFactory _serializer;
        protected NetworkClient(ISerializerFactory serializer, SynchronizationContext sync = null)
        {
            // When no context is passed, the one current on the constructing thread is captured,
            // and push handlers, Received and Error callbacks are later posted to it.
            _sync = sync ?? SynchronizationContext.Current;
            _serializer = serializer;
        }

        /// <summary>エラーチェック</summary>
        public Func<object, Exception> CheckError { get; set; }

        /// <summary>最大リトライ回数</summary>
        public int RetryMax { get; set; }

        /// <summary>
        /// セッショントークン
        /// </summary>
        public virtual SessionToken SessionToken { get; set; }

        /// <summary>
        /// RPC呼び出し
        /// </summary>
        /// <param name="opCode">RPCの識別コード</param>
        /// <param name="req">パラメータ</param>
        /// <param name="reqType">reqの型</param>
        /// <param name="resType">レスポンスの型。たいてい戻り値と同じにしておく</param>
        /// <param name="cancel">キャンセルトークン</param>
        /// <param name="reportProgress">進捗報告用の</param>
        /// <returns>戻り値</returns>
        async public Task<object> SendAsync(byte opCode, object req, Type reqType, Type resType, CancellationToken cancel = default(CancellationToken), IProgress<float> reportProgress = null)
        {
            Exception exception = null;
            await WaitConnectAsync(cancel);

            // Runs RetryMax + 1 attempts in total, back to back with no delay; for example,
            // RetryMax = 2 gives three tries. Only the last failure is kept and thrown.
            for (int retlyMax = RetryMax + 1; retlyMax > 0; retlyMax--)
            {
                try
                {
                    var resp = await SendAsyncInternal(opCode, req, reqType, resType, cancel, reportProgress).ConfigureAwait(false);
                    object res = resp;
                    // CheckError inspects the deserialized response, and a non-null result marks
                    // the attempt as failed so it is retried. With no CheckError set, any response
                    // that deserializes counts as success.
                    exception = CheckError?.Invoke(res);
                    if (exception == null)
                    {
                        return resp;
                    }
                }
                catch (Exception ex)
                {
                    // Any exception, including one from cancellation or deserialization, counts as
                    // a failed attempt, and the loop tries again.
                    exception = ex;
                }
            }
            throw exception;
        }

        async private Task<object> SendAsyncInternal(byte opCode, object req, Type reqType, Type resType, CancellationToken ct, IProgress<float> reportProgress)
        {
            // Request and response go through the same serializer factory; resType decides what
            // the raw reply bytes become.
            var payload = _serializer.SerializeToBytes(req);
            var raw = await SendAsyncInternal(opCode, payload, ct, reportProgress).ConfigureAwait(false);
            var res = _serializer.DeserializeFromBytes(raw, resType);
            return res;
        }

        /// <summary>
        /// サーバーから一時的に受信を止められている場合はtrue
        /// </summary>
        protected bool IsSuspended { get; private set; }

        /// <summary>
        /// 中断する場合の処理を定義可能
        /// </summary>
        public virtual void Suspend() { IsSuspended = true; }

        /// <summary>
        /// 再開する場合の処理を定義可能
        /// </summary>
        public virtual void Resume() { IsSuspended = false; }

        /// <summary>
        /// 終了時の処理を定義可能
        /// </summary>
        public virtual Task DisposeAsync()
        {
            // _Error is evaluated as the post argument before the field is cleared below, so the
            // subject is still disposed. Afterwards Error returns null, and OnError's
            // null-conditional call skips notification.
            _sync.PostIfNotCurrent(x => x?.Dispose(), _Error);
            _Error = null;
            // Returns an already completed task, so callers do not wait for the posted disposal.
            return Task.FromResult(false);
        }

        /// <summary>
        /// リクエスト送信
        /// </summary>
        /// <typeparam name="TRequest">リクエストの型</typeparam>
        /// <typeparam name="TResponse">レスポンスの型</typeparam>
        /// <param name="opCode">RPCのオペレーションコード</param>
        /// <param name="req">リクエストの値</param>
        /// <param name="ct">RPCキャンセルトークン</param>
        /// <param name="progress">進捗報告用インスタンス</param>
        /// <returns>レスポンスの値</returns>
        public async Task<TResponse> SendAsync<TRequest, TResponse>(byte opCode, TRequest req, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null)
        {
            // The boxed result is cast directly to TResponse, so the type passed as resType and
            // TResponse must agree.
            return (TResponse)(await SendAsync(
                opCode,
                req,
                typeof(TRequest),
                typeof(TResponse),
                ct,
                progress).ConfigureAwait(false));
        }
        /// <summary>
        /// These overloads fill the missing request or response side with Null, so every call takes
        /// the same serialize, send and retry path.
        /// </summary>
        public Task<TResponse> SendAsync<TResponse>(byte opCode, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null)
            => SendAsync<Null, TResponse>(opCode, null, ct, progress);

        public Task<Null> SendAsync<TRequest>(byte opCode, TRequest req, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null)
            => SendAsync<TRequest, Null>(opCode, req, ct, progress);
        public Task SendAsync(byte opCode, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null)
            => SendAsync<Null, Null>(opCode, null, ct, progress);


        /// <summary>
        /// サーバー側からのプッシュメッセージを受信した場合に呼び出されます
        /// </summary>
        /// <param name="messages">プッシュメッセージ一覧</param>
        protected void ReceiveMessages(IEnumerable<PushMessage> messages)
        {
            // With no handlers registered, the whole batch is skipped without deserializing
            // anything.
            if (!_handlerTable.Any())
                return;

            foreach (var message in messages)
            {
                HandlerInfo info;
                // Pushes whose op code has no registered handler are dropped.
                if (!_handlerTable.TryGetValue(message.OpCode, out info))
                    continue;

                // Deserialization runs on the calling thread, and only the handler invocation is
                // posted. Because info and m are declared inside the loop, each posted lambda
                // keeps its own message.
                var m = _serializer.DeserializeFromBytes(message.Body, info.Message);

                _sync.PostIfNotCurrent(() => info.Handler(message.OpCode, m));
            }
        }

        /// <summary>
        /// Eventに対してハンドルする場合に呼び出します
        /// </summary>
        /// <typeparam name="TMessage">受信対象型</typeparam>
        /// <param name="eventCode">イベントコード</param>
        /// <param name="handler">受信時に呼ばれるハンドラ</param>
        /// <returns>破棄用インスタンス</returns>
        public IDisposable AddEventReceivedHandler<TMessage>(byte eventCode, Action<TMessage> handler)
        {
            // Wraps the handler so the deserialized object is cast back to TMessage, the same type
            // recorded in HandlerInfo for deserialization.
            _handlerTable[eventCode] = new HandlerInfo(typeof(TMessage), (op, message) => handler((TMessage)message));

            // Disposal removes the entry by code, so it removes whichever handler holds eventCode
            // at that moment.
            return Disposable.Create(() => _handlerTable.Remove(eventCode));
        }

        /// <summary>
        /// For payloadless events the body is deserialized as Null and then discarded.
        /// </summary>
        public IDisposable AddEventReceivedHandler(byte eventCode, Action handler) => AddEventReceivedHandler<Null>(eventCode, _ => handler());

        /// <summary>
        /// Push通知をすべて監視するハンドラ
        /// </summary>
        /// <returns>メッセージ列</returns>
        public IObservable<byte[]> Received { get { return _Received; } }

        Subject<byte[]> _Received = new Subject<byte[]>();
        /// <summary>
        /// Push通知を受信したときに呼び出されるハンドラ
        /// </summary>
        /// <param name="message">受信したメッセージ</param>
        async protected Task OnReceived(byte[] message)
        {
            // Skips posting when nobody is subscribed; otherwise the bytes reach the observers
            // through the captured context.
            if (_Received.HasObservers)
            {
                await _sync.PostIfNotCurrentAsync(x => _Received.OnNext(x), message).ConfigureAwait(false);
            }
        }

        Subject<ErrorEventArgs> _Error = new Subject<ErrorEventArgs>();
        /// <summary>
        /// ネットワークエラーをすべて監視するハンドラ
        /// </summary>
        /// <returns>エラー引数列</returns>
        public IObservable<ErrorEventArgs> Error { get { return _Error; } }

        /// <summary>
        /// <see cref="GeneratedCommon.Rts.NetworkClient.Error"/>で通知される引数。
        /// ErrorHandlingMethodを指定すると挙動を変更できます
        /// </summary>
        public class ErrorEventArgs
        {
            public Exception Exception { get; }
            /// <summary>
            /// どのように挙動させるか
            /// </summary>
            public ErrorHandlingMethod HandlingMethod { get; set; }

            internal ErrorEventArgs(Exception exception)
            {
                Exception = exception;
            }
        }

        /// <summary>
        /// Suspend is the first member and therefore the default value, so when no observer changes
        /// HandlingMethod, OnError calls Suspend.
        /// </summary>
        public enum ErrorHandlingMethod
        {
            /// <summary>
            /// ひとまず読み取りを止め、何かしらの復旧処理を挟み、Resumeを呼び出して復帰させる
            /// </summary>
            Suspend,
            /// <summary>
            /// 無視して読み取りを続行。ただしクラスとしてこの挙動をサポートしていない場合があります。
            /// </summary>
            Ignore,
            /// <summary>
            /// 止める。
            /// </summary>
            Stop
        }

        /// <summary>
        /// エラー検出時に呼ばれます。
        /// 通知と同時に
        /// <see cref="GeneratedCommon.Rts.NetworkClient.Error"/>
        /// も呼ばれます
        /// </summary>
        /// <param name="ex">エラー</param>
        protected void OnError(Exception ex)
        {
            // A new args object is created for each error, so an observer's HandlingMethod choice
            // applies only to this error.
            var e = new ErrorEventArgs(ex);
            // HandlingMethod is read on the sync context after the observers have run, so their
            // choice applies whether the post runs at once or is queued.
            _sync.PostIfNotCurrent(x =>
            {
                _Error?.OnNext(x);
                switch (x.HandlingMethod)
                {
                    case ErrorHandlingMethod.Suspend:
                        Suspend();
                        break;
                    case ErrorHandlingMethod.Ignore:
                        break;
                    case ErrorHandlingMethod.Stop:
                        // Stop disposes the client without awaiting the returned task.
                        DisposeAsync().FireAndForget();
                        break;
                }
            }, e);
        }

        public ApplicationErrorHandler ErrorHandler { get; set; }

    }
}
