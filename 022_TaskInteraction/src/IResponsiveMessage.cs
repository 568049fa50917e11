namespace TaskInteraction
{
    /// <summary>
    /// A message whose handler answers through Response.
    /// </summary>
    public interface IResponsiveMessage<TResponse>
    {
        TResponse Response { get; set; }
    }
}
