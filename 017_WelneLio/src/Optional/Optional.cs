using System;
using System.Linq;

namespace WelneLio
{
    /// <summary>
    /// A value that may be absent, told apart from a present default value.
    /// </summary>
    public interface IOptional<T>
    {
        bool HasValue { get; }
        T GetValueOrDefault();
    }

    public struct Optional<T> : IOptional<T>
    {
        readonly T _value;
        public bool HasValue { get; }

        public Optional(T value)
        {
            _value = value;
            HasValue = true;
        }

        /// <summary>
        /// Copies another optional; a null one gives no value.
        /// </summary>
        public Optional(IOptional<T> optional)
        {
            HasValue = optional != null && optional.HasValue;
            _value = HasValue ? optional.GetValueOrDefault() : default(T);
        }

        public T GetValueOrDefault() => _value;
    }

    /// <summary>
    /// An array of optionals, or null (IsNull).
    /// </summary>
    public struct OptionalArray<T>
    {
        readonly Optional<T>[] _items;

        public OptionalArray(IOptional<T>[] items)
        {
            _items = items?.Select(x => new Optional<T>(x)).ToArray();
        }

        public bool IsNull => _items == null;
        public int Length => _items.Length;
        public Optional<T> this[int index] => _items[index];
    }

    /// <summary>
    /// The answer to a Holder: one optional value, or an array of them.
    /// </summary>
    public struct OptionalHolder<T>
    {
        public Optional<T> OptionalValue { get; }
        public OptionalArray<T> OptionalArray { get; }

        public T Value => OptionalValue.GetValueOrDefault();

        public OptionalHolder(Optional<T> value)
        {
            OptionalValue = value;
            OptionalArray = default(OptionalArray<T>);
        }

        public OptionalHolder(OptionalArray<T> array)
        {
            OptionalValue = default(Optional<T>);
            OptionalArray = array;
        }

        public static implicit operator OptionalHolder<T>(Optional<T> value) => new OptionalHolder<T>(value);
        public static implicit operator OptionalHolder<T>(OptionalArray<T> array) => new OptionalHolder<T>(array);
        public static explicit operator OptionalHolder<T>(T value) => new OptionalHolder<T>(new Optional<T>(value));
    }

    public static class ArrayExtensions
    {
        public static TResult[] ArraySelect<T, TResult>(T[] source, Func<T, TResult> selector)
        {
            var result = new TResult[source.Length];
            for (var i = 0; i < source.Length; i++) { result[i] = selector(source[i]); }
            return result;
        }
    }
}
