using System;
using System.Reactive;
using System.Reactive.Linq;
using TaskNavigation.Navigatables;

namespace TaskNavigation
{
    /// <summary>
    /// The stay of a page or dialog as an observable.
    /// </summary>
    public static class TaskNavigatable
    {
        /// <summary>
        /// One value when the navigatable is left (its navigation token is cancelled), then the end.
        /// </summary>
        public static IObservable<Unit> ObserveOnLifetime(NavigatableBase navigatable)
        {
            return Observable.Create<Unit>(o => navigatable.NavigationToken.Register(() =>
            {
                o.OnNext(Unit.Default);
                o.OnCompleted();
            }));
        }
    }
}
