/*
 * Plays one cue at a time on a CRI player owned by the channel. A new Play stops the current
 * playback and waits for its coroutine to finish before starting its own. The coroutine sets the
 * cue and track volume, waits out the interval, and then starts the player once per loop, waiting
 * each frame until it stops. Volume is recomputed whenever the engine, category or channel volume
 * changes.
 */
using System;
using System.Collections;
using System.Threading;
using System.Threading.Tasks;

namespace WelneLio.Audio
{
    /// <summary>
    /// Plays one cue at a time on its own CRI player; the output level is the product of engine,
    /// category, channel and track volume.
    /// </summary>
    public class AudioChannelCri
        : AudioChannel
    {
        public CriAtomExPlayer Player { get; } = new CriAtomExPlayer();

        private float _trackVolume = 1.0f;

        private Task _playingTask = Task.CompletedTask;

        public AudioChannelCri(AudioEngineCri engine, AudioCategory category)
            : base(engine, category)
        {
            // The subscriptions and the player's disposal go into Disposables, so they end
            // together with the channel.
            Disposables.Add(AudioEngine.VolumeChanged.Subscribe(_ => UpdateVolume()));
            Disposables.Add(Category.VolumeChanged.Subscribe(_ => UpdateVolume()));
            Disposables.Add(System.Reactive.Disposables.Disposable.Create(() => Player.Dispose()));
            // Sets the first volume before any change event arrives.
            UpdateVolume();
        }

        public override Task Play(AudioData data, TimeSpan interval, CancellationToken ct)
        {
            // Only CRI data can be played here; any other AudioData type throws ArgumentException.
            var criData = data as AudioDataCri;
            if (criData == null)
            {
                throw new ArgumentException("Invalid data.", nameof(data));
            }

            return Play(criData, interval, ct);
        }

        private async Task Play(AudioDataCri data, TimeSpan interval, CancellationToken ct)
        {
            if (IsPlaying)
            {
                Stop();
            }

            // Waiting for the previous coroutine to end means two coroutines never drive the same
            // player at once.
            await _playingTask;

            // The task is stored so the next Play can wait for this playback to end.
            _playingTask = TaskHelper.StartCoroutine(PlayInternal(data, interval, ct), null);
            await _playingTask;
        }

        private IEnumerator PlayInternal(AudioDataCri data, TimeSpan interval, CancellationToken ct)
        {
            // The base playback starts first, and its task is awaited last, after the player
            // stops.
            var baseTask = base.Play(data, interval, ct);

            // An infinite loop count becomes int.MaxValue repetitions.
            int loopCount = data.Track.LoopCount.IsInfinity ? int.MaxValue : data.Track.LoopCount.Count;
            _trackVolume = data.Track.Volume;
            // Track volume is applied before the cue starts, so the first frame plays at the right
            // level.
            UpdateVolume();
            Player.SetCue(data.Acb, data.CueName);

            if (interval != TimeSpan.Zero)
            {
                yield return Task.Delay(interval);
            }

            // Each repetition takes at least one frame, so a cue that ends at once never loops
            // within a frame.
            for (int i = 0; i < loopCount && IsPlaying; ++i)
            {
                if (ct.IsCancellationRequested)
                {
                    break;
                }
                Player.Start();
                do
                {
                    // The player is polled once per frame until it leaves Playing or cancellation
                    // is requested.
                    yield return null;
                }
                while (Player.GetStatus() == CriAtomExPlayer.Status.Playing && !ct.IsCancellationRequested);
            }

            // Stops only if playback is still marked as playing, for example after the last loop
            // ends or after cancellation.
            if (IsPlaying)
            {
                Stop();
            }
            yield return baseTask;
        }

        protected override void OnVolumeChanged()
        {
            base.OnVolumeChanged();
            UpdateVolume();
        }

        private void UpdateVolume()
        {
            // The product of the four levels; for example, engine 0.8, category 0.5, channel 1 and
            // track 0.5 give 0.2.
            Player?.SetVolume(AudioEngine.Volume * Category.Volume * Volume * _trackVolume);
        }

        public override void Stop()
        {
            base.Stop();
            Player.Stop();
        }
    }
}
