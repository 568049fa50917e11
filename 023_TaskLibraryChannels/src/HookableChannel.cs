/*
 * Extends the channel with a list of post-handlers that receive each message, its response and its
 * sequence number after the main handler returns. Subscriptions add to and remove from the list,
 * InvocationMode decides how the list is invoked, and Dispose tears down the base channel before
 * the list.
 */
using System;
using System.Reactive.Disposables;
using System.Threading;
using System.Threading.Tasks;
using SystemAsync;

namespace TaskLibrary.Channels
{
    /// <summary>
    /// フックが可能なチャンネル
    /// 事前ハンドラー、事後ハンドラーを登録可能
    /// </summary>
    /// <typeparam name="TMessage">メッセージの型</typeparam>
    /// <typeparam name="TResponse">レスポンスの型</typeparam>
    public class HookableChannel<TMessage, TResponse> : Channel<TMessage, TResponse>
    {
        private AsyncActionList<MessageResult<TMessage, TResponse>> _postHandlers;

        /// <summary>
        /// ハンドラーの呼び出し方を取得する
        /// </summary>
        public InvocationMode InvocationMode { get; }

        /// <summary>
        /// フックが可能なチャンネルを作成する
        /// </summary>
        /// <param name="mode">事後ハンドラ呼び出し方</param>
        public HookableChannel(InvocationMode mode = InvocationMode.Parallel)
        {
            InvocationMode = mode;
        }

        /// <summary>
        /// ハンドラー後の処理
        /// </summary>
        /// <param name="message">メッセージ</param>
        /// <param name="response">レスポンス</param>
        /// <param name="ct">キャンセレーショントークン</param>
        /// <returns>タスク</returns>
        protected override Task AfterHandle(TMessage message, TResponse response, CancellationToken ct)
        {
            // Reading the field into a local once means the HasAny check and the invocation use
            // the same list value; when the list is empty no MessageResult is built.
            var list = _postHandlers;
            return list.HasAny
                ? list.InvokeAsync(InvocationMode, new MessageResult<TMessage, TResponse>(SequenceNumber, message,
                    response), ct)
                : Task.CompletedTask;
        }

        /// <summary>
        /// 事後ハンドラーを追加する
        /// </summary>
        /// <param name="handler">ハンドラー</param>
        /// <returns>登録解除用の Purgeable オブジェクト</returns>
        public IDisposable Subscribe(AsyncAction<MessageResult<TMessage, TResponse>> handler)
        {
            _postHandlers.Add(handler);
            return Disposable.Create(() => _postHandlers.Remove(handler));
        }

        /// <summary>
        /// リソースを解放する
        /// </summary>
        public override void Dispose()
        {
            // Base disposal completes Completed and clears the main and system handlers before the
            // post-handlers are disposed.
            base.Dispose();

            _postHandlers.Dispose();
        }
    }
}
