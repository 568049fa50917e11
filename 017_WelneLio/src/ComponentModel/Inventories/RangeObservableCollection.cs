/*
 * An ObservableCollection that can swap its whole content while raising a single Reset event
 * instead of one event per item.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

namespace WelneLio.ComponentModel.Inventories
{
    /// <summary>
    /// An ObservableCollection whose whole content can be replaced with one Reset notification.
    /// </summary>
    public class RangeObservableCollection<T> : ObservableCollection<T>
    {
        public void Reset(IEnumerable<T> items)
        {
            // Items is changed directly, so the base class raises no per-item events. The three
            // notifications below then report the change once. The collection is emptied before
            // items is enumerated, so a lazy sequence built over this same collection yields
            // nothing.
            Items.Clear();
            foreach (var item in items) Items.Add(item);
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(Count)));
            OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
            // Reset tells listeners to reread the whole collection.
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }
    }
}
