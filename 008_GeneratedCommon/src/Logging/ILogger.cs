/*
 * Declares a sink that takes trace and error messages as strings.
 */
namespace GeneratedCommon.Logging
{
    public interface ILogger
    {
        void Trace(string message);

        void Error(string message);
    }
}
