/*
 * Folds several sufficiency states into one, with AND letting Lack win and OR letting Enough win.
 */
using System.Collections.Generic;

namespace Belsavio.DataModels
{
    public static class RequirementSufficiencyExtensions
    {
        /// <summary>
        /// AND計算を行います。
        /// 一つでもLackなら、Lack。
        /// Buyableが含まれるなら、Buyable。
        /// である。
        /// </summary>
        /// <param name="sufficiencies"></param>
        /// <returns></returns>
        public static RequirementSufficiency And(this IEnumerable<RequirementSufficiency> sufficiencies)
        {
            bool isBuyable = false;
            // Stops at the first Lack, so later items are not evaluated, and an empty sequence
            // yields Enough. For example, Enough, Buyable, Enough gives Buyable.
            foreach (var sufficiency in sufficiencies)
            {
                if (sufficiency == RequirementSufficiency.Lack)
                    return RequirementSufficiency.Lack;
                if (sufficiency == RequirementSufficiency.Buyable)
                    isBuyable = true;
            }
            return isBuyable ? RequirementSufficiency.Buyable : RequirementSufficiency.Enough;
        }
        /// <summary>
        /// OR計算を行います。
        /// 一つでもEnoughなら、Enough。
        /// Buyableが含まれるなら、Buyable。
        /// である。
        /// </summary>
        /// <param name="sufficiencies"></param>
        /// <returns></returns>
        public static RequirementSufficiency Or(this IEnumerable<RequirementSufficiency> sufficiencies)
        {
            bool isBuyable = false;

            // Stops at the first Enough, and an empty sequence yields Lack. For example, Lack,
            // Buyable gives Buyable, and Lack, Lack gives Lack.
            foreach (var sufficiency in sufficiencies)
            {
                if (sufficiency == RequirementSufficiency.Enough)
                    return RequirementSufficiency.Enough;
                if (sufficiency == RequirementSufficiency.Buyable)
                    isBuyable = true;
            }
            return isBuyable ? RequirementSufficiency.Buyable : RequirementSufficiency.Lack;
        }
    }
}
