namespace GeneratedCommon.Serialization
{
    /// <summary>
    /// A record that keeps the bytes it was read from, so they need not be written again.
    /// </summary>
    public interface ICachedSerializable
    {
        byte[] SerializedData { get; set; }
        bool IsCached { get; set; }
    }
}
