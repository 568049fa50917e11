/*
 * Wraps another IUpdatable and calls a callback once, on the Update in which the inner item
 * becomes disposed, so the completion of any updatable can trigger follow-up work.
 */
using System;

namespace WelneLio.Updatables
{
    public class UpdateUntil : IUpdatable
    {
        private readonly IUpdatable _inner;
        private readonly Action _completed;

        public UpdateUntil(IUpdatable inner, Action completed)
        {
            _inner = inner;
            _completed = completed;
        }

        public bool IsDisposed => _inner.IsDisposed;

        void IDisposable.Dispose() => _inner.Dispose();

        public void Update()
        {
            if (IsDisposed) return;
            _inner.Update();
            // The callback fires only when disposal is seen right after the inner step. Disposing
            // through Dispose never calls it, since later Updates return early.
            if (IsDisposed)
            {
                _completed();
            }
        }
    }
}
