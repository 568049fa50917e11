/*
 * Starts playlists and keeps track of their sequencers. Play asks the subclass for a sequencer
 * through GetSequencer, starts it without awaiting and returns it at once. The shared list
 * _audioSequencers holds each sequencer while its play task runs. Stop and StopAll walk that list
 * and stop the sequencers still playing, either by category or all at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;

namespace WelneLio.Audio;

/// <summary>
/// オーディオエンジンの基本コンポーネント
/// </summary>
public abstract partial class AudioEngine
{
    
    
    
    

    /// <summary>
    /// プレイリストからオーディオシーケンサを取得する
    /// </summary>
    /// <param name="playList"></param>
    /// <returns></returns>
    protected abstract AudioSequencer GetSequencer(IPlayList playList);
    
    
    /// <summary>
    /// 再生する
    /// </summary>
    /// <param name="playList">プレイリスト</param>
    /// <param name="ct"></param>
    /// <returns></returns>
    internal AudioSequencer Play(IPlayList playList, CancellationToken ct)
    {
        var sequencer = GetSequencer(playList);
        // PlayAsyncInternal runs synchronously up to its first await, so the sequencer is already
        // in _audioSequencers when Play returns it.
        PlayAsyncInternal(sequencer, ct).FireAndForget();
        return sequencer;
    }

    /// <summary>
    /// 指定したカテゴリのプレイリストの演奏を停止する
    /// </summary>
    /// <param name="category">停止対象のカテゴリ</param>
    internal virtual void Stop(AudioCategory category)
    {
        var sequencers = _audioSequencers.Where(x => x.PlayList.Category == category);
        foreach (var sequencer in sequencers)
        {
            if(sequencer.IsPlaying) sequencer.Stop();
        }
    }

    /// <summary>
    /// プレイリストの演奏を停止する
    /// </summary>
    internal virtual void StopAll()
    {
        foreach (var sequencer in _audioSequencers)
        {
            if(sequencer.IsPlaying) sequencer.Stop();
        }
        _audioSequencers.Clear();
    }

    private async Task PlayAsyncInternal(AudioSequencer sequencer, CancellationToken ct)
    {
        _audioSequencers.Add(sequencer);
        try
        {
            await sequencer.Play(ct);
        }
        finally
        {
            // Runs on completion, fault or cancellation, so finished sequencers leave the list.
            // With an empty playlist the task is already complete and removal happens before Play
            // returns.
            _audioSequencers.Remove(sequencer);
        }
    }
}
