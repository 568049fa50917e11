/*
 * Runs a caller's update function repeatedly on a timer until the returned IDisposable is disposed
 * or the function asks to stop. Every Start overload ends in UpdateLoop, which runs as an
 * unawaited task tied to a CancellationTokenSource that the returned disposable cancels. After
 * each call the updater can return IntervalUpdateOptions to change the interval or error handling
 * for later rounds, or to finish; returning null keeps the current settings. The Func and Action
 * overloads wrap a synchronous updater so that it goes through the same loop.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using SystemAsync;
using System.Reactive.Disposables;
using GeneratedCommon.Tasks;

namespace WelneLio.Timer;

/// <summary>
/// Actionをintervalおきに実行する。
/// Disposeを呼び出した場合、Updateの呼び出しはintervalの保証外になる。
/// </summary>
public class IntervalUpdateOptions
{
    /// <summary>
    /// A null argument means "keep the current value" when the options are returned from an
    /// updater. In the first Start overload, a null interval falls back to one second and a null
    /// error handling falls back to the zero value of ErrorHandlingMethod.
    /// </summary>
    public IntervalUpdateOptions(TimeSpan? interval = null, ErrorHandlingMethod? errorHandling = null, bool isFinished = false)
    {
        Interval = interval;
        ErrorHandling = errorHandling;
        IsFinished = isFinished;
    }


    public TimeSpan? Interval { get; set; }
    public ErrorHandlingMethod? ErrorHandling { get; }
    public bool IsFinished { get; }


    /// <summary>
    /// Shared instance an updater can return to end the loop after the current round.
    /// </summary>
    public static readonly IntervalUpdateOptions Finished = new(isFinished: true);
}

/// <summary>
/// 定期的にスクリプトを実行する。
/// </summary>
public static class IntervalUpdater
{
    private static readonly TimeSpan DefaultInterval = TimeSpan.FromSeconds(1);

    public static IDisposable Start(IntervalUpdateOptions options, AsyncFunc<IntervalUpdateOptions> updater, bool isUpdatingFirst = true)
    {
        return Start(options.Interval ?? DefaultInterval, options.ErrorHandling ?? default(ErrorHandlingMethod), updater, isUpdatingFirst);
    }
    public static IDisposable Start(TimeSpan interval, ErrorHandlingMethod errorHandlingMethod, AsyncFunc<IntervalUpdateOptions> updater, bool isUpdatingFirst = true)
    {
        var cts = new CancellationTokenSource();
        // The loop is not awaited; disposing the result only requests cancellation, which the loop
        // sees at its next check or at a cancellable delay.
        UpdateLoop(interval, errorHandlingMethod, updater, isUpdatingFirst, cts.Token).FireAndForget();
        return Disposable.Create(() => cts.Cancel());
    }

    private static async Task UpdateLoop(TimeSpan interval, ErrorHandlingMethod errorHandlingMethod, AsyncFunc<IntervalUpdateOptions> updater, bool isUpdatingFirst, CancellationToken ct)
    {
        // With isUpdatingFirst false, the first call waits one interval, and the TimeSpan is
        // truncated to whole milliseconds.
        if (!isUpdatingFirst) await Task.Delay((int)interval.TotalMilliseconds, ct);
        while (!ct.IsCancellationRequested)
        {
            Exception? exception = null;
            try
            {
                var update = await updater(ct);
                if (update != null)
                {
                    // Settings returned by one call apply from the next wait onward. For example,
                    // returning an Interval of 500 ms after starting at 1 s shortens every later
                    // wait to 500 ms.
                    interval = update.Interval ?? interval;
                    errorHandlingMethod = update.ErrorHandling ?? errorHandlingMethod;
                    if (update.IsFinished) break;
                }
            }
            catch (Exception ex)
            {
                // End stores the error and rethrows it after the catch, which faults the loop
                // task. Ignore falls through to the normal wait and keeps looping.
                switch (errorHandlingMethod)
                {
                    case ErrorHandlingMethod.End:
                        exception = ex;
                        break;
                    case ErrorHandlingMethod.Ignore:
                        break;
                    case ErrorHandlingMethod.Retry:
                        // Retry waits the interval and then runs the updater again.
                        await Task.Delay((int)interval.TotalMilliseconds, ct);
                        continue;
                }
            }

            if (exception != null) throw exception;

            // Normal pacing between rounds; a cancellation requested during this wait is seen
            // right after it and throws OperationCanceledException.
            await Task.Delay((int)interval.TotalMilliseconds);
            ct.ThrowIfCancellationRequested();
            exception = null;
        }
    }

    public static IDisposable Start(Func<IntervalUpdateOptions> updater, TimeSpan interval, ErrorHandlingMethod errorHandlingMethod = ErrorHandlingMethod.Ignore, bool isUpdatingFirst = true)
    {
        var cts = new CancellationTokenSource();
        UpdateLoop(interval, errorHandlingMethod, (ct) => UpdateSync(updater), isUpdatingFirst, cts.Token).FireAndForget();
        return Disposable.Create(() => cts.Cancel());
    }

    /// <summary>
    /// Because the method is async, any exception from updater is stored in the returned task and
    /// rethrown where UpdateLoop awaits it, so the chosen error handling still applies.
    /// </summary>
    private static async Task<IntervalUpdateOptions> UpdateSync(Func<IntervalUpdateOptions> updater)
    {
        return updater();
    }

    public static IDisposable Start(Action updater, TimeSpan interval, ErrorHandlingMethod errorHandlingMethod = ErrorHandlingMethod.Ignore, bool isUpdatingFirst = true)
    {
        // Returning null leaves the interval and error handling unchanged, so this loop ends only
        // by disposal or by an End error.
        return Start(() => { updater(); return null; }, interval, errorHandlingMethod, isUpdatingFirst);
    }
}
