// Stand-in for the LazyMixin library: a field that makes its value on first use and disposes it.
using System;

namespace Laziness
{
    public struct LazyMixin<T> : IDisposable where T : class, new()
    {
        T _value;

        public T Value => _value ??= new T();

        // Disposes the value if one was made; the next Value makes a new one.
        public void Dispose()
        {
            (_value as IDisposable)?.Dispose();
            _value = null;
        }
    }
}
