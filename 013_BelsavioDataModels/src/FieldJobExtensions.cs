/*
 * True when a non-null field job is barriered, has victory state, or exposes jobs.
 */
namespace Belsavio.DataModels
{
	public static class FieldJobExtensions
	{
		public static bool HasAnyEnabledJob(this IFieldJob fieldJob)
		{
			return fieldJob != null && (fieldJob.IsBarriered || fieldJob.IsVictory != null || fieldJob.JobCollection != null);
		}
	}
}
