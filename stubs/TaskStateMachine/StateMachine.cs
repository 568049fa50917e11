// Stand-in for the TaskStateMachine library: int states, each an asynchronous step that names the next state.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace TaskStateMachine
{
    public class StateMachine : System.Collections.IEnumerable
    {
        private readonly Dictionary<int, Func<CancellationToken, Task<int>>> _steps = new Dictionary<int, Func<CancellationToken, Task<int>>>();

        /// <summary>
        /// The step's result is the next state.
        /// </summary>
        public void Add(int state, Func<CancellationToken, Task<int>> step) => _steps.Add(state, step);

        public void Add(int state, Func<CancellationToken, Task> step, int nextState) =>
            Add(state, async ct => { await step(ct); return nextState; });

        /// <summary>
        /// Where the run resumes after a failed step; null ends the run with the error.
        /// </summary>
        public int? StateAfterError { get; set; }

        /// <summary>
        /// Awaited with the error of a failed step, before StateAfterError is applied.
        /// </summary>
        public Func<Exception, Task> OnError { get; set; }

        /// <summary>
        /// Runs the steps from initState until finishState is reached; steps start on sync when one is given.
        /// </summary>
        public async Task RunAsync(CancellationToken ct, int initState, int finishState = 0, SynchronizationContext sync = null)
        {
            var state = initState;
            while (state != finishState)
            {
                ct.ThrowIfCancellationRequested();
                try
                {
                    state = await Start(_steps[state], ct, sync);
                }
                catch (Exception e) when (!ct.IsCancellationRequested)
                {
                    if (OnError != null) await OnError(e);
                    if (StateAfterError == null) throw;
                    state = StateAfterError.Value;
                }
            }
        }

        private static Task<int> Start(Func<CancellationToken, Task<int>> step, CancellationToken ct, SynchronizationContext sync)
        {
            if (sync == null || sync == SynchronizationContext.Current) return step(ct);
            var started = new TaskCompletionSource<Task<int>>();
            sync.Post(_ =>
            {
                try { started.SetResult(step(ct)); }
                catch (Exception e) { started.SetException(e); }
            }, null);
            return started.Task.Unwrap();
        }

        /// <summary>
        /// The step's result names the next state by its key.
        /// </summary>
        public void Add(int state, Func<CancellationToken, Task<TransitionKey>> step) =>
            Add(state, async ct => (await step(ct)).State);

        /// <summary>
        /// The states, so that the steps can be given as a collection initializer.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => _steps.Keys.GetEnumerator();
    }
}
