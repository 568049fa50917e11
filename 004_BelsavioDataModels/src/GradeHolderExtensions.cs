/*
 * Returns the first holder whose Grade equals grade, or default(T) when holders is null, empty or
 * has no match.
 */
using System.Collections.Generic;
using System.Linq;

namespace Belsavio.DataModels
{
	public static class GradeHolderExtensions
	{
		public static T GetGrate<T>(this IEnumerable<T> holders, int grade) where T : IGradeHolder
		{
			if (holders == null || holders.Any() == false) return default(T);
			return holders.FirstOrDefault(x => x.Grade == grade);
		}
	}
}
