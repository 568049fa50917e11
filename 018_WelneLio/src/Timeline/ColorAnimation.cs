/*
 * Interpolates linearly between two colours by the timeline's Progress, e.g. Progress 0.5 yields
 * their midpoint.
 */
using System;

namespace WelneLio.Timeline
{
    public class ColorAnimation : AnimationTimeline
    {
        public UnityEngine.Color From { get; set; }
        public UnityEngine.Color To { get; set; }
        public UnityEngine.Color Value => (From + ((To - From) * Progress));
    }
}
