using System;

namespace WelneLio.UI.Controls
{
    public static class ItemEventExtensions
    {
        /// <summary>
        /// Hands each clicked item that is a T to onNext; clicks on items of other types are passed over.
        /// </summary>
        public static IDisposable Subscribe<T>(this IObservable<ItemEventPattern> source, Action<T> onNext)
        {
            return source.Subscribe(x =>
            {
                if (x.EventArgs.Item is T item)
                    onNext(item);
            });
        }
    }
}
