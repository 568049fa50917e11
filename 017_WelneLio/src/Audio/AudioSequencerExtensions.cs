/*
 * Extension methods that fade an AudioSequencer's sound by handing the fade to its audio channel.
 * If the sequencer is playing but has no current channel yet, each method awaits the first Playing
 * event and fades the channel carried in that event's args. Otherwise it fades CurrentChannel
 * directly.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;

namespace WelneLio.Audio
{
    public static class AudioSequencerExtensions
    {
        /// <summary>
        /// シークエンスを使用し、フェードインを行います。
        /// </summary>
        public static async Task FadeIn(this AudioSequencer seq, TimeSpan duration, float volume, CancellationToken ct)
        {
            // Fading in a stopped sequencer throws, whereas FadeOut below just returns.
            if (!seq.IsPlaying) throw new InvalidOperationException();

            if (seq.CurrentChannel == null)
            {
                AudioSequencerEventArgs evt = await seq.Playing.ToFirstTask(ct, false);
                await evt.AudioChannel.FadeIn(duration, volume, ct);
            }
            else
            {
                await seq.CurrentChannel.FadeIn(duration, volume, ct);
            }
        }

        /// <summary>
        /// シークエンスを使用し、フェードアウトを行います。
        /// </summary>
        public static async Task FadeOut(this AudioSequencer seq, TimeSpan duration, CancellationToken ct)
        {
            // Not playing means there is nothing to fade, so the task completes without doing
            // anything.
            if (seq.IsPlaying)
            {
                if (seq.CurrentChannel == null)
                {
                    AudioSequencerEventArgs evt = await seq.Playing.ToFirstTask(ct, false);
                    await evt.AudioChannel.FadeOut(duration, ct);
                }
                else
                {
                    await seq.CurrentChannel.FadeOut(duration, ct);
                }
            }
        }
    }
}
