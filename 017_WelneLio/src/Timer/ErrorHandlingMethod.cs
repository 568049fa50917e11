/*
 * Choices for reacting to an error: ignore it, retry, or end.
 */
namespace WelneLio.Timer
{
    public enum ErrorHandlingMethod
    {
        Ignore,
        Retry,
        End
    }
}
