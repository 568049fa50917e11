// Stand-in for the SystemAsync library: disposal helpers.
using System;
using System.Threading.Tasks;

namespace SystemAsync
{
    public interface IAsyncDisposable
    {
        Task DisposeAsync();
    }

    /// <summary>
    /// Runs the action on the first Dispose only.
    /// </summary>
    public class ActionDisposable : IDisposable
    {
        private Action _action;

        public ActionDisposable(Action action) => _action = action;

        public void Dispose()
        {
            var action = _action;
            _action = null;
            action?.Invoke();
        }
    }
}
