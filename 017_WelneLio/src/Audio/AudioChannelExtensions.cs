/*
 * Fades a channel's volume over a duration by running a FloatAnimation and copying its current
 * value into the channel on each callback. Each fade subscribes to PlayStatusChanged and cancels a
 * token source derived from ct once the channel reports it has stopped. Because that subject
 * replays its latest value, a fade that starts on a channel already stopped is cancelled at once.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Reactive.Linq;
using GeneratedCommon.Tasks;
using WelneLio.Timeline;
using System.Reactive;

namespace WelneLio.Audio {
	public static class AudioChannelExtensions {
		public static async Task FadeIn(this AudioChannel channel, TimeSpan duration, float volume, CancellationToken ct) {
			ct.ThrowIfCancellationRequested();

			// A zero duration skips the animation and applies the target volume directly.
			if (duration == TimeSpan.Zero) {
				channel.Volume = volume;
				return;
			}

			var timeline = new FloatAnimation() {
				From = 0,
				To = volume,
				Duration = new Duration(duration),
			};
			// 途中で停止すると中途半端なままでタスクが終わるので停止を監視して止める
			var cts = ct.ToCancellationTokenSourceOneWay();
			IDisposable onStopped = channel.PlayStatusChanged.Where(b => !b.Value).Subscribe(() => cts.Cancel());
			try {
				await timeline.StartAsync(() => channel.Volume = timeline.Value, cts.Token);
				// Cancellation by the stop watcher ends the fade here with an exception, so the
				// final volume is not forced.
				cts.Token.ThrowIfCancellationRequested();
				// Pins the volume to the exact target after the animation finishes.
				channel.Volume = volume;
			} finally {
				onStopped.Dispose();
				// Cancels the derived token on every exit path, including success.
				cts.Cancel();
			}
		}

		public static async Task FadeOut(this AudioChannel channel, TimeSpan duration, CancellationToken ct) {
			ct.ThrowIfCancellationRequested();

			if (duration == TimeSpan.Zero) {
				channel.Stop();
				return;
			}

			var volume = channel.Volume;
			var timeline = new FloatAnimation() {
				From = volume,
				To = 0,
				Duration = new Duration(duration),
			};
			// 途中で停止すると中途半端なままでタスクが終わるので停止を監視して止める
			var cts = ct.ToCancellationTokenSourceOneWay();
			IDisposable onStopped = channel.PlayStatusChanged.Where(b => !b.Value).Subscribe(() => cts.Cancel());
			try {
				await timeline.StartAsync(() => channel.Volume = timeline.Value, cts.Token);
				cts.Token.ThrowIfCancellationRequested();
				// Stops first and then restores the volume from before the fade, so the next Play
				// starts at the old level instead of at zero.
				channel.Stop();
				channel.Volume = volume;
			} finally {
				onStopped.Dispose();
				cts.Cancel();
			}
		}
	}
}
