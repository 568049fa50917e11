/*
 * Runs a task without awaiting it at the call site, and reports a fault to an observer through
 * OnNext.
 */
using System;
using System.Threading.Tasks;

namespace ChatService
{
    public static class TaskExtensions
    {
        public static async void FireAndForget(this Task task, IObserver<Exception> error)
        {
            if (task == null) return;

            Exception ex = null;
            // ContinueWith runs for every outcome, and Exception stays null on success or
            // cancellation, so only a faulted task reaches the observer.
            await task.ContinueWith(t => ex = t.Exception); // store ex var
            if (ex != null) error.OnNext(ex);
        }
    }
}
