/*
 * Keeps only the gifts whose IsExpired is false, lazily, as the sequence is enumerated.
 */
using System.Collections.Generic;
using System.Linq;

namespace Belsavio.DataModels
{
    public static class AllianceGiftExtensions
    {
        public static IEnumerable<AllianceGift> GetAvailable(this IEnumerable<AllianceGift> gifts)
            => gifts.Where(x => !x.IsExpired);
    }
}
