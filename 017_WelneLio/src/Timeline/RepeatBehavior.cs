namespace WelneLio.Timeline
{
    /// <summary>How many times a timeline runs; the callers only ever run one once.</summary>
    public struct RepeatBehavior
    {
        public static RepeatBehavior Once => new RepeatBehavior();
    }
}
