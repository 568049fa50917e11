namespace GeneratedCommon
{
    /// <summary>
    /// A struct that stands for a single value of another type and is serialized as that value.
    /// </summary>
    public interface ITypeAlias
    {
        object Value { get; }
    }

    public interface ITypeAlias<T> : ITypeAlias
    {
        new T Value { get; }
    }
}
