namespace GeneratedCommon
{
    /// <summary>
    /// A downloadable resource: its version, where it is and what it holds.
    /// </summary>
    public interface IResourceInfo
    {
        string Version { get; }
        string Url { get; }
        string ContentType { get; }
    }
}
