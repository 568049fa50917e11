namespace WelneLio
{
    /// <summary>
    /// One value or an array of them; a non-null Array means the array form.
    /// </summary>
    public struct Holder<T>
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

        public static explicit operator Holder<T>(T value) => new Holder<T>(value);
    }
}
