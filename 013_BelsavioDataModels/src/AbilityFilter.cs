/*
 * Gathers the distinct ability indexes from all items and looks each one up through the first
 * item's master repository. It then orders the results by Order, with a missing Order sorting
 * last, and then by code.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Belsavio.DataModels
{
	public static class AbilityFilter
	{
		public static AbilityDisplayMaster[] GetAbilityDisplayMasters<T>(this IEnumerable<T> items,
			Func<T, IEnumerable<AbilityIndexedValue>> getAbilities) where T : IAbilityRepository
		{
			var items_e = items.EmptyIfNull();

			var first = items_e.FirstOrDefault();
			if (first == null) return new AbilityDisplayMaster[0];

			var masters = first.MasterRepository;
			return items_e.SelectMany(p => getAbilities(p).Select(a => a.Index)).Distinct()
				.Select(i => masters.GetAbilityDisplay(i))
				.OrderBy(m => m.Order.HasValue ? m.Order : int.MaxValue)
				.ThenBy(m => m.Code.Value)
				.ToArray();
		}
	}
}
