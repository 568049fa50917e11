using System.Collections.Generic;
using System.ComponentModel;

namespace GeneratedCommon.Data
{
    /// <summary>
    /// Raises PropertyChanged for the properties its subclasses set through SetProperty.
    /// </summary>
    public abstract class BindableBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            PropertyChanged?.Invoke(this, e);
        }

        /// <summary>
        /// Setting an equal value raises nothing and gives false.
        /// </summary>
        protected bool SetProperty<T>(ref T field, T value, PropertyChangedEventArgs e)
        {
            if (EqualityComparer<T>.Default.Equals(field, value)) { return false; }
            field = value;
            OnPropertyChanged(e);
            return true;
        }
    }
}
