/*
 * True when every bit of target is also set in self; a zero target always gives true.
 */
namespace Belsavio.DataModels
{
	public static class SummonableAreaTypeExtensions
	{
		public static bool HasFlag(this SummonableAreaType self, SummonableAreaType target)
			=> (self & target) == target;
	}
}
