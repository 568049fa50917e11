using System;
using System.Threading;

namespace WelneLio
{
    public static class ObservableActionExtensions
    {
        /// <summary>
        /// Runs the action on each item, whatever its value.
        /// </summary>
        public static IDisposable Subscribe<T>(this IObservable<T> source, Action onNext) => source.Subscribe(_ => onNext());

        /// <summary>
        /// Runs the action on each item until ct is cancelled.
        /// </summary>
        public static IDisposable SubscribeUntil<T>(this IObservable<T> source, CancellationToken ct, Action onNext)
        {
            var subscription = source.Subscribe(onNext);
            ct.Register(subscription.Dispose);
            return subscription;
        }

        /// <summary>
        /// Runs the action on each item with the state given at subscription.
        /// </summary>
        public static IDisposable SubscribeWithState<T, TState>(this IObservable<T> source, TState state, Action<T, TState> onNext) => source.Subscribe(x => onNext(x, state));
    }
}
