/*
 * Turns coroutines and timed waits into Tasks that run on the TaskHelperBehaviour singleton, plus
 * small helpers that chain work after a task or a frame. When a checkObject is given, destroying
 * it cancels a token source derived from the caller's token, so the coroutine stops along with the
 * object.
 */
using System;
using System.Collections;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using UnityEngine;
using UniRx.Triggers;

namespace WelneLio
{
	public static partial class TaskHelper
	{
		public static Task StartCoroutine(this IEnumerator coroutine, GameObject checkObject = null)
		{
			return StartCoroutine(coroutine, CancellationToken.None, checkObject);
		}

		public static async Task StartCoroutine(IEnumerator coroutine, CancellationToken ct, GameObject checkObject = null)
		{
			if (checkObject == null)
			{
				await SingletonBehaviour<TaskHelperBehaviour>.Instance.StartCoroutineAsTask(coroutine, ct);
			}
			else
			{
				// The subscription cancels cts when checkObject is destroyed. The finally block
				// drops the subscription first and then cancels cts, whether the coroutine
				// finished, failed or was cancelled.
				var cts = ct.ToCancellationTokenSourceOneWay();
				var onDestroyed = checkObject.OnDestroyAsObservable().Subscribe(_ => cts.Cancel());
				try
				{
					await SingletonBehaviour<TaskHelperBehaviour>.Instance.StartCoroutineAsTask(coroutine, cts.Token);
				}
				finally
				{
					onDestroyed.Dispose();
					cts.Cancel();
				}
			}
		}

		public static Task<T> StartCoroutine<T>(Func<Action<T>, IEnumerator> coroutine, GameObject checkObject = null)
		{
			return StartCoroutine(coroutine, CancellationToken.None, checkObject);
		}

		public static async Task<T> StartCoroutine<T>(Func<Action<T>, IEnumerator> coroutine, CancellationToken ct, GameObject checkObject = null)
		{
			if (checkObject == null)
			{
				return await SingletonBehaviour<TaskHelperBehaviour>.Instance.StartCoroutineAsTask(coroutine, ct);
			}
			else
			{
				var cts = ct.ToCancellationTokenSourceOneWay();
				var onDestroyed = checkObject.OnDestroyAsObservable().Subscribe(_ => cts.Cancel());
				try
				{
					return await SingletonBehaviour<TaskHelperBehaviour>.Instance.StartCoroutineAsTask(coroutine, cts.Token);
				}
				finally
				{
					onDestroyed.Dispose();
					cts.Cancel();
				}
			}
		}

		#region Delay

		public static Task Delay(float second, Behaviour behaviour)
		{
			return Delay(second, behaviour, CancellationToken.None);
		}

		/// <summary>
		/// endTime is fixed from Time.time at the call. For example, at Time.time 10 with second 2,
		/// the task ends on the first frame where Time.time reaches 12. A token that is already
		/// cancelled, or a null or destroyed behaviour, cancels the task at once. An inactive
		/// GameObject completes it at once without waiting.
		/// </summary>
		public static Task Delay(float second, Behaviour behaviour, CancellationToken ct)
		{
			var endTime = Time.time + second;
			var tcs = new TaskCompletionSource<object>();

			if (ct.IsCancellationRequested || behaviour == null)
			{
				tcs.SetCanceled();
			}
			else if(!behaviour.gameObject.activeInHierarchy)
			{
				tcs.SetResult(null);
			}
			else
			{
				// The coroutine is started without a checkObject. The continuation maps its
				// outcome: a fault becomes an exception, and the task is cancelled if the token
				// fired or the behaviour was destroyed during the wait. Otherwise the task
				// succeeds.
				StartCoroutine(DelayIterator(endTime, behaviour, ct)).ContinueWith(t =>
				{
					if (t.Exception != null) tcs.SetException(t.Exception);
					else if (ct.IsCancellationRequested || behaviour == null) tcs.SetCanceled();
					else if (behaviour != null) tcs.SetResult(null);
				});
			}
			return tcs.Task;
		}

		private static IEnumerator DelayIterator(float endTime, Behaviour behaviour, CancellationToken ct)
		{
			// Only time, the token and whether the behaviour is destroyed can end the loop;
			// deactivating the behaviour after the start does not.
			while (Time.time < endTime && !ct.IsCancellationRequested && behaviour != null)
			{
				yield return null;
			}
		}

		#endregion

		/// <summary>
		/// The disposable is disposed once the task ends, including when it faults or is cancelled,
		/// and the task's exception still reaches the caller.
		/// </summary>
		public static async Task DisposeOn(this IDisposable disposable, Task task)
		{
			using (disposable)
			{
				await task;
			}
		}

		public static async Task<TResult> DisposeOn<TResult>(this IDisposable disposable, Task<TResult> task)
		{
			using (disposable)
			{
				return await task;
			}
		}

		/// <summary>
		/// Waits one frame through DelayFrame(1) before running the action.
		/// </summary>
		public static async Task OnNextFrame(Action action)
		{
			await TaskHelper.DelayFrame(1);
			action();
		}

		public static async Task OnNextFrame(Func<Task> action)
		{
			await TaskHelper.DelayFrame(1);
			await action();
		}

		public static async Task<TResult> OnNextFrame<TResult>(Func<Task<TResult>> action)
		{
			await TaskHelper.DelayFrame(1);
			return await action();
		}

		/// <summary>
		/// Completes when every task has completed, so a coroutine can wait for several at once.
		/// </summary>
		public static Task WhenAll(params Task[] tasks)
		{
			return Task.WhenAll(tasks);
		}

		/// <summary>
		/// A coroutine that waits until the task has ended, whatever its outcome.
		/// </summary>
		public static IEnumerator WrapYieldInstruction(Task task)
		{
			while (!task.IsCompleted)
			{
				yield return null;
			}
		}
	}
}
