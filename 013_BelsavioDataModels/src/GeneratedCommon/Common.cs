/*
 * Extension helpers that attach a repository to dependent records and return them, plus ToIdentity
 * conversions from several data-model ids to Identity, where null and nullable inputs map to the
 * default Identity.
 */
#pragma warning disable 1591

using System.Linq;

namespace GeneratedCommon.Dependency
{

	public static partial class DependentExtensions
	{
		/// <summary>
		/// A null instance is returned as default without calling SetRepository. Otherwise the same
		/// object comes back, so calls can be chained.
		/// </summary>
		public static TInstance With<TInstance, TRepository>(this TInstance instance, TRepository masters)
			where TInstance : global::GeneratedCommon.IDependent<TRepository>
		{
			if (instance == null) return default(TInstance);

			instance.SetRepository(masters);
			return instance;
		}

		/// <summary>
		/// Select is lazy, so SetRepository runs only as the result is enumerated, and again on
		/// each enumeration. A null sequence gives an empty array.
		/// </summary>
		public static global::System.Collections.Generic.IEnumerable<TInstance> With<TInstance, TRepository>(this global::System.Collections.Generic.IEnumerable<TInstance> instances, TRepository masters) where TInstance : IDependent<TRepository>
		{
			return instances != null
				? instances.Select(x => x.With(masters))
				: new TInstance[] { };
		}

		/// <summary>
		/// ToArray forces every element to receive the repository now. Because AsEnumerable returns
		/// its argument unchanged, a null array yields an empty array instead of throwing.
		/// </summary>
		public static TInstance[] With<TInstance, TRepository>(this TInstance[] instances, TRepository masters) where TInstance : IDependent<TRepository>
		{
			return instances.AsEnumerable().With(masters).ToArray();
		}
	}

}

namespace WelneLio.Inventories
{
	
	public static class ToIdentityExtensions
	{
		public static global::WelneLio.Inventories.Identity ToIdentity(this global::Belsavio.DataModels.AbilityCode id)
		{
			return new global::WelneLio.Inventories.Identity(id.Value);
		}

		public static global::WelneLio.Inventories.Identity ToIdentity(this global::Belsavio.DataModels.AbilityCode? id)
		{
			return id.HasValue
				? id.Value.ToIdentity()
				: default(global::WelneLio.Inventories.Identity);
		}

		public static global::WelneLio.Inventories.Identity ToIdentity(this global::Belsavio.DataModels.BadgeType id)
		{
			// The enum goes through its int value, widened to long; for example, a member with
			// value 3 becomes Identity(3L).
			return new global::WelneLio.Inventories.Identity((long)(int)id);
		}

		public static global::WelneLio.Inventories.Identity ToIdentity(this global::Belsavio.DataModels.BadgeType? id)
		{
			return id.HasValue
				? id.Value.ToIdentity()
				: default(global::WelneLio.Inventories.Identity);
		}

		public static global::WelneLio.Inventories.Identity ToIdentity(this global::Belsavio.DataModels.ChatId id)
		{
			// A null ChatId maps to the default Identity instead of being passed on.
			return id != null
				? new global::WelneLio.Inventories.Identity(id)
				: default(global::WelneLio.Inventories.Identity);
		}

		public static global::WelneLio.Inventories.Identity ToIdentity(this global::Belsavio.DataModels.ParameterCode id)
		{
			return new global::WelneLio.Inventories.Identity((int)id.Value);
		}

		public static global::WelneLio.Inventories.Identity ToIdentity(this global::Belsavio.DataModels.ParameterCode? id)
		{
			return id.HasValue
				? id.Value.ToIdentity()
				: default(global::WelneLio.Inventories.Identity);
		}

		public static global::WelneLio.Inventories.Identity ToIdentity(this global::Belsavio.DataModels.PositionIndex id)
		{
			return new global::WelneLio.Inventories.Identity(id.Value);
		}

		public static global::WelneLio.Inventories.Identity ToIdentity(this global::Belsavio.DataModels.PositionIndex? id)
		{
			return id.HasValue
				? id.Value.ToIdentity()
				: default(global::WelneLio.Inventories.Identity);
		}

	}
	
}
