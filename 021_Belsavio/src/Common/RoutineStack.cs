using System;
using System.Collections;
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;

namespace Belsavio.Common
{
    /// <summary>
    /// Runs a view's routine to its end from a coroutine; a failure goes to Failure under the routine's name.
    /// </summary>
    public static class RoutineStack
    {
        public static IEnumerator Push<T>(string name, IObservable<T> routine)
        {
            var task = routine.DefaultIfEmpty().ToTask();
            yield return task.AsCoroutine();
            if (task.IsFaulted)
            {
                Failure.HandleException(new Exception(name, task.Exception));
            }
        }
    }
}
