/*
 * Works out how many units can be paid for from the resources held and the unit costs, optionally
 * adjusted by a cost-cut gain. Returns that count together with the costs scaled to it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Belsavio.DataModels
{
	public struct QuantityAndCosts
	{
		public long Quantity { get; private set; }
		/// <summary>
		/// ParameterCodeは重複する。
		/// </summary>
		public IEnumerable<ParameterIndexedValue> Costs { get; private set; }

		public QuantityAndCosts(long quantity, IEnumerable<ParameterIndexedValue> costs)
			: this()
		{
			Quantity = quantity;
			Costs = costs;
		}
	}

	public static class ResourceExtensions
	{
		/// <summary>
		/// 所持している資源と単価から、支払い可能な最大の数を算出する。
		/// </summary>
		public static QuantityAndCosts GetPayableQuantity<T>(this IEnumerable<T> resources, IEnumerable<ParameterIndexedValue> unitCosts, int costCutGain = 0, long max = long.MaxValue) where T : IIndexedValue
		{
			long result = max;
			// Only positive costs limit the count, and the result starts at max, so max is
			// returned when no cost is positive. Each cost needs a matching resource or First
			// throws. Holding 100 at a cost of 35 with ratio 1 gives 100/35 = 2.857, which becomes
			// 2.
			foreach (var unitCost in unitCosts.Where(x => x.Value > 0))
			{
				var currentResource = resources.First(x => x.Index == (short)unitCost.Index);
				var current = unitCost.Value / AbilityRepositoryExtensions.GainToRatio(costCutGain);
				var calc = (long)(currentResource.LongValue / current);
				//最小の行動回数を選出する
				result = Math.Min(result, calc);
			}
			var outQuantity = new QuantityAndCosts(result,
				unitCosts.Multiply(result / AbilityRepositoryExtensions.GainToRatio(costCutGain)));
			return outQuantity;
		}
	}
}
