using System.Collections;
using System.Collections.Generic;

namespace GeneratedCommon.Dependency
{
    /// <summary>
    /// Hands a repository to a field's value: the value itself when it depends on that
    /// repository, else each element of a list of them. Nulls are skipped. The With methods
    /// are in the data models' part of this class.
    /// </summary>
    public static partial class DependentExtensions
    {
        public static void SetRepository<TRepository>(this object value, TRepository repository)
        {
            var dependent = value as IDependent<TRepository>;
            if (dependent != null)
            {
                dependent.SetRepository(repository);
                return;
            }
            var items = value as IEnumerable;
            if (items == null || value is string) { return; }
            foreach (var x in items) { SetRepository(x, repository); }
        }

        public static void SetRepository<TItem, TRepository>(this IEnumerable<TItem> items, TRepository repository)
        {
            if (items == null) { return; }
            foreach (var x in items)
            {
                (x as IDependent<TRepository>)?.SetRepository(repository);
            }
        }
    }
}
