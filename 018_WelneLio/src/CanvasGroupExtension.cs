/*
 * Tweens a CanvasGroup's alpha toward a target over a duration given in seconds, and toggles its
 * visibility. FadeAsync builds a FloatAnimation starting from the current alpha, copies each
 * progress value into the group, and returns the animation's task. A zero duration sets the alpha
 * at once.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using WelneLio.Timeline;
using UnityEngine;
using GeneratedCommon.Tasks;

namespace WelneLio
{
	public static class CanvasGroupExtension
	{
		public static Task FadeAsync(this CanvasGroup canvasGroup, float alpha, float duration, EasingFunction easingFunction = null)
		{
		    return FadeAsync(canvasGroup, alpha, duration, CancellationToken.None, easingFunction);
		}
	    public static Task FadeAsync(this CanvasGroup canvasGroup, float alpha, float duration, CancellationToken ct, EasingFunction easingFunction = null)
		{
		    // A missing group yields a task that fails with TaskCanceledException instead of
		    // throwing.
		    if (canvasGroup == null) return Task.FromException(new TaskCanceledException());
            if (duration == .0f)
            {
                if (canvasGroup != null)
                {
                    canvasGroup.alpha = alpha;
                }
                return Task.CompletedTask;
            }

            var anim = new FloatAnimation
			{
				Duration = new Duration((int) (duration*1000)),
				From = canvasGroup.alpha,
				To = alpha,
				EasingFunction = easingFunction
			};

		    var cts = ct.ToCancellationTokenSourceOneWay();
			anim.ProgressChanged.Subscribe((_) =>
			{
			    // Unity's null check is also true for a destroyed group, so the fade cancels
			    // itself if the group goes away mid-animation.
			    if (canvasGroup != null)
			    {
			        canvasGroup.alpha = anim.Value;
			    }
			    else
			    {
                    cts.Cancel();
			    }
            });

		    var task = anim.StartAsync(cts.Token);
            task.ContinueWith(_ => cts.Cancel()).FireAndForget();
		    return task;
		}

		public static void SetVisible(this CanvasGroup canvasGroup, bool isVisible)
		{
			var alpha = isVisible ? 1 : 0;
			if (canvasGroup.alpha != alpha) canvasGroup.alpha = alpha;
			if (canvasGroup.blocksRaycasts != isVisible) canvasGroup.blocksRaycasts = isVisible;
		}
	}
}
