/*
 * Lists the animations an actor can use to enter or leave a scene: none, fade or slide.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace GeneratedCommon.Drama
{
    /// <summary>Enter/Leave</summary>
    public enum ActorAnimation
    {
        None,
        /// <summary>パラパラ</summary>
        Fade,
        /// <summary>スライド</summary>
        Slide,
    }
}
