namespace Belsavio.Common
{
    /// <summary>
    /// The pages that set up a drama stage of their own, where characters take poses before a camera.
    /// </summary>
    public enum DramaPage
    {
        Smithy,
    }
}
