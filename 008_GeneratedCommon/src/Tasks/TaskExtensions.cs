using System;
using System.Threading.Tasks;

namespace GeneratedCommon.Tasks
{
    public static class TaskExtensions
    {
        /// <summary>
        /// Runs the continuation once the task ends, however it ends.
        /// </summary>
        public static async Task Then<T>(this Task<T> task, Action<Task<T>> continuation)
        {
            try { await task; } catch { }
            continuation(task);
        }

        /// <summary>
        /// Maps the result; a failed or cancelled task passes its failure on.
        /// </summary>
        public static async Task<U> OnSuccess<T, U>(this Task<T> task, Func<T, U> succesHandler) => succesHandler(await task);
    }
}
