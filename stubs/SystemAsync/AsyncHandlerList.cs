// Stand-in for the SystemAsync library: an event whose handlers return tasks.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SystemAsync
{
    public interface IAsyncEvent<T>
    {
        /// <summary>
        /// Disposing the returned object removes the handler.
        /// </summary>
        IDisposable Subscribe(Func<object, T, Task> handler);
    }

    /// <summary>
    /// Raises its handlers one after another, in subscription order, each awaited before the next.
    /// </summary>
    public class AsyncHandlerList<T> : IAsyncEvent<T>, IDisposable
    {
        private readonly List<Func<object, T, Task>> _handlers = new List<Func<object, T, Task>>();

        public IDisposable Subscribe(Func<object, T, Task> handler)
        {
            _handlers.Add(handler);
            return new ActionDisposable(() => _handlers.Remove(handler));
        }

        public async Task InvokeAsync(object sender, T args)
        {
            foreach (var handler in _handlers.ToArray())
                await handler(sender, args);
        }

        public void Dispose() => _handlers.Clear();
    }

    public static class AsyncEventExtensions
    {
        public static IDisposable Subscribe<T>(this IAsyncEvent<T> e, Func<T, Task> handler) =>
            e.Subscribe((_, x) => handler(x));

        public static IDisposable Subscribe<T>(this IAsyncEvent<T> e, Action<T> handler) =>
            e.Subscribe((_, x) => { handler(x); return Task.CompletedTask; });

        public static IDisposable Subscribe<T>(this IAsyncEvent<T> e, Action handler) =>
            e.Subscribe((_, __) => { handler(); return Task.CompletedTask; });
    }
}
