using System;
using System.Reactive.Linq;

namespace Belsavio.DataModels
{
    public static class ObservableStartWithExtensions
    {
        /// <summary>
        /// Each subscriber first gets the value the factory gives at its subscription.
        /// </summary>
        public static IObservable<T> StartWith<T>(this IObservable<T> source, Func<T> valueFactory)
            => Observable.Defer(() => source.StartWith(valueFactory()));
    }
}
