/*
 * Watches for the system clock drifting away from the engine's realtime counter. The constructor
 * records a starting pair of readings. Update is called each frame and compares the time elapsed
 * on both sources since that pair. When the difference exceeds the threshold, it emits on
 * GapThresholdExceeded and records a new pair. Dispose only sets a flag.
 */
using System;
using System.Reactive.Subjects;
using WelneLio;
using UnityEngine;

namespace Belsavio
{
    public class ClientTimeWatcher: IUpdatable, IDisposable
    {
        private float _gapThresholdSeconds;
        private float _realtimeSinceStartupOnSynchronized;
        private DateTime _dateTimeOnSynchronized;

        public IObservable<Null> GapThresholdExceeded { get { return _gapThresholdExceeded; } }
        private Subject<Null> _gapThresholdExceeded = new Subject<Null>();
        public bool IsDisposed { get; private set; } = false;
        
        public ClientTimeWatcher(float gapThresholdSeconds)
        {
            _gapThresholdSeconds = gapThresholdSeconds;
            _realtimeSinceStartupOnSynchronized = Time.realtimeSinceStartup;
            _dateTimeOnSynchronized = DateTime.Now;
        }

        public void Dispose()
        {
            IsDisposed = true;
        }

        public void Update()
        {
            // The check runs once every targetFrameRate frames; at 60 it runs on every 60th frame.
            if (Time.frameCount % Application.targetFrameRate == 0)
            {
                var realElapsed = (Time.realtimeSinceStartup - _realtimeSinceStartupOnSynchronized);
                var clockElapsed = (DateTime.Now - _dateTimeOnSynchronized).TotalSeconds;
                    
                // Example: realElapsed 10s and clockElapsed 70s give a 60s gap, which is above a
                // 5s threshold, so the event fires.
                if (Math.Abs(realElapsed - clockElapsed) > _gapThresholdSeconds)
                {
                    _gapThresholdExceeded.OnNext(null);
                    // Recording a new starting pair makes one clock jump fire once, not on every
                    // later check.
                    _realtimeSinceStartupOnSynchronized = Time.realtimeSinceStartup;
                    _dateTimeOnSynchronized = DateTime.Now;
                }
            }
        }
    }
}
