/*
 * Wraps another sender so that the handler it registers runs on a chosen SynchronizationContext,
 * defaulting to the one current when the wrapper is built. Registration goes straight to the inner
 * sender; the wrapper keeps no handler state of its own.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using SystemAsync;

namespace TaskLibrary.Channels
{
    public class DispatcherChannel<TMessage, TResponse> : IMessageSender<TMessage, TResponse>
    {
        private readonly IMessageSender<TMessage, TResponse> _inner;
        private readonly SynchronizationContext _context;

        /// <summary>
        /// チャンネルを作成する
        /// </summary>
        /// <param name="sender">送信先チャンネル</param>
        /// <param name="context">ディスパッチ先コンテキスト</param>
        public DispatcherChannel(IMessageSender<TMessage, TResponse> sender,
            SynchronizationContext context = null)
        {
            // The context is captured at construction, not per message, so build the wrapper on
            // the thread whose context should run the handler.
            _context = context ?? SynchronizationContext.Current;
            _inner = sender;
        }

        /// <summary>
        /// ハンドラーを設定する
        /// </summary>
        /// <param name="handler">ハンドラー</param>
        /// <returns>登録解除用の Purgeable オブジェクト</returns>
        public IDisposable SetHandler(AsyncFunc<TMessage, TResponse> handler)
        {
            return _inner.SetHandler(async (message, ct) =>
            {
                var res = await _context.PostIfNotCurrentAsync(() => handler(message, ct))
                    .ConfigureAwait(false);

                await Task.Delay(1).ConfigureAwait(false);
                return res;
            });
        }
    }
}
