using UnityEngine;
using WelneLio.Resource;

namespace WelneLio.Audio
{
    /// <summary>
    /// Plays through the CRI audio library: each track name is a cue sheet that the resource
    /// provider gives as its file path.
    /// </summary>
    public class AudioEngineCri
        : AudioEngine
    {
        public GameObject Root { get; }

        public IResourceProvider ResourceProvider { get; set; }

        public AudioChannelBuffer<AudioChannelCri> AudioChannels { get; }

        public AudioEngineCri(GameObject root)
        {
            Root = root;
            AudioChannels = new AudioChannelBuffer<AudioChannelCri>(x => new AudioChannelCri(this, x));
        }

        protected override AudioSequencer GetSequencer(IPlayList playList) => new AudioSequencerCri(this, playList);
    }
}
