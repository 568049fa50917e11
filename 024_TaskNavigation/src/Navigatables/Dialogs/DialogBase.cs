using System;
using System.Reactive.Subjects;

namespace TaskNavigation.Navigatables.Dialogs
{
    /// <summary>
    /// A dialog shown in a DialogGroup; Close ends it, and Closed then gives its result (none for a plain dialog).
    /// </summary>
    public abstract class DialogBase : NavigatableBase
    {
        readonly AsyncSubject<object> _closed = new AsyncSubject<object>();

        public bool IsClosed { get; private set; }

        public IObservable<object> Closed => _closed;

        /// <summary>
        /// Whether the scene may close it from outside (the device's back key).
        /// </summary>
        public bool CanCloseExternally { get; protected set; } = true;

        public virtual void Close() => CloseWith(null);

        protected void CloseWith(object result)
        {
            if (IsClosed) return;
            IsClosed = true;
            _closing.OnNext(result);
            _closed.OnNext(result);
            _closed.OnCompleted();
        }

        /// <summary>
        /// The group it is shown in.
        /// </summary>
        public DialogGroup Group { get; internal set; }

        readonly Subject<object> _closing = new Subject<object>();

        /// <summary>
        /// Each close, as it begins, before Closed gives the result.
        /// </summary>
        public IObservable<object> Closing => _closing;
    }

    /// <summary>
    /// A dialog that closes with a result of type T: the one given to Close, or else the Result it has set (default(T) if none).
    /// </summary>
    public abstract class ResultDialogBase<T> : DialogBase
    {
        public T Result { get; protected set; }

        public override void Close() => Close(Result);

        public void Close(T result)
        {
            if (IsClosed) return;
            Result = result;
            CloseWith(result);
        }

        public void CloseImmediately(T result) => Close(result);
    }
}
