using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace WelneLio.UI
{
    /// <summary>
    /// A fixed list of items of which at most one is selected, by index; -1 selects nothing.
    /// </summary>
    public class SelectableCollection<T> : ReadOnlyCollection<T>
    {
        /// <summary>
        /// selectsFirst selects the first item when there is one.
        /// </summary>
        public SelectableCollection(IEnumerable<T> items, bool selectsFirst)
            : base(items.ToList())
        {
            SelectedIndex = selectsFirst && Count > 0 ? 0 : -1;
        }

        public int SelectedIndex { get; set; }

        public T SelectedItem => SelectedIndex < 0 ? default(T) : this[SelectedIndex];
    }
}
