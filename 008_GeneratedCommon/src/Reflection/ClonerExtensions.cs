using System;

namespace GeneratedCommon.Reflection
{
    /// <summary>
    /// Copies registered records field by field and arrays element by element; other values
    /// (strings, numbers, type aliases) are taken as they are.
    /// </summary>
    public static class ClonerExtensions
    {
        public static T DeepClone<T>(this T value) => (T)Clone(value);

        static object Clone(object value)
        {
            if (value == null) return null;
            var array = value as Array;
            if (array != null)
            {
                var copy = (Array)array.Clone();
                for (var i = 0; i < copy.Length; i++) copy.SetValue(Clone(copy.GetValue(i)), i);
                return copy;
            }
            var info = TypeRepository.Get(value.GetType());
            if (info == null) return value;
            var clone = info.Factory?.Invoke() ?? Activator.CreateInstance(value.GetType());
            var from = info.GetAccessor(value);
            var to = info.GetAccessor(clone);
            foreach (var field in info.Fields) to.Set(field.Index, Clone(from.Get(field.Index)));
            return clone;
        }
    }
}
