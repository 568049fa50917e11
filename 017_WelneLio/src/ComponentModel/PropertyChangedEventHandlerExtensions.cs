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
}
