using System.Collections;
using System.Threading;
using System.Threading.Tasks;
using WelneLio;

namespace Belsavio
{
    /// <summary>
    /// Waits on a task from a coroutine, a frame at a time.
    /// </summary>
    public static class TaskCoroutineExtensions
    {
        /// <summary>
        /// Ends when the task has finished; the caller reads its fault or result from the task.
        /// </summary>
        public static IEnumerator AsCoroutine(this Task task)
        {
            while (!task.IsCompleted) yield return null;
        }

        /// <summary>
        /// Ends when the task has finished or ct is cancelled, whichever comes first.
        /// </summary>
        public static IEnumerator WaitCoroutine(this Task task, CancellationToken ct)
        {
            while (!task.IsCompleted && !ct.IsCancellationRequested) yield return null;
        }
    }
}
