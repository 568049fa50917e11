using System;
using System.Threading.Tasks;
using GeneratedCommon.ApplicationModel;

namespace GeneratedCommon.Tasks
{
    public static class TaskApplicationExtensions
    {
        /// <summary>
        /// Lets the task run on; its failure goes to the application, a cancellation is dropped.
        /// </summary>
        public static async void FireAndForget(this Task task)
        {
            try { await task; }
            catch (OperationCanceledException) { }
            catch (Exception ex) { Application.Current.ReportUnhandledException(ex); }
        }

        /// <summary>
        /// Runs the continuation once the task ends; whatever it throws is dropped.
        /// </summary>
        public static async void FireNoThrow<T>(this Task<T> task, Action<Task<T>> continuation)
        {
            try { await task.Then(continuation); } catch { }
        }

        /// <summary>
        /// Runs the continuation once the task ends; what it throws goes to the application.
        /// </summary>
        public static void Fire(this Task task, Action<Task> continuation) => task.Then(continuation).FireAndForget();

        public static void Fire<T>(this Task<T> task, Action<Task<T>> continuation) => task.Then(continuation).FireAndForget();

        /// <summary>
        /// Runs the handler's task for each value, letting it run on as FireAndForget does.
        /// </summary>
        public static IDisposable Subscribe<T>(IObservable<T> source, Func<T, Task> onNext) =>
            ObservableExtensions.Subscribe(source, x => onNext(x).FireAndForget());

        /// <summary>
        /// Completes when the task ends, however it ends, without its fault or cancellation.
        /// </summary>
        public static Task WaitWithoutException(this Task task) =>
            task.ContinueWith(_ => { }, TaskContinuationOptions.ExecuteSynchronously);
    }
}
