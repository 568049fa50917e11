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
        static readonly ConcurrentDictionary<Type, RecordTypeInfo> _types = new ConcurrentDictionary<Type, RecordTypeInfo>();

        public static void Register(Type type, RecordTypeInfo info)
        {
            _types[type] = info;
        }

        public static void Register(Type type, Func<RecordTypeInfo> info)
        {
            Register(type, info());
        }

        /// <summary>
        /// Null for a type that is no registered record.
        /// </summary>
        public static RecordTypeInfo Get(Type type)
        {
            RecordTypeInfo info;
            if (_types.TryGetValue(type, out info)) { return info; }
            if (type.IsPrimitive || type == typeof(string) || type.IsArray || type.ContainsGenericParameters) { return null; }
            RuntimeHelpers.RunClassConstructor(type.TypeHandle);
            return _types.TryGetValue(type, out info) ? info : null;
        }
    }
}
