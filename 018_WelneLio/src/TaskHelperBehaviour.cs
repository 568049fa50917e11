/*
 * A Unity singleton component that turns per-frame updatables and coroutines into Tasks. Update
 * advances the shared updatable collection every frame, and Run and WaitUntil finish a
 * TaskCompletionSource from an updatable's completion callback. StartCoroutineAsTask wraps an
 * iterator in ToTaskIterator, which waits on yielded Tasks or nested iterators, and starts it
 * through the SynchronizationContext captured in Start, so Start must have run first. OnDestroy
 * raises Destroyed, which cancels every pending task that subscribed, then stops the remaining
 * updatables.
 */
using System;
using System.Collections;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using WelneLio.Timeline;
using WelneLio.Updatables;
using SystemAsync;
using UnityEngine;

namespace WelneLio
{
	public class TaskHelperBehaviour : SingletonBehaviour<TaskHelperBehaviour>
	{
		UpdatableCollection _updatables = new UpdatableCollection();
		Subject<Null> _destroyed = new Subject<Null>();
		SynchronizationContext _sync;

		public IObservable<Null> Destroyed => _destroyed;
		public bool IsDestroyed { get; private set; }

		void Start()
		{
			_sync = SynchronizationContext.Current;
		}

		void Update()
		{
			_updatables.Update();
		}

		protected override void AwakeInternal()
		{
			// Points the timeline's default runner at this component, so timelines advance in this
			// component's Update.
			Timeline.Timeline.DefaultRunner = Run;
		}

		#region updatables

		internal IDisposable Add(IUpdatable updatable) => Add(updatable, CancellationToken.None);
		internal IDisposable Add(IUpdatable updatable, CancellationToken ct)
		{
			_updatables.Add(updatable);
			// With a real token, the returned registration disposes the updatable on cancellation;
			// otherwise an empty disposable is returned so callers can always put the result in a
			// using block.
			if (ct != CancellationToken.None)
				return ct.Register(() => updatable.Dispose());
			return System.Reactive.Disposables.Disposable.Empty;
		}

		internal Task Run(IUpdatable updatable) => Run(updatable, CancellationToken.None);
		internal async Task Run(IUpdatable updatable, CancellationToken ct)
		{
			ct.ThrowIfCancellationRequested();
			var tcs = new TaskCompletionSource<object>();
			using (ct.Register(tcs))
			{
				// The Task is read before the callbacks run because each callback sets tcs to null
				// so that only the first completion or cancellation takes effect.
				var task = tcs.Task;
				using (Add(new UpdateUntil(updatable, () => { tcs?.TrySetResult(null); tcs = null; }), ct))
				{
					IDisposable onDestroyed = null;
					if (!tcs.Task.IsCompleted)
						onDestroyed = Destroyed.Subscribe(_ => { tcs?.TrySetCanceled(); tcs = null; });
					else
						onDestroyed = System.Reactive.Disposables.Disposable.Empty;
					using (onDestroyed)
					{
						await task;
					}
				}
			}
		}

		/// <summary>
		/// Completes once isCompleted reports true during some later Update, or cancels if the
		/// component is destroyed first.
		/// </summary>
		internal async Task WaitUntil(Func<bool> isCompleted)
		{
			var tcs = new TaskCompletionSource<object>();
			var task = tcs.Task;
			var waiting = Add(new WaitUntil(isCompleted, () => { tcs?.TrySetResult(null); tcs = null; }));
			using (waiting)
			{
				IDisposable onDestroyed = null;
				if (!tcs.Task.IsCompleted)
					onDestroyed = Destroyed.Subscribe(_ => { tcs?.TrySetCanceled(); tcs = null; });
				else
					onDestroyed = System.Reactive.Disposables.Disposable.Empty;
				using (onDestroyed)
				{
					await task;
				}
			}
		}
		#endregion
	
		#region coroutine

		internal Task StartCoroutineAsTask(IEnumerator coroutine, CancellationToken ct)
		{
			// After destruction no coroutine can start, so the returned task is already failed.
			if (IsDestroyed)
				return Task.FromException(new TaskCanceledException());

			var tcs = new TaskCompletionSource<object>();
			return StartCoroutineAsTaskInternal(coroutine, tcs, ct);
		}

		internal Task<T> StartCoroutineAsTask<T>(Func<Action<T>, IEnumerator> coroutine, CancellationToken ct)
		{
			if (IsDestroyed)
				return Task.FromException<T>(new TaskCanceledException());

			var tcs = new TaskCompletionSource<T>();
			// The coroutine reports its value through this callback; TrySetResult keeps only the
			// first value.
			var iterator = coroutine(x => tcs.TrySetResult(x));
			return StartCoroutineAsTaskInternal(iterator, tcs, ct);
		}

