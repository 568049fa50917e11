/*
 * Unity audio engine holding the root object that channel sources are parented under, the resource
 * provider used for loading, and a channel buffer whose factory makes one AudioChannelUnity per
 * requested category.
 */
using WelneLio.Resource.Unity;
using UnityEngine;
using WelneLio.Resource;

namespace WelneLio.Audio.Unity
{
    public class AudioEngineUnity
        : AudioEngine
    {
        public GameObject Root { get; }

        public IResourceProvider ResourceProvider { get; set; }

        public AudioChannelBuffer<AudioChannelUnity> AudioChannels { get; }

        public AudioEngineUnity(GameObject root)
        {
            Root = root;
            AudioChannels = new AudioChannelBuffer<AudioChannelUnity>(x => new AudioChannelUnity(this, x));
        }

        protected override AudioSequencer GetSequencer(IPlayList playList) => new AudioSequencerUnity(this, playList);
    }
}
