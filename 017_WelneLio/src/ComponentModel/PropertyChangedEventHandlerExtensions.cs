using System;
using System.ComponentModel;

namespace WelneLio.ComponentModel
{
    public static class PropertyChangedEventHandlerExtensions
    {
        /// <summary>
        /// Sets the field to the value held within min..max; raises the property's change and gives true when the field changes.
        /// </summary>
        public static bool ClampProperty<T>(this PropertyChangedEventHandler handler, ref T field, T value, T min, T max, string propertyName, object sender) where T : IComparable<T>
        {
            if (value.CompareTo(min) < 0) { value = min; }
            if (value.CompareTo(max) > 0) { value = max; }
            if (field.CompareTo(value) == 0) { return false; }
            field = value;
            handler?.Invoke(sender, new PropertyChangedEventArgs(propertyName));
            return true;
        }
    }

    public static class BindingExtensions
    {
        /// <summary>
        /// Sets the field to another collection: the item handler leaves the old items and listens to the new
        /// ones; raises the property's change and gives true when the field changes.
        /// </summary>
        public static bool SetCollectionProperty<T>(PropertyChangedEventHandler handler, ref System.Collections.Generic.IEnumerable<T> field, System.Collections.Generic.IEnumerable<T> value, string propertyName, object sender, PropertyChangedEventHandler itemChanged)
        {
            if (ReferenceEquals(field, value)) { return false; }
            if (field != null)
                foreach (var item in field)
                    if (item is INotifyPropertyChanged old) { old.PropertyChanged -= itemChanged; }
            field = value;
            if (value != null)
                foreach (var item in value)
                    if (item is INotifyPropertyChanged added) { added.PropertyChanged += itemChanged; }
            handler?.Invoke(sender, new PropertyChangedEventArgs(propertyName));
            return true;
        }
    }
}
