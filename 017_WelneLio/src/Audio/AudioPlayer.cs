/*
 * Decides what happens to sequencers already running in the engine when a playlist is requested,
 * then fades old ones out and the new one in. EnsembleMode selects the affected sequencers, either
 * those with an equal playlist or those in the same category, and Play either returns an existing
 * one or fades out those targets and starts the new playlist. Fades share one
 * CancellationTokenSource per category name, so a new Play in that category cancels earlier fades.
 * Stop calls pass straight to the engine.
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
/// オーディオ プレイヤー
/// </summary>
public class AudioPlayer
{
    private AudioEngine Engine { get; }

    public IEnumerable<AudioSequencer> AudioSequencers => Engine.AudioSequencers;
        
    /// <summary>
    /// Holds one fade token source per category name. Replacing an entry cancels the old source
    /// first, so only the newest set of fades in a category keeps running.
    /// </summary>
    private Dictionary<string, CancellationTokenSource?> _fadeCts = new ();

    /// <summary>
    /// コンストラクタ
    /// </summary>
    /// <param name="engine"></param>
    public AudioPlayer(AudioEngine engine)
    {
        Engine = engine;
    }

    /// <summary>
    /// フェード用CancellationToken取得
    /// </summary>
    /// <param name="category"></param>
    /// <param name="cancelPrevious"></param>
    /// <returns></returns>
    private CancellationToken GetFadeToken(AudioCategory category, bool cancelPrevious = true)
    {
        // SoundEffectの場合フェードしない
        if (category.Name == AudioCategories.SoundEffect.Name) return CancellationToken.None;

        // Example: for two Play calls in one category, the first creates a source and the second
        // cancels it and stores a fresh one. With cancelPrevious false, the current source is
        // handed back unchanged.
        if (_fadeCts.TryGetValue(category.Name, out var cts))
        {
            // キャンセル可能な場合 前回処理をキャンセルして新しいCancellationTokenを返す
            if (cancelPrevious)
            {
                cts?.Cancel();

                cts = new CancellationTokenSource();
                _fadeCts[category.Name] = cts;
            }
        }
        else
        {
            cts = new CancellationTokenSource();
            _fadeCts[category.Name] = cts;
        }

        return cts.Token;
    }

    /// <summary>
    /// プレイリストを再生し、AudioSequencerインスタンスを作成して返す
    /// 同じカテゴリのプレイリストが再生中の場合、modeに従って以前のプレイリストの演奏を停止する
    /// </summary>
    /// <param name="playList"></param>
    /// <param name="mode"></param>
    /// <returns></returns>
    public AudioSequencer Play(IPlayList playList, EnsembleMode mode) => Play(playList, mode, TimeSpan.Zero);

    /// <summary>
    /// プレイリストを再生し、AudioSequencerインスタンスを作成して返す
    /// 同じカテゴリのプレイリストが再生中の場合、前の演奏を停止する。演奏停止処理はfadeInモードに従ってフェードアウトする
    /// </summary>
    /// <param name="playList"></param>
    /// <param name="mode"></param>
    /// <param name="fadeDuration"></param>
    /// <param name="volume"></param>
    /// <returns></returns>
    public AudioSequencer Play(IPlayList playList, EnsembleMode mode, TimeSpan fadeDuration, float volume = 1.0f)
    {
        // The token is fetched lazily, at most once per call. The first GetCancellationToken
        // cancels earlier fades in the category, and a second call returns the same token, so the
        // fade-out of old targets and the fade-in of the new playlist share it. For sound effects
        // it stays None, and each call just yields None again.
        var ct = default(CancellationToken);

        CancellationToken GetCancellationToken(bool cancelPrevious = true)
        {
            if (ct == default)
                ct = GetFadeToken(playList.Category, cancelPrevious);
            return ct;
        }

        // 演奏対象を判定する
        var targets = GetTargetSequencers(Engine, playList, mode).ToArray();
        // With no targets, nothing running is touched and the playlist is simply faded in.
        if (targets.Any())
        {
            // 無視の場合、演奏対象を返す
            if (IsIgnoreMode(mode))
            {
                // Nothing new starts. Under IgnoreInCategory, the returned sequencer can be
                // playing a different playlist of the same category.
                return targets.First();
            }

            var ignoredSeq = targets.FirstOrDefault(x => x.PlayList.Equals(playList));
            // IgnoreOrReplaceInCategory keeps a running copy of the same playlist. The other
            // category sequencers fade out on the category's current token without cancelling
            // fades already running. The kept sequencer only gets its channel volume set, with no
            // fade.
            if (mode == EnsembleMode.IgnoreOrReplaceInCategory && ignoredSeq != null)
            {
                targets = targets.Where(x => x != ignoredSeq).ToArray();

                if (targets.Any())
                {
                    FadeOut(targets, fadeDuration, GetFadeToken(playList.Category, cancelPrevious: false));
                }

                var channel = ignoredSeq.CurrentChannel;
                if (channel != null) channel.Volume = volume;
                return ignoredSeq;
            }

            // 演奏を停止
            FadeOut(targets, fadeDuration, GetCancellationToken());
        }

        // The same token also goes into the engine's Play, so it reaches the new sequencer's
        // playback and not only its fade.
        return FadeIn(playList, fadeDuration, volume, GetCancellationToken());
    }

    private static IEnumerable<AudioSequencer> GetTargetSequencers(AudioEngine engine, IPlayList playList, EnsembleMode mode)
    {
        // Playlist-matching modes are checked first. Modes in neither set yield no targets, so a
        // new playback starts beside whatever is running.
        var targets = IsTargetPlayList(mode) ? //
            engine.AudioSequencers.Where( x => x.PlayList.Equals(playList)) : //
            IsTargetCategory(mode) ? engine.AudioSequencers.Where(x => x.PlayList.Category == playList.Category) : //
            Enumerable.Empty<AudioSequencer>();
        
        return targets;
    }

    private static bool IsReplaceMode(EnsembleMode mode) => mode is EnsembleMode.Replace or EnsembleMode.ReplaceInCategory or EnsembleMode.Central or EnsembleMode.Interrupt or EnsembleMode.Override;

    private static bool IsIgnoreMode(EnsembleMode mode) =>
        mode is EnsembleMode.Ignore or EnsembleMode.IgnoreInCategory or EnsembleMode.OnlyOnce;

    private static bool IsTargetCategory(EnsembleMode mode) =>
        mode is EnsembleMode.IgnoreInCategory or EnsembleMode.ReplaceInCategory or EnsembleMode.IgnoreOrReplaceInCategory
            or EnsembleMode.Central or EnsembleMode.Interrupt;

    private static bool IsTargetPlayList(EnsembleMode mode) =>
        mode is EnsembleMode.Ignore or EnsembleMode.Replace or EnsembleMode.OnlyOnce or EnsembleMode.Override;

    private void FadeOut(IEnumerable<AudioSequencer> sequencers, TimeSpan fadeDuration, CancellationToken ct)
    {
        foreach (var sequencer in sequencers)
            sequencer.FadeOut(fadeDuration, ct).FireAndForget();
    }

    private AudioSequencer FadeIn(IPlayList playList, TimeSpan fadeDuration, float volume,
        CancellationToken ct)
    {
        var sequencer = Engine.Play(playList, ct);
        sequencer.FadeIn(fadeDuration, volume, ct).FireAndForget();
        return sequencer;
    }

    /// <summary>
    /// 指定したAudioCategoryのフェードアウトリクエスト（停止ではない）
    /// </summary>
    /// <param name="category">フェードアウト対象のAudioCategory。nullの場合、全カテゴリのシーケンサが対象。</param>
    /// <param name="duration">フェードアウト時間</param>
    public Task FadeOut(AudioCategory? category, TimeSpan duration)
    {
        // Matches by category name and takes only playing sequencers. The fades join the
        // category's current token, so a later Play in that category cancels them. With nothing
        // matching, WhenAll returns a completed task.
        return Task.WhenAll(Engine.AudioSequencers
            .Where(x => (category is null || x.PlayList.Category.Name == category.Name) && x.IsPlaying)
            .Select(x => x.FadeOut(duration, GetFadeToken(x.PlayList.Category, cancelPrevious: false))));
    }

    /// <summary>
    /// 各カテゴリの演奏を停止し、フェードアウトを開始する
    /// </summary>
    /// <param name="duration"></param>
    /// <returns></returns>
    public Task FadeOutAll(TimeSpan duration) => FadeOut(null, duration);

    /// <summary>
    /// 指定したカテゴリのプレイリストの演奏を停止する
    /// </summary>
    /// <param name="category"></param>
    public virtual void Stop(AudioCategory category) => Engine.Stop(category);

    /// <summary>
    /// 再生中・一時停止中の全プレイリストを停止し、プレイリストをエンジンから削除する
    /// </summary>
    public virtual void StopAll() => Engine.StopAll();
}
