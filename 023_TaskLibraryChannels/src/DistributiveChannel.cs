/*
 * Routes Holder-wrapped messages to per-address handlers: the constructor installs one handler on
 * the inner sender that reads each message's address through IDistributiveMessage and calls the
 * matching registered handler. A holder carrying an array is dispatched element by element and
 * reassembled in the same order; a single value gets a single lookup. DistributedChannel exposes
 * one address as an ordinary IMessageSender, and Holder.Convert upcasts a holder's contents.
 */
using System;
using System.Reactive.Disposables;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using SystemAsync;
using WelneLio;

namespace TaskLibrary.Channels
{
    /// <summary>
    /// 分配チャンネル
    /// メッセージの配列を受け取り、分配して返す
    /// アドレスによって返却するハンドラーを LUT で切り替え可能
    /// </summary>
    /// <typeparam name="TMessage">配列要素の型</typeparam>
    /// <typeparam name="TResponse">配列要素の型</typeparam>
    public class DistributiveChannel<TMessage, TResponse> : IDisposable
    {
        private readonly IMessageSender<Holder<TMessage>, Holder<TResponse>> _inner;

        private readonly Dictionary<int, AsyncFunc<TMessage, TResponse>> _handlers =
            new Dictionary<int, AsyncFunc<TMessage, TResponse>>();

        private readonly IDisposable _subscription;

        /// <summary>
        /// 分配チャンネルを作成する
        /// </summary>
        /// <param name="sender">送信先</param>
        public DistributiveChannel(IMessageSender<Holder<TMessage>, Holder<TResponse>> sender)
        {
            _inner = sender;

            // The subscription is kept so Dispose can detach this router from the inner sender.
            _subscription = sender.SetHandler(async (m, ct) =>
            {
                var array = m.Array;
                if (array != null)
                {
                    var taskArray = new Task<TResponse>[array.Length];

                    for (var i = 0; i < array.Length; i++)
                    {
                        // Elements that do not implement IDistributiveMessage have a null address
                        // and fall back to the handler registered for null.
                        var handler = GetHandler((array[i] as IDistributiveMessage)?.Address);
                        // All element handlers are started before any is awaited, so they run
                        // concurrently; an element with no handler gets a completed default
                        // result.
                        taskArray[i] = handler == null ? _defaultTask : handler(array[i], ct);
                    }

                    // WhenAll keeps index order, so response i belongs to message i; an empty
                    // array yields an empty response array, and any faulted handler faults the
                    // whole call.
                    var res = await Task.WhenAll(taskArray);

                    return new Holder<TResponse>(res);
                }
                else
                {
                    var value = m.Value;
                    var handler = GetHandler((value as IDistributiveMessage)?.Address);

                    // With no handler the default response is wrapped without awaiting anything.
                    return (Holder<TResponse>)(handler == null ? default(TResponse) : await handler(value, ct));
                }
            });
        }

        private AsyncFunc<TMessage, TResponse> GetHandler(int? address)
        {
            // Null maps to int.MinValue, the same key SetHandler uses, so SetHandler(null, h)
            // stores h under int.MinValue and a message without an address then resolves to h.
            return _handlers.TryGetValue(address ?? int.MinValue, out var handler)
                ? handler
                : null;
        }

        private static readonly Task<TResponse> _defaultTask = Task.FromResult(default(TResponse));

        /// <summary>
        /// ハンドラーを設定する
        /// </summary>
        /// <param name="address">アドレス</param>
        /// <param name="handler">ハンドラー</param>
        /// <returns>登録解除用の Purgeable オブジェクト</returns>
        public IDisposable SetHandler(int? address, AsyncFunc<TMessage, TResponse> handler)
        {
            var key = address ?? int.MinValue;
            // The indexer overwrites, so registering an address again replaces its previous
            // handler.
            _handlers[key] = handler;
            return Disposable.Create(() => _handlers.Remove(key));
        }

        /// <summary>
        /// リソースを解放する
        /// </summary>
        public void Dispose()
        {
            // Clears handlers and unregisters the subscription on the inner sender.
            _handlers.Clear();
            _subscription?.Dispose();
        }

        /// <summary>
        /// 個々の要素が一つの型になった別アドレスのチャンネルを取得する
        /// </summary>
        /// <param name="address">アドレス</param>
        /// <returns>別アドレスのチャンネル</returns>
        public DistributedChannel GetChannel(int? address)
        {
            return new DistributedChannel(this, address);
        }

        public struct DistributedChannel : IMessageSender<TMessage, TResponse>
        {
            private readonly DistributiveChannel<TMessage, TResponse> _parent;
            private readonly int? _address;

            public DistributedChannel(DistributiveChannel<TMessage, TResponse> parent, int? address)
            {
                _parent = parent;
                _address = address;
            }

            /// <summary>
            /// ハンドラーを設定する
            /// </summary>
            /// <param name="handler">ハンドラー</param>
            /// <returns>登録解除用の Purgeable オブジェクト</returns>
            public IDisposable SetHandler(AsyncFunc<TMessage, TResponse> handler)
            {
                return _parent.SetHandler(_address, handler);
            }
        }
    }

    static class Holder
    {
        public static Holder<TBase> Convert<TDerived, TBase>(Holder<TDerived> holder) where TDerived : TBase
        {
            var array = holder.Array;
            return array != null
                ? new Holder<TBase>(array.Cast<TBase>().ToArray())
                : new Holder<TBase>(holder.Value);
        }
    }
}
