/*
 * Defines named audio categories, each with a channel limit and a volume that publishes every
 * assignment to subscribers, plus four shared static instances.
 */
using System;
using System.Reactive.Subjects;

namespace WelneLio.Audio {
	public class AudioCategory {
		public string Name { get; }
		public int Channels { get; }

		private float _volume;
		public float Volume
		{
			get
			{
				return _volume;
			}
			set
			{
				_volume = value;
				// Publishes even when the value is unchanged; the constructor's initial 1.0
				// reaches no one, because a plain Subject replays nothing to later subscribers.
				_volumeChanged.OnNext(_volume);
			}
		}

		private Subject<float> _volumeChanged = new Subject<float>();
		public IObservable<float> VolumeChanged
		{
			get
			{
				return _volumeChanged;
			}
		}

		public AudioCategory(string name, int channels) {
			Name = name;
			Channels = channels;
			Volume = 1.0f;
		}
	}

	public static class AudioCategories {
		private const string _DEFAULT = "";
		private const string _SE = "se";
		private const string _BGM = "bgm";
		private const string _VOICE = "voice";

		/// <summary>
		/// Channels is the cap AudioChannelBuffer checks before it stops and reuses an existing
		/// channel of the category instead of creating one.
		/// </summary>
		public static readonly AudioCategory Default = new AudioCategory(_DEFAULT, 4);
		public static readonly AudioCategory SoundEffect = new AudioCategory(_SE, 16);
		public static readonly AudioCategory Bgm = new AudioCategory(_BGM, 4);
		public static readonly AudioCategory Voice = new AudioCategory(_VOICE, 2);
	}
}
