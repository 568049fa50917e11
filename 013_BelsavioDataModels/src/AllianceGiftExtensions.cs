/*
 * Keeps only the alliance gifts whose IsExpired is false; the filtering is deferred until the
 * result is enumerated.
 */
using System.Collections.Generic;
using System.Linq;

namespace Belsavio.DataModels
{
    public static class AllianceGiftExtensions
    {
        public static IEnumerable<AllianceGift> GetAvailable(this IEnumerable<AllianceGift> gifts)
        {
            return gifts.Where(x => !x.IsExpired);
        }
    }
}