		async Task<T> StartCoroutineAsTaskInternal<T>(IEnumerator iterator, TaskCompletionSource<T> tcs, CancellationToken ct)
		{
			var resultTask = tcs.Task;
			IDisposable onDestroyed = null;
			Coroutine coroutine = null;

			ct.ThrowIfCancellationRequested();

			// On normal completion default(T) is set, which counts only if the coroutine never
			// reported a value, e.g. a Task<int> whose coroutine never calls the callback ends
			// with 0.
			var task = ToTaskIterator(iterator, () => { tcs?.TrySetResult(default(T)); Dispose(ref tcs, ref onDestroyed, ref coroutine); }, ex => { tcs?.TrySetException(ex); Dispose(ref tcs, ref onDestroyed, ref coroutine); }, ct);
			coroutine = await PostCoroutineAsync(task);

			// Subscribes to destruction only while the result is still pending.
			if (!resultTask.IsCompleted)
				onDestroyed = Destroyed.Subscribe(_ => { tcs?.TrySetCanceled(); Dispose(ref tcs, ref onDestroyed, ref coroutine); });

			return await resultTask;
		}
	
		internal Task<Coroutine> PostCoroutineAsync(IEnumerator routine)
		{
			return _sync.PostIfNotCurrentAsync(() => StartCoroutine(routine));
		}

		/// <summary>
		/// Clears the shared locals so later callbacks do nothing, and stops the coroutine if it is
		/// still tracked.
		/// </summary>
		void Dispose<T>(ref TaskCompletionSource<T> tcs, ref IDisposable onDestroyed, ref Coroutine coroutine)
		{
			if (tcs != null)
			{
				tcs = null;
			}

			if (onDestroyed != null)
			{
				onDestroyed.Dispose();
				onDestroyed = null;
			}

			if (coroutine != null)
			{
				StopCoroutine(coroutine);
				coroutine = null;
			}
		}

		/// <summary>
		/// Steps the coroutine by hand. Yielded Tasks and nested iterators are polled once per
		/// frame until done, and other yielded values go straight to Unity. A thrown exception, a
		/// failed or cancelled inner task, or token cancellation ends the loop through onError.
		/// </summary>
		IEnumerator ToTaskIterator(IEnumerator coroutine, Action onComplete, Action<Exception> onError, CancellationToken ct)
		{
			Exception exception = null;
			while (!ct.IsCancellationRequested)
			{
				try
				{
					if (!coroutine.MoveNext())
						break;
				}
				catch (Exception ex)
				{
					exception = ex;
					break;
				}

				var current = coroutine.Current;
				var task = AsTask(current, ct);
				if (task != null)
				{
					while (!task.IsCompleted) yield return null;
					if (task.IsFaulted)
					{
						exception = task.Exception;
						break;
					}
					else if (task.IsCanceled)
					{
						exception = new TaskCanceledException();
						break;
					}
				}
				else
				{
					yield return current;
				}
			}

			if (exception != null)
				onError(exception);
			else if (ct.IsCancellationRequested)
				onError(new TaskCanceledException());
			else
				onComplete();

			(coroutine as IDisposable)?.Dispose();
		}

		/// <summary>
		/// A nested iterator is started as its own coroutine task with the same token; a value that
		/// is neither a Task nor an iterator gives null.
		/// </summary>
		Task AsTask(object current, CancellationToken ct)
		{
			var task = current as Task;

			if (task == null)
			{
				var routine = current as IEnumerator;
				if (routine != null)
				{
					task = StartCoroutineAsTask(routine, ct);
				}
			}

			return task;
		}



		#endregion

		void OnDestroy()
		{
			IsDestroyed = true;
			_destroyed?.OnNext(null);

			Debug.Log("TaskHelperBehaviour.OnDestroy start: " + _updatables.Count);
			var prev = DateTime.Now;
			// The callback only logs progress at most once a second and returns false. A non-null
			// result is logged as updatables that did not finish within the ten-second limit.
			var remains = _updatables.Stop(() => {
				var now = DateTime.Now;
				if (prev + TimeSpan.FromSeconds(1) < now)
				{
					Debug.Log("TaskHelperBehaviour.OnDestroy loop: " + _updatables.Count);
					prev = now;
				}
				return false;
			}, TimeSpan.FromSeconds(10));
			if (remains != null)
			{
				Debug.Log(string.Format("{0} updatables does not finish", remains.Length));
			}
		}
	}
}
