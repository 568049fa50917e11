/*
 * Gives a resource's collection-job remaining time, or null when no collection is exposed.
 */
using System;

namespace Belsavio.DataModels
{
	public static class FieldResourceExtensions
	{
		public static TimeSpan? GetCollectionRemainderTime(this IFieldResource r)
		{
			if (r.JobCollection != null) return r.JobCollection.RemainderTime;
			return null;
		}
	}
}
