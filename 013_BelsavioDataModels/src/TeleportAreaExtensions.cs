/*
 * Finds the first area whose ranges contain a position, scanning in enumeration order and
 * returning null when none match.
 */
using System;
using System.Linq;
using System.Collections.Generic;

namespace Belsavio.DataModels
{
	public static class TeleportAreaExtensions
	{
		public static TeleportArea GetAreaOrDefault(this IEnumerable<TeleportArea> areas, PositionIndex position)
		{
			foreach (var area in areas)
			{
				// When areas overlap, the first one in the sequence wins; each area's Ranges must
				// be non-null for Any to run.
				if (area.Ranges.Any(x => x.Contains(position))) return area;
			}

			return null;
		}
	}
}
