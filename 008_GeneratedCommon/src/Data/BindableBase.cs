using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;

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

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null) => OnPropertyChanged(new PropertyChangedEventArgs(propertyName));

        protected void OnPropertyChanged<T>(Expression<Func<T>> property) => OnPropertyChanged(((MemberExpression)property.Body).Member.Name);

        protected bool SetProperty<T>(ref T field, T value, [CallerMemberName] string propertyName = null) => SetProperty(ref field, value, new PropertyChangedEventArgs(propertyName));
    
        /// <summary>
        /// The handlers of PropertyChanged, for the extensions that raise it.
        /// </summary>
        protected PropertyChangedEventHandler _PropertyChanged => PropertyChanged;
    }
}
