using System;

namespace GeneratedCommon.Common
{
    /// <summary>
    /// Runs an action once when disposed; the default value holds none (IsNull).
    /// </summary>
    public struct ActionDisposable : IDisposable
    {
        Action _action;

        public ActionDisposable(Action action)
        {
            _action = action;
        }

        public bool IsNull => _action == null;

        public void Dispose()
        {
            var action = _action;
            _action = null;
            action?.Invoke();
        }
    }
}
