/*
 * Ties disposable resources, mainly timers started through IntervalUpdater.Start, to the attach
 * lifetime. Each helper adds its started subscription to a lazily created CompositeDisposable, and
 * the last detach disposes them all.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using static WelneLio.Timer.IntervalUpdater;

namespace WelneLio.ComponentModel
{
    public class DisposeOnDetachingBindableBase : AttachableBase
    {
        CompositeDisposable _disposables;
        /// <summary>
        /// Created on first use, so a new set exists again after a last detach has cleared it.
        /// </summary>
        protected CompositeDisposable Disposables => _disposables ?? (_disposables = new CompositeDisposable());

        protected override void OnLastDetaching()
        {
            base.OnLastDetaching();

            _disposables?.Dispose();
            // Cleared because Rx disposes anything added to an already disposed
            // CompositeDisposable at once, which would stop timers started after a later reattach.
            _disposables = null;
        }

        protected void AddIntervalUpdate(Action update, TimeSpan interval)
        {
            var x = Start(update, interval, Timer.ErrorHandlingMethod.Ignore, isUpdatingFirst: true);
            Disposables.Add(x);
        }

        protected void AddIntervalUpdate(IEnumerator enumerator, TimeSpan interval)
        {
            var x = Start(
                new Func<Timer.IntervalUpdateOptions>(() =>
                {
                    // Returning null keeps the timer going. Once the enumerator is exhausted it is
                    // disposed if it is IDisposable, and the callback returns Finished.
                    if (enumerator.MoveNext()) return null;
                    (enumerator as IDisposable)?.Dispose();
                    return Timer.IntervalUpdateOptions.Finished;
                }),
                interval, Timer.ErrorHandlingMethod.Ignore, isUpdatingFirst: true);
            Disposables.Add(x);
        }

        protected void SetInterval(Func<Timer.IntervalUpdateOptions> update, TimeSpan interval)
        {
            var x = Start(update, interval, Timer.ErrorHandlingMethod.Ignore, isUpdatingFirst: true);
            Disposables.Add(x);
        }
    }
}
