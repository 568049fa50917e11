/*
 * Turns the synced world ability into a boost object, a change stream and a no-war flag.
 */
using WelneLio.Inventories;
using System;
using System.Linq;
using System.Reactive.Linq;

namespace Belsavio.DataModels
{
	public static class WorldAbilityExtensions
	{
		internal static IBoost ToBoost(this WorldAbility ability)
		{
			var code = ability.DisplayBoostParameterCode;
			if (!code.HasValue)
				return null;
			return new WorldAbilityBoost(ability, code.Value);
		}

		public static IObservable<bool> WorldAbilityChanged(this SyncRepository repository, ParameterCode displayBoostParameterCode)
		{
			return Observable.Create<bool>(e =>
			{
				// Each subscriber gets its own cached code, starting from the current item, and is
				// notified only when the code changes; the starting value itself is never emitted.
				ParameterCode? cachedCode = repository.WorldAbility.Item?.DisplayBoostParameterCode;
                return repository.WorldAbility.ItemChanged()
                    .Select(x => x?.DisplayBoostParameterCode)
					.Where(x => cachedCode != x)
					.Subscribe(x =>
						{
							e.OnNext(x == displayBoostParameterCode);
							cachedCode = x;
						});
			});
		}


		/// <summary>
		/// A missing world ability counts as no war.
		/// </summary>
		public static bool IsNoWar(this SyncRepository repository)
			=> repository.WorldAbility.Item?.IsNoWar ?? false;


	}
}
