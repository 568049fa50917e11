/*
 * Lazily reorders gifts so expired ones come first, capped by expiredMax, then unexpired ones,
 * with one running count bounding the combined total.
 */
using System.Collections.Generic;
using Belsavio.DataModels;

namespace Belsavio.Pages.Alliance
{
    public static class AllianceGiftViewModelExtensions
    {
        internal static IEnumerable<AllianceGift> Filter(
            this IEnumerable<AllianceGift> gifts,
            int max,
            int expiredMax = 3)
        {
            // Shared by both loops: with max 5 and two expired gifts yielded, at most three
            // unexpired gifts follow.
            var count = 0;
            foreach (var g in gifts)
            {
                if (g.IsExpired)
                {
                    yield return g;
                    count++;
                    if (count >= expiredMax)
                    {
                        break;
                    }
                }
            }
            // Enumerates the source a second time, so it must yield the same items again.
            foreach (var g in gifts)
            {
                if (!g.IsExpired)
                {
                    yield return g;
                    count++;
                    if (count >= max)
                    {
                        break;
                    }
                }
            }
        }
    }
}
