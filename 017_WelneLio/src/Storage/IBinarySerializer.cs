namespace WelneLio.Storage
{
    /// <summary>
    /// Turns a value into bytes to store and back.
    /// </summary>
    public interface IBinarySerializer<T>
    {
        byte[] Serialize(T value);
        T Deserialize(byte[] value);
    }
}
