/*
 * Abstract base for audio tied to an ITrack; subclasses supply the length and the channel and
 * sample counts. Initialized signals readiness only by completing, never through OnNext.
 */
using System;
using System.Reactive.Disposables;
using System.Reactive.Subjects;
using GeneratedCommon;

namespace WelneLio.Audio {
	public abstract class AudioData {
		public ITrack Track { get; }

		private Subject<Null> _initialized = new Subject<Null>();

		public AudioData(ITrack track) {
			this.Track = track;
		}

		public IObservable<Null> Initialized => _initialized;

		public abstract TimeSpan Length { get; }
		public abstract int Channels { get; }
		public abstract int Samples { get; }

		protected virtual void OnInitialized() {
			_initialized.OnCompleted();
		}
	}
}
