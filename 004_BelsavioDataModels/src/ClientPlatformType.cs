/*
 * Platform codes 1 to 5; a default 0 names no platform.
 */
namespace Belsavio.DataModels
{
    public enum ClientPlatformType
    {
        Ios = 1,
        Android = 2,
        WebPlayer = 3,
        Editor = 4,
        Torvatra = 5,
    }
}
