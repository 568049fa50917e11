/*
 * Plays clips on a Unity AudioSource that the channel creates under the engine's root object. Play
 * accepts only AudioDataUnity, stops current playback, waits for the previous coroutine, then runs
 * PlayInternal to set loop mode, volume and clip, wait the interval and play one or more passes.
 * Volume is recomputed whenever engine, category, channel or track volume changes. Stop clears the
 * clip and resets the object's name.
 */
using System;
using System.Collections;
using System.Threading;
using System.Threading.Tasks;
using WelneLio.Resource.Unity;
using WelneLio.Audio;
using WelneLio;
using UnityEngine;
using Object = UnityEngine.Object;

namespace WelneLio.Audio.Unity
{
    public class AudioChannelUnity
        : AudioChannel, IDisposable
    {
        public AudioSource AudioSource { get; }
        private GameObject GameObject { get; }

        private float _trackVolume = 1.0f;
        /// <summary>
        /// The track factor of the volume; setting it reapplies the combined volume at once.
        /// </summary>
        private float TrackVolume
        {
            get => _trackVolume;
            set
            {
                _trackVolume = value;
                UpdateVolume();
            }
        }

        /// <summary>
        /// Task of the running coroutine, kept so the next Play can wait for it; it starts
        /// completed so the first Play does not wait.
        /// </summary>
        private Task _playingTask = Task.CompletedTask;

        public AudioChannelUnity(AudioEngineUnity engine, AudioCategory category)
            : base(engine, category)
        {
            AudioSource = CreateAudioSource(engine.Root);
            GameObject = AudioSource.gameObject;
            GameObject.name = Category.Name;

            // Both subscriptions and the destroy action go into Disposables, so disposing them
            // ends volume updates and destroys the source object.
            Disposables.Add(AudioEngine.VolumeChanged.Subscribe(OnExternalVolumeChanged));
            Disposables.Add(Category.VolumeChanged.Subscribe(OnExternalVolumeChanged));
            Disposables.Add
                (
                    System.Reactive.Disposables.Disposable.Create
                    (
                        () =>
                        {
                            if (AudioSource != null)
                            {
                                Object.Destroy(AudioSource.gameObject);
                            }
                        }
                    )
                );
            UpdateVolume();
        }

        public override Task Play(AudioData data, TimeSpan interval, CancellationToken ct)
        {
            var unityData = data as AudioDataUnity;
            // The as cast yields null for null or non-Unity data, so both cases raise
            // ArgumentException.
            if (unityData == null)
            {
                throw new ArgumentException("Invalid data.", nameof(data));
            }

            return Play(unityData, interval, ct);
        }

        private async Task Play(AudioDataUnity data, TimeSpan interval, CancellationToken ct)
        {
            if (IsPlaying)
            {
                Stop();
            }

            // Wait until previous play task completed.
            await _playingTask;

            // Stored before awaiting so that a Play started meanwhile waits for this run to end
            // before driving the same AudioSource.
            _playingTask = TaskHelper.StartCoroutine(PlayInternal(data, interval, ct), null);
            await _playingTask;
        }

        private IEnumerator PlayInternal(AudioDataUnity data, TimeSpan interval, CancellationToken ct)
        {
            var baseTask = base.Play(data, interval, ct);

            AudioSource.loop = data.Track.LoopCount.IsInfinity;
            // Infinite: loop is set and one pass runs until stopped; finite, e.g. 3: loop is off
            // and Play runs three times in turn.
            int loopCount = (data.Track.LoopCount.IsInfinity)
                            ? 1
                            : data.Track.LoopCount.Count;
            TrackVolume = data.Track.Volume;
            AudioSource.clip = data.AudioClip;

            GameObject.name = Category.Name + " " + data.AudioClip.name;

            // Wait interval.
            if (interval != TimeSpan.Zero)
            {
                yield return Task.Delay(interval);
            }

            // Play
            for (int i = 0; i < loopCount; ++i)
            {
                if (ct.IsCancellationRequested)
                {
                    break;
                }
                AudioSource.Play();
                // The registration stops the source if ct is cancelled while a pass is awaited; it
                // is removed when that pass ends.
                using (ct.Register(() => AudioSource.Stop()))
                {
                    yield return AudioSource.ToTask();
                }
            }

            // Reached after all passes or on cancellation; Stop clears the clip and restores the
            // name changed above.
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
            if (AudioSource != null)
            {
                // Product of four factors, e.g. 0.8 × 0.5 × 1.0 × 0.5 gives 0.2.
                AudioSource.volume = AudioEngine.Volume * Category.Volume * Volume * TrackVolume;
            }
        }

        public override void Stop()
        {
            base.Stop();
            // Checked because Unity objects compare equal to null once destroyed, as after the
            // destroy action has run.
            if (AudioSource != null)
            {
                AudioSource.Stop();
                AudioSource.clip = null;
            }
            if (GameObject != null)
            {
                GameObject.name = Category.Name;
            }
        }

        private void OnExternalVolumeChanged(float volume)
        {
            UpdateVolume();
        }

        private static AudioSource CreateAudioSource(GameObject root)
        {
            var sourceObject = new GameObject();
            var source = sourceObject.AddComponent<AudioSource>();
            sourceObject.transform.parent = root.transform;
            return source;
        }
    }
}
