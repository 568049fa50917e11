/*
 * Shutter transition styles numbered 0 to 2: Fade, Wipe and Blink.
 */
namespace Belsavio.DataModels
{
    public enum ShutterType
    {
        Fade,
        Wipe,
        Blink,
    }
}
