/*
 * Adapts a non-null callback to IDisposable, running it on each Dispose call; Channel uses it to
 * remove a listener.
 */
using System;

namespace TaskInteraction
{
    class ActionDisposer : IDisposable
    {
        private Action _onDispose;

        public ActionDisposer(Action onDispose)
        {
            if(onDispose == null)
                throw new ArgumentNullException();

            _onDispose = onDispose;
        }

        public void Dispose()
        {
            _onDispose();
        }
    }
}
