using System.Runtime.ExceptionServices;
using System.Threading.Tasks;

namespace WelneLio {
    public static class TaskExceptionExtensions {

        /// <summary>
        /// Rethrows the first exception of a faulted task, as awaiting it would; other tasks pass.
        /// </summary>
        public static void ThrowIfException(this Task task) {
            if (task.IsFaulted) ExceptionDispatchInfo.Capture(task.Exception.InnerException).Throw();
        }
    }
}
