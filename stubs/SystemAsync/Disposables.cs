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

    /// <summary>
    /// Runs the function on the first DisposeAsync only.
    /// </summary>
    public class AsyncDisposable : IAsyncDisposable
    {
        private Func<Task> _dispose;

        public static IAsyncDisposable Create(Func<Task> dispose) => new AsyncDisposable { _dispose = dispose };

        public Task DisposeAsync()
        {
            var dispose = _dispose;
            _dispose = null;
            return dispose?.Invoke() ?? Task.CompletedTask;
        }
    }
}
