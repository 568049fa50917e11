/*
 * Keeps the shared list of active sequencers and exposes it read-only as an enumerable for the
 * player.
 */
using System.Collections.Generic;
using System.Reactive.Subjects;

namespace WelneLio.Audio;

/// <summary>
/// オーディオエンジンの基本コンポーネント
/// </summary>
public abstract partial class AudioEngine
{
    private List<AudioSequencer> _audioSequencers = [];
    internal IEnumerable<AudioSequencer> AudioSequencers => _audioSequencers;
}
