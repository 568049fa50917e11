using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;

namespace WelneLio.Audio;

/// <summary>
/// プレイリストの再生を管理するクラス
/// </summary>
public abstract class AudioSequencer
{
    /// <summary>
    /// コンストラクタ
    /// </summary>
    /// <param name="engine">オーディオエンジン</param>
    /// <param name="playList">プレイリスト</param>
    public AudioSequencer(AudioEngine engine, IPlayList playList)
    {
        AudioEngine = engine;
        PlayList = playList;
    }

    /// <summary>
    /// オーディオエンジン
    /// </summary>
    public AudioEngine AudioEngine { get; }

    /// <summary>
    /// プレイリスト
    /// </summary>
    public IPlayList PlayList { get; }

    /// <summary>
    /// プレイリストが再生されているかを取得する
    /// </summary>
    public bool IsPlaying { get; protected set; }

    /// <summary>
    /// プレイリストが停止中かを取得する。
    /// </summary>
    protected bool IsStopping { get; set; }

    /// <summary>
    /// トラックの再生開始を通知する。
    /// </summary>
    public IObservable<AudioSequencerEventArgs> Playing => _playing;

    /// <summary>
    /// プレイリストの再生に使用されているオーディオチャンネル
    /// </summary>
    public AudioChannel? CurrentChannel { get; private set; }

    private Task? _playTask;

    /// <summary>
    /// トラックの再生開始の通知
    /// </summary>
    private Subject<AudioSequencerEventArgs> _playing = new();

    /// <summary>
    /// 再生に使用したオーディオチャンネル
    /// </summary>
    private List<AudioChannel> _audioChannels = new();

    /// <summary>
    /// プレイリストの再生タスク
    /// </summary>
    public Task? Task => _playTask;

    /// <summary>
    /// オーディオファイルを読み込む
    /// </summary>
    /// <returns></returns>
    protected abstract Task<AudioData> LoadData(ITrack playList);

    protected abstract ChannelAndTask PlayChannel(AudioData data, TimeSpan wait, CancellationToken ct);

    /// <summary>
    /// プレイリストを再生する
    /// </summary>
    public Task Play(CancellationToken ct)
    {
        // トラックがない場合はエンジン追加までで強制的に終了する
        if (PlayList.Tracks.Count() == 0)
        {
            // An empty playlist completes at once and IsPlaying stays false. The engine still adds
            // it and then removes it.
            _playTask = Task.CompletedTask;
            return _playTask;
        }

        IsPlaying = true;
        _playTask = PlayRoutine(ct);
        return _playTask;
    }

    /// <summary>
    /// 連続演奏用のプレイリスト演奏ルーチン
    /// </summary>
    /// <param name="token"></param>
    /// <returns></returns>
    private async Task PlayRoutine(CancellationToken token)
    {
        // Stop may be called before this runs. In that case IsStopping stays true, because the
        // reset at the end is skipped.
        if (!IsPlaying || IsStopping)
            return;

        // All tracks load in parallel before the first plays, and results keep playlist order. One
        // failed load faults the whole routine.
        AudioData[] tracks = await Task.WhenAll(LoadData(PlayList));
        var interval = TimeSpan.Zero;
        var currentChannel = default(ChannelAndTask);
        var prevChannel = default(ChannelAndTask);
        
        foreach (var audioData in tracks)
        {
            if (!IsPlaying || IsStopping)
                return;

            // Each channel is scheduled to start after a wait equal to the previous track's total
            // length plus its interval. This lets the next track be queued while the current one
            // still plays.
            var nextChannel = PlayChannel(audioData, interval, token);

            OnPlaying(new AudioSequencerEventArgs(nextChannel.Channel));

            interval = GetNextInterval(audioData);

            // On the first track nothing is awaited, so the second is queued at once. Example: for
            // tracks A, B, C, the loop waits for A while C is queued.
            if (currentChannel.Channel is null)
            {
                currentChannel = nextChannel;
                continue;
            }

            prevChannel = nextChannel;

            // The routine waits for the older channel to end before it queues the one after, so at
            // most two channels are ever pending.
            await PlayChannelAsync(currentChannel);
            currentChannel = prevChannel;
        }

        // prevChannel and currentChannel end up as the same channel, so the second await only
        // finishes an already completed task.
        if (prevChannel.Channel is not null)
            await PlayChannelAsync(prevChannel);

        // 最後のオーディオファイルの再生リソースを破棄する
        if (currentChannel.Channel is not null)
            await PlayChannelAsync(currentChannel);

        // These flags reset only after a normal finish. After an early return, IsPlaying stays as
        // it was.
        IsPlaying = false;
        IsStopping = false;
        CurrentChannel = null;
    }

    private async Task PlayChannelAsync(ChannelAndTask currentChannel)
    {
        await currentChannel.AwaitStop;
        // audioPlayersから削除
        _audioChannels.Remove(currentChannel.Channel);
    }

    private static TimeSpan GetNextInterval(AudioData data)
    {
        // An infinite loop uses the maximum time span, and the interval is not added to it.
        // Example: a 3 s track with 2 loops plus a 1 s interval gives 7 s.
        if (data.Track.LoopCount.IsInfinity) return TimeSpan.MaxValue;
        return data.Track.Interval + TimeSpan.FromTicks(data.Length.Ticks * data.Track.LoopCount.Count);
    }

    /// <summary>
    /// プレイリストの再生を停止する
    /// </summary>
    public virtual void Stop()
    {
        IsStopping = true;
        // Only channels not yet removed are stopped. Setting IsStopping makes the routine quit
        // before it queues another track.
        foreach (var audioChannel in _audioChannels)
        {
            if (audioChannel.IsPlaying)
            {
                audioChannel.Stop();
            }
        }
    }

    /// <summary>
    /// プレイリストの再生開始時に発行する
    /// </summary>
    /// <param name="e"></param>
    protected virtual void OnPlaying(AudioSequencerEventArgs e)
    {
        _playing.OnNext(e);

        // The channel is tracked before playback starts on it, so Stop can reach it.
        CurrentChannel = e.AudioChannel;
        _audioChannels.Add(e.AudioChannel);
    }

    /// <summary>
    /// オーディオファイルを読み込み
    /// </summary>
    /// <param name="playList"></param>
    private IEnumerable<Task<AudioData>> LoadData(IPlayList playList)
    {
        return playList.Tracks.Select(x => LoadData(x));
    }

    /// <summary>
    /// チャンネルを再生終了を待機するタスクを持たせるための構造体
    /// AudioPlayerとして追加することでStopを呼び出すことができる
    /// ローカルでTaskとCanelleationTokenを拡張すると、キャンセルしたときに使用したタスクにキャンセルが伝播されたときに
    /// エラーが発生するためそれを防ぐ目的で使う
    /// </summary>
    protected readonly struct ChannelAndTask
    {
        public AudioChannel Channel { get; }
        public Task AwaitStop { get; }

        public ChannelAndTask(AudioChannel channel, Task awaitStop)
        {
            Channel = channel;
            AwaitStop = awaitStop;
        }
    }
}

/// <summary>
/// AudioSequencerのEventArg
/// </summary>
public class AudioSequencerEventArgs : EventArgs
{
    /// <summary>
    /// プレイリストの再生に使用されているオーディオチャンネル
    /// </summary>
    public AudioChannel AudioChannel { get; }

    /// <summary>
    /// 初期化
    /// </summary>
    /// <param name="channel">AudioChannel</param>
    public AudioSequencerEventArgs(AudioChannel channel)
    {
        AudioChannel = channel;
    }
}
