/*
 * Linear interpolation between two vectors by Progress, e.g. From (0,0,0) to (10,0,0) at 0.25
 * gives (2.5,0,0).
 */
using System;
using UnityEngine;

namespace WelneLio.Timeline.Unity
{
    public class Vector3Animation : AnimationTimeline
    {
        public UnityEngine.Vector3 From { get; set; }
        public UnityEngine.Vector3 To { get; set; }
        public UnityEngine.Vector3 Value => (From + ((To - From) * Progress));
    }
}
