/*
 * Pools channels by category and creates them lazily through the supplied factory. GetBlankChannel
 * returns an idle channel if one exists, creates a new one while the category is under its
 * Channels limit, and otherwise stops and reuses the first channel in the list. Clear and Remove
 * dispose the channels they drop.
 */
using System;
using System.Linq;
using System.Collections.Generic;

namespace WelneLio.Audio {
	public class AudioChannelBuffer<T> : IDisposable where T : AudioChannel {
		public Func<AudioCategory, T> CreateChannel { get; }
		private Dictionary<AudioCategory, List<T>> _dictionary = new Dictionary<AudioCategory, List<T>>();

		public AudioChannelBuffer(Func<AudioCategory, T> createChannel) {
			CreateChannel = createChannel;
		}

		public T GetBlankChannel(AudioCategory category) {
			var channels = GetChannels(category);
			var result = channels.FirstOrDefault(x => !x.IsPlaying);

			if (result == null) {
				if (channels.Count() < category.Channels) {
					result = CreateChannel(category);
					((List<T>)channels).Add(result);
				} else {
					// Example: with Channels 2 and both channels playing, the channel created
					// first is stopped and handed out again.
					result = channels.First();
					result.Stop();
				}
			}
			return result;
		}

		/// <summary>
		/// Registers an empty list on first lookup; the sequence it returns is the live list that
		/// GetBlankChannel casts back and appends to.
		/// </summary>
		public IEnumerable<T> GetChannels(AudioCategory category) {
			List<T> result;
			if (_dictionary.TryGetValue(category, out result)) {
				return result;
			} else {
				var newItem = new List<T>();
				_dictionary.Add(category, newItem);
				return newItem;
			}
		}

		public void Clear() {
			foreach (var item in _dictionary.Values) {
				foreach (var channel in item) {
					channel.Dispose();
				}
				item.Clear();
			}
			_dictionary.Clear();
		}

		public void Remove(AudioCategory category) {
			List<T> result;
			if (_dictionary.TryGetValue(category, out result)) {
				foreach (var channel in result) {
					channel.Dispose();
				}
				// The emptied list stays in the dictionary, so GetChannels reuses it.
				result.Clear();
			}
		}

		public void Dispose() => Clear();
	}
}
