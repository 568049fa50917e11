using System.Linq;

namespace WelneLio
{
    /// <summary>
    /// Holds either one value or an array of values; a null Array means a single Value.
    /// </summary>
    public readonly struct Holder<T>
    {
        public T Value { get; }
        public T[] Array { get; }

        public Holder(T value)
        {
            Value = value;
            Array = null;
        }

        public Holder(T[] array)
        {
            Value = default(T);
            Array = array;
        }

        /// <summary>
        /// The single value, or the first element of the array.
        /// </summary>
        public T FirstElement => Array == null ? Value : Array.FirstOrDefault();

        public static implicit operator Holder<T>(T value) => new Holder<T>(value);
    }
}
