/*
 * Selects whether easing applies at the start, the end or both.
 */
namespace WelneLio.Timeline
{
    public enum EasingMode
    {
        EaseIn,
        EaseOut,
        EaseInOut
    }
}
