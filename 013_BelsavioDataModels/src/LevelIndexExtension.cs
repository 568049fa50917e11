/*
 * Maps experience onto an ordered ILevelIndex list: GetLevelIndex returns the index of the first
 * entry whose RequiredExp exceeds it (thresholds 100, 250 and 150 give 1), else the last index, or
 * -1 when the list is empty.
 */
using System.Collections.Generic;
using System.Linq;

namespace Belsavio.DataModels
{
    public static class LevelIndexExtension
    {
        public static int GetLevelIndex(this IEnumerable<ILevelIndex> list, long currentExp)
        {
            var idx = 0;
            foreach (var item in list)
            {
                if (currentExp < item.RequiredExp)
                    return idx;
                idx++;
            }
            return idx - 1;
        }
        public static long GetRequiredExp(this IEnumerable<ILevelIndex> list, int targetLevel)
        {
            // Level 2 reads entry 0; a missing entry or a null RequiredExp gives 0.
            var item = list.ElementAtOrDefault(targetLevel - 2);
            return item?.RequiredExp ?? 0;
        }
    }
}
