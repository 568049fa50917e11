/*
 * Wraps a loaded AudioClip as track data, reading length, channel count and sample count from the
 * clip; OnInitialized runs only after AudioClip is assigned, since those members read it.
 */
using System;
using WelneLio.Resource.Unity;
using UnityEngine;

namespace WelneLio.Audio.Unity
{
    internal class AudioDataUnity
        : AudioData
    {
        public AudioClip AudioClip { get; }

        public AudioDataUnity(ITrack track, AudioClip audioClip)
            : base(track)
        {
            AudioClip = audioClip;

            OnInitialized();
        }

        public override TimeSpan Length => TimeSpan.FromSeconds(AudioClip.length);

        public override int Channels => AudioClip.channels;

        public override int Samples => AudioClip.samples;
    }
}
