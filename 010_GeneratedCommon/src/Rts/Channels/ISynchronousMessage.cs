namespace GeneratedCommon.Rts.Channels
{
    /// <summary>
    /// Marks a message that every peer handles only once the relay reports it in sync.
    /// </summary>
    public interface ISynchronousMessage
    {
    }
}
