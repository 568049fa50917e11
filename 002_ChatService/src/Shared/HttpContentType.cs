/*
 * Content type constant for binary HTTP bodies.
 */
namespace ChatService.Shared
{
    public static class HttpContentType
    {
        public const string Binary = "application/x-binary";
    }
}
