/*
 * Connects CRI to AudioSequencer. LoadData turns a track into cue data by loading its cue sheet,
 * and PlayChannel plays that data on a free channel of the playlist's category.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace WelneLio.Audio
{
    public class AudioSequencerCri
        : AudioSequencer
    {
        private AudioEngineCri _audioEngine => (AudioEngineCri)AudioEngine;

        public AudioSequencerCri(AudioEngineCri engine, IPlayList playList)
            : base(engine, playList)
        { }

        /// <summary>
        /// Loads the cue sheet's path by the track name; the cue is named as the sheet's file.
        /// </summary>
        protected override async Task<AudioData> LoadData(ITrack track)
        {
            // The provider maps the track name to a file path. For a track named bgm/Title.acb,
            // the cue looked up in the loaded sheet is Title.
            var acbPath = await _audioEngine.ResourceProvider.LoadAsync<string>(track.Name);
            var acb = CriAtomExAcb.LoadAcbFile(null, acbPath, null);
            return new AudioDataCri(track, acb, System.IO.Path.GetFileNameWithoutExtension(track.Name));
        }

        protected override ChannelAndTask PlayChannel(AudioData data, TimeSpan wait, CancellationToken ct)
        {
            var channel = _audioEngine.AudioChannels.GetBlankChannel(PlayList.Category);
            return new ChannelAndTask(channel, channel.Play(data, wait, ct));
        }
    }
}
