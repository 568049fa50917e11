/*
 * Sequencer that loads each track's AudioClip by track name through the engine's ResourceProvider,
 * which must be set first, and plays it on a blank channel of the play list's category, returning
 * the channel with its play task.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using WelneLio.Resource;

namespace WelneLio.Audio.Unity
{
    public class AudioSequencerUnity
        : AudioSequencer
    {
        private AudioEngineUnity _audioEngine => (AudioEngineUnity)AudioEngine;

        public AudioSequencerUnity(AudioEngineUnity engine, IPlayList playList)
            : base(engine, playList)
        { }

        protected override async Task<AudioData> LoadData(ITrack track)
        {
            var clip = await LoadAudioClip(track);
            return new AudioDataUnity(track, clip);
        }

        protected override ChannelAndTask PlayChannel(AudioData data, TimeSpan wait, CancellationToken ct)
        {
            var channel = _audioEngine.AudioChannels.GetBlankChannel(PlayList.Category);
            return new ChannelAndTask(channel, channel.Play(data, wait, ct));
        }

        private Task<AudioClip> LoadAudioClip(ITrack info) => _audioEngine.ResourceProvider.LoadAsync<AudioClip>(info.Name);
    }
}
