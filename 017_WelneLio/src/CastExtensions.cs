namespace WelneLio
{
    /// <summary>
    /// Casts an object to the type a caller names.
    /// </summary>
    public static class CastExtensions
    {
        public static T CastTo<T>(object value) => (T)value;
    }
}
