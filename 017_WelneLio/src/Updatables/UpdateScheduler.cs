/*
 * Drives IUpdatable<UpdateTime> items at a target rate on an async loop. Add and Remove may be
 * called from any thread and share one lock with the loop. Add only queues; each tick first moves
 * queued items into the live list, drops disposed ones and copies the list, then updates the copy
 * outside the lock. The loop waits for whatever is left of DelayTime after the work, and ends when
 * the token is cancelled or Dispose clears the playing flag.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace WelneLio.Updatables;

#pragma warning restore CS1591

/// <summary>
/// IUpdatableを進める。
/// </summary>
/// <remarks>
/// Addまたは、Removeしていなくても存続中のIUpdatableは進む。
/// Coroutineの仕組みとして作っている以上、内部で値を参照しているのにAddしない、というのは
/// 意図しないNullReferenceExceptionの可能性があるので、注意すること。
/// </remarks>
public class UpdateScheduler : IDisposable
{
    public UpdateScheduler(int? targetRate = 60)
    {
        TargetRate = targetRate;
    }

    private int? _targetRate;
    public int? TargetRate
    {
        get => _targetRate;
        set
        {
            _targetRate = value;
            // Whole milliseconds per tick: 60 gives 16 and 30 gives 33, while null gives 0,
            // meaning no pause between ticks.
            DelayTime = value == null ? 0 : 1000 / value.Value;
        }
    }

    public int DelayTime { get; private set; }
    public IEnumerable<IUpdatable<UpdateTime>> Updatables => _updatables;

    private List<IUpdatable<UpdateTime>> _updatables = new();

    private object _updatableQueueSync = new object();
    private Queue<IUpdatable<UpdateTime>> _updatableQueue = new Queue<IUpdatable<UpdateTime>>();

    public void Add(IUpdatable<UpdateTime> updatable)
    {
        lock (_updatableQueueSync)
        {
            _updatableQueue.Enqueue(updatable);
        }
    }

    /// <summary>
    /// Touches the live list under the queue lock; items queued by Add but not yet moved into it
    /// are not found.
    /// </summary>
    public bool Remove(IUpdatable<UpdateTime> updatable)
    {
        lock (_updatableQueueSync)
        {
            return _updatables.Remove(updatable);
        }
    }

    private bool _isPlaying = false;
    public async Task RunAsync(CancellationToken ct = default)
    {
        // Guards against a second concurrent loop; only Dispose clears the flag.
        if (_isPlaying)
        {
            throw new InvalidOperationException("This scheduler has started already.");
        }
        _isPlaying = true;

        // Reference, but not Copy
        var queue = _updatableQueue;
        var updatables = _updatables;

        var time = new UpdateTime();
        while (!ct.IsCancellationRequested && _isPlaying)
        {
            // Start Measure
            var procTime = DateTimeOffset.Now;

            // Add>Remove>Update
            UpdateList(queue, updatables);
            // The clock advances before any item runs, so every item in one tick sees the same
            // UpdateTime.
            time.Update();
            Update(updatables, time);

            // End Measure
            var elapsedTime = DateTimeOffset.Now - procTime;
            // Example: a DelayTime of 16 and 5 ms of work leave 11 ms to wait; 16 ms or more of
            // work goes straight to the else branch.
            var delayTimePerLoop = (int)(DelayTime - elapsedTime.TotalMilliseconds);
            if (delayTimePerLoop > 0)
            {
                await Task.Delay(delayTimePerLoop); // 移譲
            }
            else
            {
                // With no time left, awaiting an empty Task.Run still gives up the thread between
                // ticks.
                await Task.Run(() => { }); // えいっ
            }
        }
    }

    private void UpdateList(Queue<IUpdatable<UpdateTime>> queue, List<IUpdatable<UpdateTime>> list)
    {
        lock (_updatableQueueSync)
        {
            while (queue.Count > 0)
            {
                list.Add(queue.Dequeue());
            }
        }
    }

    protected void Update(List<IUpdatable<UpdateTime>> updatables, UpdateTime updateTime)
    {
        IUpdatable<UpdateTime>[] snapshot;
        lock (_updatableQueueSync)
        {
            // Disposed items are pruned here under the lock, so an Add or Remove running on
            // another thread never sees a half-changed list.
            updatables.RemoveAll(x => x.IsDisposed);
            snapshot = updatables.ToArray();
        }
        // Items run on the copy, outside the lock, so an item may Add, Remove or dispose itself
        // while updating. An item removed mid-tick still runs this tick if it was copied.
        foreach (var item in snapshot)
        {
            item.Update(updateTime);
        }
    }

    /// <summary>
    /// Stops the loop only after its current tick, and the items stay in the list.
    /// </summary>
    public void Dispose() => _isPlaying = false;
}

public class UpdateTime
{
    public UpdateTime()
    {
        StartTime = DateTimeOffset.Now;
        CurrentTime = DateTimeOffset.Now;
    }

    public DateTimeOffset StartTime { get; }
    public DateTimeOffset CurrentTime { get; private set; }
    private DateTimeOffset _prevTime;
    public TimeSpan TotalElapsedTime => CurrentTime - StartTime;
    /// <summary>
    /// On the first tick ElapsedTime spans from construction; after that it is the gap between
    /// consecutive Update calls.
    /// </summary>
    public TimeSpan ElapsedTime => CurrentTime - _prevTime;
    public long Count { get; private set; }

    internal void Update()
    {
        // Count is 1 on the first tick.
        Count++;
        _prevTime = CurrentTime;
        CurrentTime = DateTimeOffset.Now;
    }
}
