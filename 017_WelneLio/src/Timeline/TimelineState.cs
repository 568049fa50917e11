/*
 * The three states a timeline can be in: stopped, playing or paused.
 */
namespace WelneLio.Timeline
{
    public enum TimelineState
    {
        Stop,
        Playing,
        Pause,
    }
}
