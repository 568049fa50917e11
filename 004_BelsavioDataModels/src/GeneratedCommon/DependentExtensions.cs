/*
 * Attaches a repository to each IDependent instance through SetRepository and returns the same
 * instance for chaining. A null instance yields default, and a null sequence or array yields an
 * empty array.
 */
using System.Collections.Generic;
using System.Linq;

namespace GeneratedCommon.Dependency
{
public static partial class DependentExtensions
{
	public static TInstance With<TInstance, TRepository>(this TInstance instance, TRepository masters)
	where TInstance : IDependent<TRepository>
	{
		if (instance == null) return default(TInstance);

		instance.SetRepository(masters);
		return instance;
	}

	public static IEnumerable<TInstance> With<TInstance, TRepository>(this IEnumerable<TInstance> instances, TRepository masters)
	where TInstance : IDependent<TRepository>
	{
		// This is lazy: SetRepository runs only as the result is enumerated, and again on each
		// enumeration. The array overload forces it once through ToArray.
		return instances == null
			? new TInstance[0]
			: instances.Select(x => x.With(masters))
			;
	}

	public static TInstance[] With<TInstance, TRepository>(this TInstance[] instances, TRepository masters)
	where TInstance : IDependent<TRepository>
	{
		return instances.AsEnumerable().With(masters).ToArray();
	}
}
}
