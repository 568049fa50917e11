using System;

namespace WelneLio.UI.Controls
{
    public static class ItemEventExtensions
    {
        /// <summary>
        /// Hands each clicked item to onNext as a T (an item of another type throws).
        /// </summary>
        public static IDisposable Subscribe<T>(this IObservable<ItemEventPattern> source, Action<T> onNext)
        {
            return source.Subscribe(x => onNext((T)x.EventArgs.Item));
        }
    }
}
