/*
 * Immutable ITrack whose constructors chain toward the six-argument one, each filling one more
 * default: volume 1, no interval, LoopCount.Once, StorageType.InMemory and priority 0. For
 * example, new Track(name, 0.5f) plays once at half volume from memory with no wait.
 */
using System;

namespace WelneLio.Audio
{
    public class Track : ITrack
    {
        public Track(string name) : this(name, 1f) { }
        public Track(string name, float volume) : this(name, volume, TimeSpan.Zero) { }
        public Track(string name, float volume, TimeSpan wait) : this(name, volume, wait, LoopCount.Once) { }
        public Track(string name, float volume, TimeSpan wait, LoopCount loopCount) : this(name, volume, wait, loopCount, StorageType.InMemory) { }
        public Track(string name, float volume, TimeSpan wait, LoopCount loopCount, StorageType storageType) : this(name, volume, wait, loopCount, storageType, 0) { }
        public Track(string name, float volume, TimeSpan wait, LoopCount loopCount, StorageType storageType, int priority)
        {
            this.Name = name;
            this.Volume = volume;
            // The wait argument is stored as Interval.
            this.Interval = wait;
            this.LoopCount = loopCount;
            this.StorageType = storageType;
            this.Priority = priority;
        }

        public string Name { get; }
        public float Volume { get; }
        public TimeSpan Interval { get; }
        public LoopCount LoopCount { get; }
        public StorageType StorageType { get; }
        public int Priority { get; }
    }
}
