/*
 * Disposable object whose Update takes a value of type T, plus a disposed flag.
 */
using System;

namespace WelneLio.Updatables
{
    public interface IUpdatable<T> : IDisposable
    {
        void Update(T data);
        bool IsDisposed { get; }
    }
}
