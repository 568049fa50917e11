/*
 * Ties coroutines and task continuations to the life of a Unity object: once that object is
 * destroyed or null, the work stops and a TaskCanceledException carrying one fixed message is
 * raised instead. The coroutine wrapper checks the object before each step. The Then and
 * ThenWithTask overloads check it inside the continuation passed to the GeneratedCommon.Tasks
 * versions. The OnSuccess overloads route through ThenWithTask, so they get the same check.
 */
using GeneratedCommon.Tasks;
using System;
using System.Collections;
using System.Threading.Tasks;
using UnityEngine;

namespace WelneLio {
    public static class TaskUnityExtensions {

        private const string NotExistErrorMessage = "unity object not exist.";


        /// <summary>
        /// A new exception is built on each call, so no exception instance or its stack trace is
        /// shared between failures.
        /// </summary>
        private static Exception CreateException() => new TaskCanceledException(NotExistErrorMessage);


        /// <summary>
        /// Unity's bool test on checkObject is false both for null and for an object already
        /// destroyed, so either one ends the wrapped routine with an error.
        /// </summary>
        public static IEnumerator TakeUntilDestroyed(this IEnumerator routine, UnityEngine.Object checkObject)
        {
            // A null routine yields nothing and ends at once without raising any error.
            if (routine == null) yield break;

            Exception error = null;
            // The object is tested before every MoveNext, so a routine step never runs after
            // destruction. If the object is alive and MoveNext returns false, the loop ends
            // normally. If checkObject is null from the start, the first step throws.
            while (true)
            {
                // ReSharper disable Unity.PerformanceCriticalCodeInvocation
                if (checkObject && !routine.MoveNext()) break;
                // ReSharper restore Unity.PerformanceCriticalCodeInvocation
                if (!checkObject)
                {
                    // The error is only kept here and thrown after the inner routine is disposed,
                    // so the inner routine's cleanup still runs before the caller sees the
                    // cancellation.
                    error = CreateException();
                    break;
                }
                // Each inner yield is passed through unchanged, so nested yield instructions keep
                // their meaning.
                yield return routine.Current;
            }
            (routine as IDisposable)?.Dispose();

            // raise error
            if (error != null) throw error;
        }



        public static async Task Then(this Task task, Action<Task> continuation, UnityEngine.Object checkObject) {
            // The check runs only when the continuation is about to run, not when it is attached.
            // If the object is gone by then, the continuation is skipped and the lambda throws
            // instead.
            await task.Then(t => {
                if (!checkObject) { throw CreateException();  }
                continuation(t);
            });
        }

        public static async Task<U> Then<U>(this Task task, Func<Task, U> continuation, UnityEngine.Object checkObject) {
            return await task.Then(t => {
                if (!checkObject) { throw CreateException(); } return continuation(t);
            });
        }

        public static async Task Then<T>(this Task<T> task, Action<Task<T>> continuation, UnityEngine.Object checkObject) {
            await task.Then(t => {
                if (!checkObject) { throw CreateException(); } continuation(t);
            });
        }

        public static async Task<U> Then<T, U>(this Task<T> task, Func<Task<T>, U> continuation, UnityEngine.Object checkObject) {
            return await task.Then(t => {
                if (!checkObject) { throw CreateException(); }return continuation(t);
            });
        }


        public static async Task ThenWithTask(this Task task, Func<Task, Task> continuation, UnityEngine.Object checkObject) {
            // Same guard as Then, but the continuation returns a task; that task is handed back to
            // ThenWithTask rather than awaited here.
            await task.ThenWithTask(t => {
                if (!checkObject) {throw CreateException(); } return continuation(t);
            });
        }

        public static async Task<U> ThenWithTask<U>(this Task task, Func<Task, Task<U>> continuation, UnityEngine.Object checkObject) {
            return await task.ThenWithTask(t => {
                if (!checkObject) { throw CreateException(); }return continuation(t);
            });
        }

        public static async Task ThenWithTask<T>(this Task<T> task, Func<Task<T>, Task> continuation, UnityEngine.Object checkObject) {
            await task.ThenWithTask(t => {
                if (!checkObject) { throw CreateException(); } return continuation(t);
            });
        }

        public static async Task<U> ThenWithTask<T, U>(this Task<T> task, Func<Task<T>, Task<U>> continuation, UnityEngine.Object checkObject) {
            return await task.ThenWithTask(t => {
                if (!checkObject) { throw CreateException(); }return continuation(t);
            });
        }



        /// <summary>
        /// The object check is made in ThenWithTask before the success handler is attached to the
        /// finished task, so a destroyed object cancels the chain even if the task succeeded.
        /// </summary>
        public static Task OnSuccess(this Task task, Action succesHandler, UnityEngine.Object checkObject) => task.ThenWithTask(x => x.OnSuccess(succesHandler), checkObject);

        public static Task OnSuccess<T>(this Task<T> task, Action<T> succesHandler, UnityEngine.Object checkObject) => task.ThenWithTask(x => x.OnSuccess(succesHandler), checkObject);

        public static Task<T> OnSuccess<T>(this Task task, Func<T> succesHandler, UnityEngine.Object checkObject) => task.ThenWithTask(x => x.OnSuccess(succesHandler), checkObject);

        public static Task<U> OnSuccess<T, U>(this Task<T> task, Func<T, U> succesHandler, UnityEngine.Object checkObject) => task.ThenWithTask(x => x.OnSuccess(succesHandler), checkObject);

        public static Task OnSuccessWithTask(this Task task, Func<Task> succesHandler, UnityEngine.Object checkObject) => task.ThenWithTask(x => x.OnSuccessWithTask(succesHandler), checkObject);

        public static Task OnSuccessWithTask<T>(this Task<T> task, Func<T, Task> succesHandler, UnityEngine.Object checkObject) => task.ThenWithTask(x => x.OnSuccessWithTask(succesHandler), checkObject);

        public static Task<T> OnSuccessWithTask<T>(this Task task, Func<Task<T>> succesHandler, UnityEngine.Object checkObject) => task.ThenWithTask(x => x.OnSuccessWithTask(succesHandler), checkObject);

        public static Task<U> OnSuccessWithTask<T, U>(this Task<T> task, Func<T, Task<U>> succesHandler, UnityEngine.Object checkObject) => task.ThenWithTask(x => x.OnSuccessWithTask(succesHandler), checkObject);

        /// <summary>
        /// The next step after the task succeeds, as OnSuccessWithTask.
        /// </summary>
        public static Task Then(this Task task, Func<Task> next) => task.OnSuccessWithTask(next);

        /// <summary>
        /// Ends as the task does, or cancelled as soon as ct is cancelled; the task itself runs on.
        /// </summary>
        public static async Task CancelWith(this Task task, System.Threading.CancellationToken ct) {
            // This source is never given a result; it can only end as cancelled.
            var cancelled = new TaskCompletionSource<object>();
            // If ct is already cancelled, the callback runs during Register and the method ends
            // cancelled at once. The using block removes the callback when the await finishes.
            using (ct.Register(() => cancelled.TrySetCanceled())) {
                // WhenAny hands back whichever task ended first, and the outer await passes on its
                // result, fault or cancellation. Example: if ct fires at 2 s and the task ends at
                // 5 s, this ends cancelled at 2 s.
                await await Task.WhenAny(task, cancelled.Task);
            }
        }
    }
}
