/*
 * Disposable object with a parameterless Update step and a disposed flag.
 */
using System;

namespace WelneLio
{
    public interface IUpdatable :IDisposable
    {
        void Update();
        bool IsDisposed { get; }
    }
}
