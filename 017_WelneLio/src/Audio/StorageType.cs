namespace WelneLio.Audio
{
    /// <summary>
    /// オーディオの保持スタイルを表現します。
    /// </summary>
    public enum StorageType
    {
        /// <summary>
        /// メモリ上に保持
        /// </summary>
        InMemory,

        /// <summary>
        /// メモリでは保持しない
        /// </summary>
        Streaming,
    }
}
