/*
 * An item can be combined only when its RequiredItems is non-null and non-empty.
 */
using System.Linq;

namespace Belsavio.DataModels
{
	public static class GradeStackableExtensions
	{
		public static bool CanCombine<T>(this T item) where T : IGradeStackable<T> => item.RequiredItems != null && item.RequiredItems.Any();
	}
}
