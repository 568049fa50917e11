/*
 * Exposes inspector-set track settings through ITrack; the name is the assigned clip's name, which
 * the sequencer uses as the load key.
 */
using System;
using WelneLio.Audio;
using UnityEngine;

namespace WelneLio.Audio.Unity
{
    public class Track
        : MonoBehaviour, ITrack
    {
        [SerializeField]
        private AudioClip _audioClip = null;
        [SerializeField]
        private float _volume = 1.0f;
        [SerializeField]
        private float _interval = 0.0f;
        [SerializeField]
        private int _loopCount = 1;
        [SerializeField]
        private StorageType _storageType = default(StorageType);
        [SerializeField]
        private int _priority = 0;

        public string Name => _audioClip.name;
        public float Volume => _volume;
        /// <summary>
        /// Stored in seconds, e.g. 1.5 becomes a 1.5-second TimeSpan.
        /// </summary>
        public TimeSpan Interval => TimeSpan.FromSeconds(_interval);
        /// <summary>
        /// A new LoopCount is built from the stored int on each read.
        /// </summary>
        public LoopCount LoopCount => new LoopCount(_loopCount);
        public StorageType StorageType => _storageType;
        public int Priority => _priority;
    }
}
