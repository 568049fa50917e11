using System;

namespace WelneLio
{
    public static class ObservableActionExtensions
    {
        /// <summary>
        /// Runs the action on each item, whatever its value.
        /// </summary>
        public static IDisposable Subscribe<T>(this IObservable<T> source, Action onNext) => source.Subscribe(_ => onNext());
    }
}
