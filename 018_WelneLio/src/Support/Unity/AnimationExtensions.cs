/*
 * Turns playback of a legacy Unity Animation clip into an awaitable Task. The overloads fill in
 * defaults (the default clip, forward direction, no cancellation) and all funnel into one method.
 * That method sets the sign of the clip's speed for the direction and starts playback. It then
 * hands TaskHelper a coroutine that completes once the animation stops, or once cancellation jumps
 * the clip to its end.
 */
using System.Collections;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;

namespace WelneLio.Support.Unity
{
    public static class AnimationExtensions
    {
        public static Task PlayAsync(this global::UnityEngine.Animation anim)
            => PlayAsync(anim, CancellationToken.None);

        public static Task PlayAsync(this global::UnityEngine.Animation anim, bool isForward)
            => PlayAsync(anim, isForward, CancellationToken.None);

        public static Task PlayAsync(this global::UnityEngine.Animation anim, string clipName)
            => PlayAsync(anim, clipName, true, CancellationToken.None);

        public static Task PlayAsync(this global::UnityEngine.Animation anim, string clipName, bool isForward)
            => PlayAsync(anim, clipName, isForward, CancellationToken.None);

        public static Task PlayAsync(this global::UnityEngine.Animation anim, CancellationToken ct)
            => PlayAsync(anim, null, true, ct);

        public static Task PlayAsync(this global::UnityEngine.Animation anim, string clipName, CancellationToken ct)
            => PlayAsync(anim, clipName, true, ct);

        public static Task PlayAsync(this global::UnityEngine.Animation anim, bool isForward, CancellationToken ct)
            => PlayAsync(anim, null, isForward, ct);

        public static Task PlayAsync(this global::UnityEngine.Animation anim, string clipName, bool isForward, CancellationToken ct)
        {
            // A null or empty name falls back to the Animation's default clip.
            clipName = (string.IsNullOrEmpty(clipName)) ? anim.clip.name : clipName;
            var state = anim[clipName];
            // The speed magnitude is kept and only its sign changes, so speed 2 played backward
            // becomes -2.
            var currentSpeed = Mathf.Abs(state.speed);
            state.speed = (isForward) ? currentSpeed : -currentSpeed;
            // A clip at its start cannot run backward and one at its end cannot run forward, so
            // time first moves to the opposite end; e.g. reverse from time 0 starts at length.
            if (!isForward && state.time == 0f) state.time = state.length;
            else if (isForward && state.time == state.length) state.time = 0f;
            // Sample applies the adjusted time to the object before playback starts.
            anim.Sample();
            anim.Play(clipName);
            return TaskHelper.StartCoroutine(AwaitStopIterator(anim, clipName, isForward, ct), (GameObject)null);
        }

        private static IEnumerator AwaitStopIterator(global::UnityEngine.Animation anim, string clipName, bool isForward, CancellationToken ct)
        {
            // A destroyed Animation compares equal to null, which ends the loop and completes the
            // task.
            while (anim != null && anim.isPlaying)
            {
                if (ct.IsCancellationRequested)
                {
                    // Uses the clip that PlayAsync started, so the playing clip is the one moved.
                    var state = anim[clipName];
                    // Jumps to the end in the playing direction and samples, so the object is left
                    // in its final pose before Stop.
                    state.time = isForward ? state.length : 0;
                    anim.Sample();
                    anim.Stop();
                    break;
                }
                yield return null;
            }
        }
    }
}
