using System;
using System.Collections.Concurrent;
using System.Linq;

namespace Belsavio.ResourceModel
{
    /// <summary>
    /// Gives the one catalog of each kind: the first class of the assembly that implements it, made on first use.
    /// </summary>
    public static class BootStrapper
    {
        static readonly ConcurrentDictionary<Type, object> Catalogs = new ConcurrentDictionary<Type, object>();

        public static T ResolveResourceCatalog<T>() where T : class
        {
            return (T)Catalogs.GetOrAdd(typeof(T), t => Activator.CreateInstance(
                t.Assembly.GetTypes().First(c => t.IsAssignableFrom(c) && !c.IsAbstract && !c.IsInterface)));
        }
    }
}
