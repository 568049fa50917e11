using System;
using System.Collections.Concurrent;

namespace Belsavio.Dialog
{
    /// <summary>
    /// Finds the one controller of each type, made on first use.
    /// </summary>
    public static class ControllerLocator
    {
        private static readonly ConcurrentDictionary<Type, object> Controllers = new ConcurrentDictionary<Type, object>();

        public static T Get<T>() where T : new()
        {
            return (T)Controllers.GetOrAdd(typeof(T), _ => new T());
        }
    }
}
