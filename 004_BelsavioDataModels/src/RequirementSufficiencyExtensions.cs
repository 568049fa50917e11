/*
 * Folds several requirement statuses into one, ranking Lack below Buyable and Buyable below
 * Enough.
 */
using System.Collections.Generic;
using WelneLio.Reflection;

namespace Belsavio.DataModels
{
    public static class RequirementSufficiencyExtensions
    {
        /// <summary>
        /// 要求全てが充足しているかを判定する（全て)
        /// </summary>
        public static RequirementSufficiency And(this IEnumerable<RequirementSufficiency> sufficiencies)
        {
            // And stops at the first Lack; otherwise any Buyable wins. Example: Enough, Buyable,
            // Enough gives Buyable, and an empty sequence gives Enough.
            var buyable = false;
            foreach (var rs in sufficiencies)
            {
                if (rs == RequirementSufficiency.Lack) return RequirementSufficiency.Lack;
                if (rs == RequirementSufficiency.Buyable) buyable = true;
            }
            return buyable ? RequirementSufficiency.Buyable : RequirementSufficiency.Enough;
        }

        public static RequirementSufficiency Or(this IEnumerable<RequirementSufficiency> sufficiencies)
        {
            // Or stops at the first Enough. Example: Lack, Buyable gives Buyable, and an empty
            // sequence gives Lack.
            var buyable = false;
            foreach (var rs in sufficiencies)
            {
                if (rs == RequirementSufficiency.Enough) return RequirementSufficiency.Enough;
                if (rs == RequirementSufficiency.Buyable) buyable = true;
            }
            return buyable ? RequirementSufficiency.Buyable : RequirementSufficiency.Lack;
        }
    }
}
