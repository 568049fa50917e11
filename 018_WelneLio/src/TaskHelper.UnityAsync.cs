/*
 * Provides frame-counted delays, coroutines tied to a MonoBehaviour's lifetime, and updatable
 * runs, each handed to the TaskHelperBehaviour singleton.
 */
using System;
using System.Collections;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using WelneLio.Updatables;
using UniRx;
using UniRx.Triggers;
using UnityEngine;

namespace WelneLio
{
	public static partial class TaskHelper
	{
		public static Task DelayFrame(int frame)
		{
			return DelayFrame(frame, CancellationToken.None);
		}

		/// <summary>
		/// Runs a FrameCounter built from the given count as an updatable on the singleton, passing
		/// the token through.
		/// </summary>
		public static async Task DelayFrame(int frame, CancellationToken ct)
		{
			await SingletonBehaviour<TaskHelperBehaviour>.Instance.Run(new FrameCounter(frame), ct);
		}

		public static Task StartTask(this MonoBehaviour obj, IEnumerator iterator)
		{
			// TakeUntilDestroyed ties the iterator to obj, so the plain StartCoroutine is used
			// with no checkObject.
			return StartCoroutine(iterator.TakeUntilDestroyed(obj));
		}

		public static Task Run(IUpdatable updatable)
		{
			return SingletonBehaviour<TaskHelperBehaviour>.Instance.Run(updatable);
		}

		/// <summary>A task that has already completed.</summary>
		public static Task CompletedTask
		{
			get { return Task.CompletedTask; }
		}

		/// <summary>A task that completes on the first frame the predicate answers false.</summary>
		public static Task WaitWhile(Func<bool> predicate)
		{
			// The predicate is negated so that the singleton's WaitUntil can do the waiting.
			return SingletonBehaviour<TaskHelperBehaviour>.Instance.WaitUntil(() => !predicate());
		}
	}
}
