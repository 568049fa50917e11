// Stand-in for the SystemAsync library: a value-type list of asynchronous handlers.
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace SystemAsync
{
    public enum InvocationMode
    {
        /// <summary>All handlers start at once; the task ends when every one has ended.</summary>
        Parallel,
        /// <summary>Each handler starts when the one before it has ended.</summary>
        Sequential,
    }

    /// <summary>
    /// Add and Remove replace the array, so a copy keeps the handlers it had when it was taken.
    /// The default value is an empty list.
    /// </summary>
    public struct AsyncActionList<T> : IDisposable
    {
        private AsyncAction<T>[] _handlers;

        public bool HasAny => _handlers != null && _handlers.Length > 0;

        public void Add(AsyncAction<T> handler) =>
            _handlers = (_handlers ?? new AsyncAction<T>[0]).Append(handler).ToArray();

        public void Remove(AsyncAction<T> handler)
        {
            var i = _handlers == null ? -1 : Array.IndexOf(_handlers, handler);
            if (i >= 0) _handlers = _handlers.Where((_, j) => j != i).ToArray();
        }

        public async Task InvokeAsync(InvocationMode mode, T arg, CancellationToken ct)
        {
            var handlers = _handlers ?? new AsyncAction<T>[0];
            if (mode == InvocationMode.Parallel)
            {
                await Task.WhenAll(handlers.Select(h => h(arg, ct)));
                return;
            }
            foreach (var h in handlers)
                await h(arg, ct);
        }

        public void Dispose() => _handlers = null;
    }
}
