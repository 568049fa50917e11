/*
 * Reports whether a field job has anything active: it is barriered, has a victory value, or has a
 * job collection; a null job returns false.
 */
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    public static class FieldJobExtensions
    {
        /// <summary>
        /// GotoかConversationか、エネミー情報が入っているか、
        /// JobCollectionが入っているかのどれかが当てはまったならtrue
        /// </summary>
        public static bool HasAnyEnabledJob(this IFieldJob fieldJob)
        {
            if (fieldJob == null) return false;

            return fieldJob.IsBarriered
                || fieldJob.IsVictory != null
                || fieldJob.JobCollection != null;
        }
    }
}
