using System;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;

namespace GeneratedCommon.Reflection
{
    /// <summary>
    /// Record types by CLR type. Generated classes register from their static constructors, so
    /// Get runs the constructor of a type not yet seen.
    /// </summary>
    public static class TypeRepository
    {
        static readonly ConcurrentDictionary<Type, ComplexTypeInfo> _types = new ConcurrentDictionary<Type, ComplexTypeInfo>();

        public static void Register(Type type, ComplexTypeInfo info)
        {
            _types[type] = info;
        }

        /// <summary>
        /// Null for a type that is no registered record.
        /// </summary>
        public static ComplexTypeInfo Get(Type type)
        {
            ComplexTypeInfo info;
            if (_types.TryGetValue(type, out info)) { return info; }
            if (type.IsPrimitive || type == typeof(string) || type.IsArray || type.ContainsGenericParameters) { return null; }
            RuntimeHelpers.RunClassConstructor(type.TypeHandle);
            return _types.TryGetValue(type, out info) ? info : null;
        }
    }
}
