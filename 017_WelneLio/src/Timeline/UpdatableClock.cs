using System;

namespace WelneLio.Timeline
{
    /// <summary>A clock whose time is moved on by its Update, run with the other updatables.</summary>
    public abstract class UpdatableClock : IClock, IUpdatable
    {
        public TimeSpan CurrentTime { get; protected set; }
        public bool IsDisposed { get; private set; }
        public abstract void Update();
        public void Dispose() => IsDisposed = true;
    }
}
