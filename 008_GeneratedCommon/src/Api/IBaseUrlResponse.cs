namespace GeneratedCommon
{
    /// <summary>
    /// A response that names the server the following calls go to (null: keep the current one).
    /// </summary>
    public interface IBaseUrlResponse
    {
        string BaseUrl { get; }
    }
}
