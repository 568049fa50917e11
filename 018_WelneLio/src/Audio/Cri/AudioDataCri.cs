/*
 * Wraps one CRI cue as AudioData by reading its cue info and waveform info from the cue sheet
 * once, in the constructor.
 */
using System;

namespace WelneLio.Audio
{
    internal class AudioDataCri
        : AudioData
    {
        public CriAtomExAcb Acb { get; }

        public string CueName { get; }

        private CriAtomEx.CueInfo _cueInfo;
        private CriAtomEx.WaveformInfo _waveformInfo;

        public AudioDataCri(ITrack track, CriAtomExAcb acb, string cueName)
            : base(track)
        {
            Acb = acb;
            CueName = cueName;
            acb.GetCueInfo(cueName, out _cueInfo);
            acb.GetWaveFormInfo(cueName, out _waveformInfo);

            // This runs only after both infos are read, so Length, Channels and Samples already
            // answer from them.
            OnInitialized();
        }

        public override TimeSpan Length => TimeSpan.FromMilliseconds(_cueInfo.length);

        public override int Channels => _waveformInfo.numChannels;

        public override int Samples => (int)_waveformInfo.numSamples;
    }
}
