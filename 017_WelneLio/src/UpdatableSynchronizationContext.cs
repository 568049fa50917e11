/*
 * Collects posted callbacks from any thread and runs them on whichever thread calls Update, so
 * async continuations captured on this context resume inside that loop. Post only queues under a
 * lock. Update moves the queue into a reusable buffer and runs it outside the lock, repeating
 * until a pass finds nothing new, so callbacks posted by other callbacks run in the same Update. A
 * failing callback is reported and does not stop the rest.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using GeneratedCommon.ApplicationModel;

namespace WelneLio;

public class UpdatableSynchronizationContext : SynchronizationContext
{
    private List<Action> _actions = [];
    private object _sync = new();

    List<Action> _actionExecutionBuffer = [];

    public override void Post(SendOrPostCallback d, object state)
    {
        lock (_sync)
        {
            // The state is captured in a closure so the queue holds plain Actions.
            _actions.Add(() => d(state));
        }
    }

    public bool IsEmpty => _actions.Count == 0;
    public int Count => _actions.Count;

    public void Update()
    {
        while (true)
        {
            // clone
            lock (_sync)
            {
                _actionExecutionBuffer.AddRange(_actions);
                _actions.Clear();
            }

            // The only exit from the loop: a pass that drained nothing means no callback posted
            // more work.
            if (_actionExecutionBuffer.Count == 0) return;

            for (int i = 0; i < _actionExecutionBuffer.Count; i++)
            {
                var action = _actionExecutionBuffer[i];
                try
                {
                    action();
                }
                catch (Exception ex)
                {
                    Log(ex);
                }
            }
            _actionExecutionBuffer.Clear();
        }
    }

    /// <summary>
    /// Keeps pumping while work remains, and returns early as soon as loopHandler reports true
    /// after a pass.
    /// </summary>
    public void Stop(Func<bool> loopHandler)
    {
        while (_actions.Count > 0)
        {
            Update();
            if (loopHandler())
            {
                return;
            }
        }
    }

    // avoid using Console.WriteLine

    void Log(Exception ex)
    {
        // Cancellation, including TaskCanceledException, which derives from
        // OperationCanceledException, is treated as normal and not reported.
        if (ex is OperationCanceledException) return;
        Application.Current.ReportUnhandledException(ex);
    }
}
