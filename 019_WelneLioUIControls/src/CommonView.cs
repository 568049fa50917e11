using System;
using System.ComponentModel;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using UnityEngine;

namespace WelneLio.UI.Controls
{
    /// <summary>
    /// A view behaviour bound to a data context. A new context raises DataContextChanged, calls SetData
    /// and ends the disposables of the previous one; property changes of the context are raised as
    /// SourcePropertyChangedEvent and SourcePropertyChanged.
    /// </summary>
    public class CommonView : MonoBehaviour
    {
        object _dataContext;
        readonly Subject<object> _dataContextChanged = new Subject<object>();
        readonly Subject<EventPattern<PropertyChangedEventArgs>> _sourcePropertyChanged = new Subject<EventPattern<PropertyChangedEventArgs>>();

        /// <summary>Ends with the view.</summary>
        public CompositeDisposable Disposables { get; } = new CompositeDisposable();

        /// <summary>Ends with the current data context.</summary>
        public CompositeDisposable DataContextDisposables { get; private set; } = new CompositeDisposable();

        public bool IsStarted { get; private set; }

        public IObservable<object> DataContextChanged => _dataContextChanged;

        public IObservable<EventPattern<PropertyChangedEventArgs>> SourcePropertyChangedEvent => _sourcePropertyChanged;

        public object ViewModel => DataContext;

        public object DataContext
        {
            get { return _dataContext; }
            set
            {
                if (ReferenceEquals(_dataContext, value))
                    return;
                if (_dataContext is INotifyPropertyChanged old)
                    old.PropertyChanged -= OnSourcePropertyChanged;
                DataContextDisposables.Dispose();
                DataContextDisposables = new CompositeDisposable();
                _dataContext = value;
                if (value is INotifyPropertyChanged source)
                    source.PropertyChanged += OnSourcePropertyChanged;
                SetData(value);
                OnDataContextChanged();
                _dataContextChanged.OnNext(value);
            }
        }

        void OnSourcePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            SourcePropertyChanged(sender, e);
            _sourcePropertyChanged.OnNext(new EventPattern<PropertyChangedEventArgs>(sender, e));
        }

        protected virtual void SetData(object source) { }

        protected virtual void OnDataContextChanged() { }

        protected virtual void SourcePropertyChanged(object sender, PropertyChangedEventArgs e) { }

        protected virtual void AwakeInternal() { }

        protected virtual void StartInternal() { }

        protected virtual void OnEnableInternal() { }

        protected virtual void OnDisableInternal() { }

        protected virtual void OnDestroyInternal() { }

        protected void Awake() => AwakeInternal();

        protected void Start()
        {
            IsStarted = true;
            StartInternal();
        }

        protected void OnEnable() => OnEnableInternal();

        protected void OnDisable() => OnDisableInternal();

        protected void OnDestroy()
        {
            OnDestroyInternal();
            DataContext = null;
            DataContextDisposables.Dispose();
            Disposables.Dispose();
        }
    }
}
