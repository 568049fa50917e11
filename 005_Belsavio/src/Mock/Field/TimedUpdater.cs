/*
 * Holds a set of expiring items and schedules one delayed refresh for the earliest expiration
 * date, measured against server time. When the delay ends, the items are fetched again from the
 * supplied function, and storing them schedules the next refresh. Each SetItems cancels the
 * pending delay before starting a new one, so only the latest schedule stays active.
 */
using GeneratedCommon.Tasks;
using Belsavio.DataModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Belsavio.Mock.Field
{
    internal class TimedUpdater<T> : IDisposable where T : IExpiration
    {
        SyncTime _time;
        Func<IEnumerable<T>> _getItems;

        IEnumerable<T> _items;
        public IEnumerable<T> Items => _items;

        CancellationTokenSource _cts;

        public TimedUpdater(SyncTime time, Func<IEnumerable<T>> getItems)
        {
            _time = time;
            _getItems = getItems;
        }

        public void Update()
        {
            SetItems(_getItems());
        }

        public void SetItems(IEnumerable<T> items)
        {
            _items = items;
            OnNext();
        }

        void OnNext()
        {
            var earliest = _items.EmptyIfNull().Cast<IExpiration>().GetEarliestDate();
            // With no finite expiry, nothing new is scheduled.
            if (earliest == ExpirationExtensions.Eternal) return;


            _cts?.Cancel();
            _cts = new CancellationTokenSource();

            // Example: an item expiring 5 s after the current server time gives a 5000 ms delay. A
            // date already past fires after 1 ms, and anything longer is capped at int.MaxValue
            // milliseconds, the largest delay Task.Delay accepts.
            var time = earliest - _time.CurrentServerTime;
            if (time.Ticks < 0)
                time = TimeSpan.FromMilliseconds(1);
            else if (time.TotalMilliseconds > int.MaxValue)
                time = TimeSpan.FromMilliseconds(int.MaxValue);

            // Update calls the getter and then SetItems, which schedules the next expiry.
            Task.Delay(time, _cts.Token).Then(_ => Update()).FireAndForget();
        }

        public void Dispose()
        {
            // Only the pending delay is cancelled; Items keeps its last value.
            _cts?.Cancel();
        }
    }
}
