/*
 * A clock whose current time is set, on each Update, from Unity's Time.time in seconds.
 */
using System;

namespace WelneLio.Timeline.Unity
{
    public class GameTimeClock : UpdatableClock
    {
        public override void Update()
        {
            CurrentTime = TimeSpan.FromSeconds(UnityEngine.Time.time);
        }
    }
}
