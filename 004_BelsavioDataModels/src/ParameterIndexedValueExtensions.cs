/*
 * Extension methods that scale every cost in a sequence and sum the values that share a parameter
 * code.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Belsavio.DataModels
{
	public static class ParameterIndexedValueExtensions
	{
		public static IEnumerable<ParameterIndexedValue> Multiply(this IEnumerable<ParameterIndexedValue> unitCosts, Int64 quantity)
		{
			// ToArray runs at once, so enumerating the result later does not repeat the
			// multiplication.
			return unitCosts.Select(x => x.Multiply(quantity)).ToArray();
		}
		public static IEnumerable<ParameterIndexedValue> Multiply(this IEnumerable<ParameterIndexedValue> unitCosts, double ratio)
		{
			return unitCosts.Select(x => x.Multiply(ratio)).ToArray();
		}
		/// <summary>
		/// ParameterCodeで合計する。
		/// </summary>
		public static IEnumerable<ParameterIndexedValue> Merge(this IEnumerable<ParameterIndexedValue> indexedValue)
		{
			// Groups by the code's Value and casts the key back, keeping first-appearance order:
			// (A,2),(B,1),(A,3) gives (A,5),(B,1). The result is lazy, and a long Sum that
			// overflows throws OverflowException.
			return
				from x in indexedValue.GroupBy(x => x.Index.Value)
				select new ParameterIndexedValue((ParameterCode)x.Key, (from y in x select y.Value).Sum());
		}
	}
}
