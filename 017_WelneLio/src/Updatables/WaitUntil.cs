/*
 * Polls a condition on each Update and, the first time it holds, marks itself disposed and runs a
 * callback, letting an update loop wait on any state.
 */
using System;

namespace WelneLio.Updatables
{
    /// これがあることで、処理開始と処理待機を分けられる
    public class WaitUntil : IUpdatable
    {
        private readonly Func<bool> _isCompleted;
        private readonly Action _completed;

        public WaitUntil(Func<bool> isCompleted, Action completed)
        {
            _isCompleted = isCompleted;
            _completed = completed;
        }

        public bool IsDisposed { get; private set; }

        /// <summary>
        /// Empty, so disposing does not stop the polling; only the condition ends it.
        /// </summary>
        void IDisposable.Dispose()
        {
        }

        public void Update()
        {
            if (IsDisposed) return;

            if (_isCompleted())
            {
                // Set before the callback so that an Update re-entered from the callback returns
                // early and the callback runs only once.
                IsDisposed = true;
                _completed();
            }
        }
    }
}
