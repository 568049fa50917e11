using System;

namespace GeneratedCommon.Reflection
{
    /// <summary>
    /// Copies a record field by field through its registered type info; arrays are copied item by item,
    /// values, strings and types that are no record are shared.
    /// </summary>
    public static class ClonerExtensions
    {
        public static T DeepClone<T>(this T source) => (T)Clone(source);

        static object Clone(object source)
        {
            if (source == null) { return null; }
            var type = source.GetType();
            if (source is Array array)
            {
                var copy = Array.CreateInstance(type.GetElementType(), array.Length);
                for (var i = 0; i < array.Length; i++) { copy.SetValue(Clone(array.GetValue(i)), i); }
                return copy;
            }
            var info = type.IsValueType || type == typeof(string) ? null : TypeRepository.Get(type);
            if (info == null) { return source; }
            var clone = info.Factory != null ? info.Factory() : Activator.CreateInstance(type);
            var from = info.GetAccessor(source);
            var to = info.GetAccessor(clone);
            foreach (var field in info.Fields) { to.Set(field.Index, Clone(from.Get(field.Index))); }
            return clone;
        }
    }
}
