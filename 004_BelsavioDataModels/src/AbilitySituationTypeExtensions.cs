/*
 * Tests whether every low-six bit that is clear in b is also clear in a.
 */
using System;

namespace Belsavio.DataModels
{
	public static class AbilitySituationTypeExtensions
	{
		public static Boolean Includes(this AbilitySituationType a, AbilitySituationType b)
		{
			var y = ~(Int32)a & 63;
			var z = ~(Int32)b & 63;

			return (y & z) == z;
		}
	}
}
