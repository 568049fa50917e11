using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace GeneratedCommon.Tasks
{
    /// <summary>
    /// Continuations: Then runs whatever the task's outcome (the task is passed on), OnSuccess only
    /// after it succeeded (a fault or cancellation flows through); the WithTask forms await the
    /// continuation's own task.
    /// </summary>
    public static class TaskContinuationExtensions
    {
        public static async Task Then(this Task task, Action<Task> continuation)
        {
            try { await task; } catch { }
            continuation(task);
        }

        public static async Task<U> Then<U>(this Task task, Func<Task, U> continuation)
        {
            try { await task; } catch { }
            return continuation(task);
        }

        public static async Task<U> Then<T, U>(this Task<T> task, Func<Task<T>, U> continuation)
        {
            try { await task; } catch { }
            return continuation(task);
        }

        public static async Task ThenWithTask(this Task task, Func<Task, Task> continuation)
        {
            try { await task; } catch { }
            await continuation(task);
        }

        public static async Task<U> ThenWithTask<U>(this Task task, Func<Task, Task<U>> continuation)
        {
            try { await task; } catch { }
            return await continuation(task);
        }

        public static async Task ThenWithTask<T>(this Task<T> task, Func<Task<T>, Task> continuation)
        {
            try { await task; } catch { }
            await continuation(task);
        }

        public static async Task<U> ThenWithTask<T, U>(this Task<T> task, Func<Task<T>, Task<U>> continuation)
        {
            try { await task; } catch { }
            return await continuation(task);
        }

        public static async Task OnSuccess(this Task task, Action succesHandler) { await task; succesHandler(); }

        public static async Task OnSuccess<T>(this Task<T> task, Action<T> succesHandler) => succesHandler(await task);

        public static async Task<T> OnSuccess<T>(this Task task, Func<T> succesHandler) { await task; return succesHandler(); }

        public static async Task OnSuccessWithTask(this Task task, Func<Task> succesHandler) { await task; await succesHandler(); }

        public static async Task OnSuccessWithTask<T>(this Task<T> task, Func<T, Task> succesHandler) => await succesHandler(await task);

        public static async Task<T> OnSuccessWithTask<T>(this Task task, Func<Task<T>> succesHandler) { await task; return await succesHandler(); }

        public static async Task<U> OnSuccessWithTask<T, U>(this Task<T> task, Func<T, Task<U>> succesHandler) => await succesHandler(await task);

        /// <summary>Cancelling the token cancels the source's task.</summary>
        public static CancellationTokenRegistration Register<T>(this CancellationToken ct, TaskCompletionSource<T> tcs) => ct.Register(() => tcs.TrySetCanceled());

        /// <summary>Runs the handler when the task faults or is cancelled with a TException; the error is then handled.</summary>
        public static async Task OnError<TException>(this Task task, Action<TException> errorHandler) where TException : Exception
        {
            try { await task; }
            catch (TException ex) { errorHandler(ex); }
        }

        public static Task OnError(this Task task, Action<Exception> errorHandler) => task.OnError<Exception>(errorHandler);

        /// <summary>The result of the first of the tasks to complete; cancelling the token ends the wait.</summary>
        public static async Task<T> ToBackgroundTaskWhenAny<T>(this IEnumerable<Task<T>> tasks, CancellationToken ct) => await await Task.WhenAny(tasks).WaitAsync(ct);

        /// <summary>Completes once all the tasks have; cancelling the token ends the wait.</summary>
        public static Task ToBackgroundTaskWhenAll(this IEnumerable<Task> tasks, CancellationToken ct) => Task.WhenAll(tasks).WaitAsync(ct);

        /// <summary>
        /// A fault of type TException is handed to onError and the task answers default; other
        /// faults and cancellation flow through.
        /// </summary>
        public static async Task<T> CatchIgnore<T, TException>(this Task<T> task, Func<TException, Task> onError) where TException : Exception
        {
            try { return await task; }
            catch (TException e)
            {
                await onError(e);
                return default(T);
            }
        }
    }
}
