/*
 * Helpers over IExpiration items in which default(DateTimeOffset), exposed as Eternal, means the
 * item never expires. The Eternal value is skipped when looking for the soonest date, and it is
 * never treated as expired. GetEarliestDate returns the soonest real date, and GetEarliest returns
 * the item that holds it. GetEarliestWithoutExpired drops items already past the server time from
 * SyncTime, then picks the earliest. AwaitExpiredDate waits on SyncTime until an item's date is
 * reached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon;

namespace Belsavio.DataModels
{
    public static class ExpirationExtensions
    {
        
        public static DateTimeOffset GetEarliestDate(this IEnumerable<IExpiration> r)
        {
            // A null or empty sequence gives Eternal, which is the same result as a sequence in
            // which every item is eternal.
            if (r == null || !r.Any()) return Eternal;
            return r.Aggregate(ExpirationExtensions.Eternal, (earliest, i) =>
            {
                var targetExpirationDate = i.ExpiredDate;
                // An Eternal accumulator means no date has been kept yet, so the first date is
                // taken as it is; for example, [Eternal, 5th, 3rd] keeps 5th and then 3rd.
                if (earliest == ExpirationExtensions.Eternal) return targetExpirationDate;
                if (targetExpirationDate == ExpirationExtensions.Eternal) return earliest;
                return targetExpirationDate < earliest ? targetExpirationDate : earliest;
            });
        }
        
        public static T GetEarliest<T>(this IEnumerable<T> r) where T : IExpiration
        {
            // For reference types, default is null.
            if (r == null || !r.Any()) return default;
            // The search starts from the first item even when that item is eternal; any real date
            // then replaces it.
            var first = r.First();
            foreach (var i in r)
            {
                var targetExpirationDate = i.ExpiredDate;
                if (targetExpirationDate == ExpirationExtensions.Eternal) continue;
                var earliestExpirationDate = first.ExpiredDate;
                if (earliestExpirationDate == ExpirationExtensions.Eternal || targetExpirationDate < earliestExpirationDate)
                {
                    first = i;
                }
            }
            // When every item is eternal, default is returned rather than an eternal item.
            return first.ExpiredDate == ExpirationExtensions.Eternal ? default : first;
        }
        
        public static T GetEarliestWithoutExpired<T>(this IEnumerable<T> r, SyncTime time) where T : IExpiration
            => r.Where(x => !x.IsExpired(time)).GetEarliest();
        
        public static DateTimeOffset Eternal => default;
        
        /// <summary>
        /// A null item counts as eternal.
        /// </summary>
        public static bool IsEternal(this IExpiration item) => item == null || item.ExpiredDate == ExpirationExtensions.Eternal;
        
        public static bool IsExpired(this IExpiration item, SyncTime time) => item.IsExpired(time.CurrentServerTime);
        
        public static bool IsExpired(this IExpiration item, DateTimeOffset currentServerTime)
        {
            if (item == null) return false;
            // The item counts as expired only once its date is strictly before the given time; an
            // item whose date equals the current time is not expired yet.
            return item.ExpiredDate != ExpirationExtensions.Eternal && item.ExpiredDate < currentServerTime;
        }
        
        /// <summary>
        /// The method returns false at once for a null or eternal item, and returns true after
        /// AwaitFor completes for the item's date.
        /// </summary>
        public static async Task<bool> AwaitExpiredDate(this IExpiration item, SyncTime time, CancellationToken ct)
        {
            if (item == null) return false;
            var expiredDate = item.ExpiredDate;
            if (expiredDate == ExpirationExtensions.Eternal) return false;
            await time.AwaitFor(expiredDate, ct);
            return true;
        }
        
    }
}
