/*
 * Wraps a struct value in a mutable reference object, with explicit casts both ways, a Box()
 * extension that creates one, and shared true and false boxes whose Value any holder can
 * overwrite.
 */
namespace System
{
    public sealed class Box<T>
        where T : struct
    {
        public T Value { get; set; }
        public Box() { }

        public Box(T value) { Value = value; }

        public static explicit operator T(Box<T> box) => box.Value;
        public static explicit operator Box<T>(T v) => new Box<T>(v);
    }

    public static class Box
    {
        public static Box<bool> True { get; } = true.Box();
        public static Box<bool> False { get; } = false.Box();
    }

    public static class BoxExtensions
    {
        public static Box<T> Box<T>(this T v) where T : struct => new Box<T>(v);
    }
}
