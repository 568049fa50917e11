/*
 * Single-handler message channel: Receive bumps a per-instance sequence number, runs the one
 * registered async handler, then awaits the AfterHandle hook before returning the response. System
 * messages go to a separate multicast delegate, and Dispose completes the Completed task and drops
 * both handler slots. Subclasses change behavior by overriding Handle and AfterHandle.
 */
using System;
using System.Reactive.Disposables;
using System.Threading;
using System.Threading.Tasks;
using SystemAsync;

namespace TaskLibrary.Channels
{
    /// <summary>
    /// IReceiver チャンネル
    /// </summary>
    public class Channel<TMessage, TResponse> : IReceiver<TMessage, TResponse>, IDisposable, ISystemMessageReceiver,
        IMessageReceiver<TMessage, TResponse>, ISender<TMessage, TResponse>, ISystemMessageSender,
        IMessageSender<TMessage, TResponse>
    {
        private AsyncFunc<TMessage, TResponse> _mainHandler;
        
        private Action<SystemMessage> _systemHandlers;

        /// <summary>
        /// メッセージを受信
        /// </summary>
        /// <param name="message">メッセージ</param>
        /// <param name="ct">キャンセレーショントークン</param>
        /// <returns>レスポンス</returns>
        public async Task<TResponse> Receive(TMessage message, CancellationToken ct)
        {
            // Incremented before the handler runs, so the first message is handled with
            // SequenceNumber 1.
            SequenceNumber++;

            var res = await Handle(message, ct);
            
            // The response is returned only after AfterHandle completes, so post-processing
            // finishes before the caller gets the result; an exception from either step reaches
            // the caller.
            await AfterHandle(message, res, ct);

            return res;
        }

        /// <summary>
        /// メッセージ受信時のシーケンス番号 (初期値は 0)
        /// </summary>
        public int SequenceNumber { get; private set; }

        /// <summary>
        /// One completed task per closed generic type, reused whenever no handler is set, so an
        /// unhandled message yields default(TResponse) without allocating.
        /// </summary>
        private static readonly Task<TResponse> _default = Task.FromResult(default(TResponse));

        /// <summary>
        /// 受信したメッセージを処理する
        /// </summary>
        /// <param name="message">メッセージ</param>
        /// <param name="ct">キャンセレーショントークン</param>
        /// <returns>レスポンス</returns>
        protected virtual Task<TResponse> Handle(TMessage message, CancellationToken ct)
        {
            return _mainHandler?.Invoke(message, ct) ?? _default;
        }

        /// <summary>
        /// ハンドラー後の処理
        /// </summary>
        /// <param name="message">メッセージ</param>
        /// <param name="response">レスポンス</param>
        /// <param name="ct">キャンセレーショントークン</param>
        /// <returns>タスク</returns>
        protected virtual Task AfterHandle(TMessage message, TResponse response, CancellationToken ct)
        {
            return Task.CompletedTask;
        }
        
        /// <summary>
        /// ハンドラーを設定する
        /// </summary>
        /// <param name="handler">ハンドラー</param>
        /// <returns>登録解除用の Purgeable オブジェクト</returns>
        public IDisposable SetHandler(AsyncFunc<TMessage, TResponse> handler)
        {
            _mainHandler = handler;
            // Only one main handler exists; a later call replaces the earlier handler rather than
            // adding to it.
            return Disposable.Create(() => _mainHandler = null);
        }
        
        /// <summary>
        /// システムメッセージを受け取る
        /// </summary>
        /// <param name="message">システムメッセージ</param>
        public void ReceiveSystemMessage(SystemMessage message)
        {
            _systemHandlers?.Invoke(message);
        }
        
        /// <summary>
        /// システムメッセージのハンドラーを設定する
        /// </summary>
        /// <param name="handler">ハンドラー</param>
        /// <returns>登録解除用の Purgeable オブジェクト</returns>
        public IDisposable SubscribeSystemMessage(Action<SystemMessage> handler)
        {
            _systemHandlers += handler;
            // Handlers are combined into one multicast delegate and invoked in subscription order;
            // subscribing the same delegate twice makes it run twice, and each dispose removes one
            // occurrence.
            return Disposable.Create(() => _systemHandlers -= handler);
        }

        private TaskCompletionSource<object> _completed = new TaskCompletionSource<object>();
        
        /// <summary>
        /// チャンネルが破棄されたかどうかを示すタスク
        /// </summary>
        public Task Completed => _completed.Task;

        /// <summary>
        /// リソースを解放する
        /// </summary>
        public virtual void Dispose()
        {
            // TrySetResult keeps repeated Dispose calls from throwing, and Completed finishes
            // before the handlers are cleared.
            _completed.TrySetResult(null);
            
            _mainHandler = null;
            _systemHandlers = null;
        }
    }
}
