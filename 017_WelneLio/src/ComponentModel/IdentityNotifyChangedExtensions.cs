/*
 * Turns collection-change events into a signal that fires only when the ordered sequence of item
 * Ids differs from the last one seen.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive.Linq;
using WelneLio;
using WelneLio.Inventories;

namespace WelneLio.ComponentModel
{
    public static class IdentityNotifyChangedExtensions
    {
        public static IObservable<Null> IdentityChanged<T>(
            this ObservableCollection<T> source)
            where T : IIdentifiable
        {
            // Taken when the method is called rather than at subscription, and all subscribers
            // share it.
            var prevIds = source
                .Select(x => x.Id)
                .ToArray();
            return source.CollectionChangedAsObservable()
                .Where(_ =>
                {
                    var sameIds = source
                        .Select(x => x.Id)
                        .SequenceEqual(prevIds);
                    if (!sameIds)
                    {
                        prevIds = source
                            .Select(x => x.Id)
                            .ToArray();
                    }
                    // Moving two items fires the signal because the order differs, but replacing
                    // an item with one of equal Id does not.
                    return !sameIds;
                })
                .Select(_ => (Null)null);
        }
    }
}
