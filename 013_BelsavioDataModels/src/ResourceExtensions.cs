/*
 * Computes how many whole units of a cost bundle the resources can pay for, capped at max. Each
 * unit cost is divided by the ratio AbilityExtensions derives from costCutGain, and the result
 * holds that count with the matching total costs.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Belsavio.DataModels
{
    public static class ResourceExtensions
    {
        /// <summary>
        /// 現在のリソースで、Ability込みのコストがいくつ支払えるかを算出して、
        /// もっとも支払えるコストと最大支払い可能数を算出します。
        /// </summary>
        /// <returns>一番支払える可能性のあるReourceCostの最大数量と値</returns>
        /// <param name="resources">リソース</param>
        /// <param name="unitCosts">リソースの必要コスト</param>
        /// <param name="costCutGain">必要コストがAbility込みでどのくらい軽減されているか</param>
        public static QuantityAndCosts GetPayableQuantity<T>(
            this IEnumerable<T> resources,
            IEnumerable<ParameterIndexedValue> unitCosts,
            int costCutGain = 0,
            long max = long.MaxValue)
            where T : IIndexedValue
        {

            long maxQuantity = max;

            // Costs of 0 or less are skipped and never limit the count; when none are left, the
            // result is max.
            foreach (var unitCost in unitCosts.Where(x => x.Value > 0))
            {
                // First throws if no resource has the cost's index.
                var resource = resources.First(x => x.Index == unitCost.Index.Value);

                //必要コストが0だったら除算しない
                var cost = unitCost.Value / AbilityExtensions.GainToRatio(costCutGain);

                // A resource of 1000 against a scaled cost of 300 gives 3; the smallest such count
                // across all costs wins.
                var currentPayablequantity = (long)(resource.LongValue / cost);

                maxQuantity = Math.Min(maxQuantity, currentPayablequantity);
            }

            var maxCosts = unitCosts.Multiply(maxQuantity / AbilityExtensions.GainToRatio(costCutGain));

            return new QuantityAndCosts(maxQuantity, maxCosts);
        }
    }
}
