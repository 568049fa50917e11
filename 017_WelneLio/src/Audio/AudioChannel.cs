/*
 * Base class for a playback channel that tracks its playing state and volume and exposes both as
 * observables. Play marks the channel as playing, stores the data, links cancellation to Stop, and
 * then awaits the first not-playing value on PlayStatusChanged. Stop publishes that value whether
 * it is called directly, through cancellation or through Dispose. The play-status subject replays
 * its latest value, so a late subscriber still learns the current state.
 */
using System;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using System.Reactive.Linq;

namespace WelneLio.Audio {
	public abstract class AudioChannel : IDisposable {
		private Subject<float> _volumeChanged = new Subject<float>();
		private ISubject<Box<bool>> _playStatusChanged = new ReplaySubject<Box<bool>>(1);
		private bool _isPlaying = false;
		private float _volume;
		private CompositeDisposable _disposables;

		public float Volume
		{
			get
			{
				return _volume;
			}
			set
			{
				_volume = value;
				OnVolumeChanged();
			}
		}
		/// <summary>
		/// Created on first access; Dispose nulls it, so a later access builds a fresh container.
		/// </summary>
		protected CompositeDisposable Disposables => _disposables ?? (_disposables = new CompositeDisposable());
		public IObservable<float> VolumeChanged => _volumeChanged;
		public IObservable<Box<bool>> PlayStatusChanged => _playStatusChanged;
		internal Task CreateAwaitStop(CancellationToken ct) => PlayStatusChanged.Where(x => !x.Value).ToFirstTask(ct, true);

		public AudioEngine AudioEngine { get; }
		public AudioCategory Category { get; }

		public bool IsPlaying
		{
			get
			{
				return _isPlaying;
			}
			protected set
			{
				// Assigning the current state again emits nothing, so calling Stop on an idle
				// channel publishes no false value.
				if (_isPlaying == value) return;
				_isPlaying = value;
				OnPlayStatusChanged();
			}
		}

		public WelneLio.Audio.AudioData AudioData { get; protected set; }

		public AudioChannel(AudioEngine engine, AudioCategory category) {
			this.AudioEngine = engine;
			Category = category;
			Volume = 1.0f;
		}

		public virtual async Task Play(AudioData data, TimeSpan interval, CancellationToken ct) {
			// セットアップ
			IsPlaying = true;
			AudioData = data;
			// Cancelling ct runs Stop, which publishes false and so satisfies CreateAwaitStop; the
			// registration is disposed in finally so that a later cancellation does not stop the
			// channel after it is reused.
			var ctRegistration = ct.Register(() => Stop());

			// 終了まで待つ
			try {
				await CreateAwaitStop(ct);
			} finally {
				ctRegistration.Dispose();
			}
		}

		public virtual void Stop() {
			IsPlaying = false;
			AudioData = null;
		}

		protected virtual void OnPlayStatusChanged() {
			_playStatusChanged?.OnNext(IsPlaying ? Box.True : Box.False);
		}

		protected virtual void OnVolumeChanged() {
			_volumeChanged.OnNext(Volume);
		}

		public virtual void Dispose() {
			Stop();
			_disposables?.Dispose();
			_disposables = null;
		}
	}
}
