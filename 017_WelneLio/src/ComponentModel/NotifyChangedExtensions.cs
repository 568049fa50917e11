/*
 * Wraps the PropertyChanged and CollectionChanged events as Rx observables that carry only the
 * event args.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Reactive.Linq;

namespace WelneLio.ComponentModel
{
    public static class NotifyChangedExtensions
    {
        /// <summary>
        /// A handler is attached for each subscription and removed when that subscription is
        /// disposed. The first lambda adapts the Rx handler to the event's own delegate type.
        /// </summary>
        public static IObservable<PropertyChangedEventArgs> PropertyChangedAsObservable(this INotifyPropertyChanged x)
            => System.Reactive.Linq.Observable.FromEventPattern<PropertyChangedEventHandler, PropertyChangedEventArgs>(
                h => new PropertyChangedEventHandler((sender, arg) => h(sender, arg)),
                h => x.PropertyChanged += h,
                h => x.PropertyChanged -= h)
                .Select(a => a.EventArgs);

        /// <summary>
        /// Follows the same pattern for collections. Nothing is attached until something
        /// subscribes, so changes raised before then are never seen.
        /// </summary>
        public static IObservable<System.Collections.Specialized.NotifyCollectionChangedEventArgs> CollectionChangedAsObservable(this INotifyCollectionChanged x)
            => System.Reactive.Linq.Observable.FromEventPattern<NotifyCollectionChangedEventHandler,
                System.Collections.Specialized.NotifyCollectionChangedEventArgs>(
                h => new NotifyCollectionChangedEventHandler((sender, arg) => h(sender, arg)),
                h => x.CollectionChanged += h,
                h => x.CollectionChanged -= h)
                .Select(a => a.EventArgs);
    }
}
