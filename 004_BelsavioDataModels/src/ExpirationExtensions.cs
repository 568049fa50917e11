/*
 * Helpers over IExpiration that treat the default DateTimeOffset as a never-expiring date. They
 * cover expiry checks, finding the earliest expiry date or item, and awaiting an expiry through
 * SyncTime.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Belsavio.DataModels;

namespace Belsavio.DataModels
{
    public static class ExpirationExtensions
    {
        public static DateTimeOffset Eternal
        {
            get { return default(DateTimeOffset); }
        }

        /// <summary>
        /// A null item counts as eternal.
        /// </summary>
        public static bool IsEternal(this IExpiration item)
        {
            return item == null || item.ExpiredDate == Eternal;
        }

        public static bool IsExpired(this IExpiration item, SyncTime time)
        {
            return item.IsExpired(time.CurrentServerTime);
        }

        /// <summary>
        /// A null item or an eternal date is never expired. The comparison is strict, so an item is
        /// not yet expired at exactly its expiry time.
        /// </summary>
        public static bool IsExpired(this IExpiration item, DateTimeOffset currentServerTime)
        {
            if(item == null) return false;
            return item.ExpiredDate != Eternal && item.ExpiredDate < currentServerTime;
        }

        public static DateTimeOffset GetEarliestDate(this IEnumerable<IExpiration> r)
        {
            if (r == null || !r.Any()) return Eternal;
            // Eternal entries are skipped unless every entry is eternal. For example, Eternal,
            // 10:00 and 9:00 give 9:00, and all-Eternal input gives Eternal.
            return r.Aggregate(Eternal, (DateTimeOffset earliest, IExpiration i) =>
            {
                var s = i.ExpiredDate;
                if (earliest == Eternal) return s;
                if (s == Eternal) return earliest;
                return s < earliest ? s : earliest;
            });
        }

        /// <summary>
        /// Returns the item with the earliest non-eternal date; on a tie the first one seen is
        /// kept. If the first element is eternal, the first non-eternal element replaces it. If
        /// every element is eternal, the result is default(T).
        /// </summary>
        public static T GetEarliest<T>(this IEnumerable<T> r) where T : IExpiration
        {
            if (r == null || !r.Any()) return default(T);
            T earliest = r.First();
            foreach (var e in r)
            {
                var s = e.ExpiredDate;
                if (s == Eternal) continue;
                var earliestDate = earliest.ExpiredDate;
                if (earliestDate == Eternal || s < earliestDate) earliest = e;
            }
            return earliest.ExpiredDate == Eternal ? default(T) : earliest;
        }

        public static T GetEarliestWithoutExpired<T>(this IEnumerable<T> r, SyncTime time) where T : IExpiration
        {
            // Drops expired items by the server time before picking the earliest. A null element
            // is kept, because IsExpired returns false for null.
            return r.Where(x => !x.IsExpired(time)).GetEarliest();
        }


        /// <summary>
        /// Returns false at once for a null item or an eternal date. Otherwise it waits through
        /// SyncTime until the expiry date and then returns true.
        /// </summary>
        public static async Task<bool> AwaitExpiredDate(this IExpiration item, SyncTime time, System.Threading.CancellationToken ct)
        {
            if (item == null) return false;
            var d = item.ExpiredDate;
            if (d == Eternal) return false;
            await time.AwaitFor(d, ct);
            return true;
        }
    }

}
