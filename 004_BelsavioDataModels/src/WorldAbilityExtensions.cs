/*
 * Turns a world ability into a boost when it has a display code, and watches the sync repository's
 * world ability for changes to that code.
 */
using System;
using System.Linq;
using System.Reactive.Linq;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
	public static class WorldAbilityExtensions
	{
		internal static IBoost ToBoost(this WorldAbility ability)
		{
			var boostParameterCode = ability.DisplayBoostParameterCode;
			if (boostParameterCode == null) return null; 
			return new WorldAbilityBoost(ability, boostParameterCode.Value);
		}
		
		// 特殊な増幅スキル
		// バリア or 戦争診療
		public static IObservable<bool> WorldAbilityChanged(this SyncRepository repository, ParameterCode displayBoostParameterCode)
		{
			return Observable.Create<bool>(e =>
			{
				// Each subscription keeps its own last code, starting from the current item, and
				// emits only when the code changes, sending whether the new code equals the
				// requested one.
				var cachedCode = repository.WorldAbility.Item?.DisplayBoostParameterCode;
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

		// 戦争診療呪文がかかっているかどうか (侵略防御・敗戦不運なし)
		public static bool IsNoWar(this SyncRepository repository) => repository.WorldAbility.Item?.IsNoWar ?? false;
	}
}
