/*
 * Lets Unity AsyncOperation, AudioSource and WWW objects be awaited: each ToTask builds a Task,
 * and each GetAwaiter forwards to it so the object can be awaited directly. For an AsyncOperation,
 * a coroutine on the TaskHelperBehaviour singleton polls isDone every frame, while the other two
 * use the singleton's WaitUntil.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using UnityEngine;

namespace WelneLio
{
	public static partial class TaskHelper
	{
		public static async Task<T> ToTask<T>(this T op) where T : AsyncOperation
		{
			// An operation that has already finished returns at once, without touching the
			// singleton.
			if (op.isDone)
			{
				return op;
			}
			
			var tcs = new TaskCompletionSource<T>();
			
			await SingletonBehaviour<TaskHelperBehaviour>.Instance.PostCoroutineAsync(ToTaskIterator(op, () => tcs.TrySetResult(op)));

			return await tcs.Task;
		}

		private static IEnumerator ToTaskIterator(AsyncOperation op, System.Action callback)
		{
			float progress = 0f;
			int timeoutCount = 0;
			while (!op.isDone)
			{
				// progress starts at 0f, so an operation stuck at 0 counts frames from the start.
				// After more than 30 consecutive frames with no change, the count resets, a
				// message is logged and DummyLoad runs, so this repeats every 31 stalled frames.
				if (progress == op.progress)
				{
					timeoutCount++;
					if (timeoutCount > 30)
					{
						timeoutCount = 0;
						Debug.Log("AsyncOperation Try Force Restart");
						DummyLoad();
					}
				}
				else
				{
					progress = op.progress;
					timeoutCount = 0;
				}

				yield return null;
			}
			
			callback();

			yield break;
		}

		private static void DummyLoad()
		{
			Resources.Load("Dummy");
		}

		public static TaskAwaiter<T> GetAwaiter<T>(this T op) where T : AsyncOperation
		{
			return op.ToTask().GetAwaiter();
		}
 
		public static Task ToTask(this AudioSource source)
		{
			// A destroyed AudioSource compares equal to null here, so destroying it ends the wait
			// the same way stopping playback does.
			return SingletonBehaviour<TaskHelperBehaviour>.Instance.WaitUntil(() => (source == null || !source.isPlaying));
		}

		public static TaskAwaiter GetAwaiter(this AudioSource source)
		{
			return source.ToTask().GetAwaiter();
		}

		public static Task ToTask(this WWW www)
		{
			return SingletonBehaviour<TaskHelperBehaviour>.Instance.WaitUntil(() => www.isDone);
		}

		public static TaskAwaiter GetAwaiter(this WWW www)
		{
			return www.ToTask().GetAwaiter();
		}
	}
}
