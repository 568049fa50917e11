/*
 * Lists troop skin masters and keeps those released at the repository's current time, given the
 * unlocked ids. Skin changes and availability queries are forwarded to the parent's API cast to
 * ITroopsApi.
 */
using GeneratedCommon.Dependency;
using WelneLio.Inventories;
using Belsavio.DataModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Belsavio.Models
{
	public class TroopsModel : ChildModelBase
	{
		public IEnumerable<TroopsSkinMaster> TroopsSkinMasters => Parent.Masters.TroopsSkins;

		public IEnumerable<TroopsSkinMaster> GetReleasedTroopsSkinMasters(int[] unlockedSkinMasterIds)
			=> TroopsSkinMasters.Where(x => x.IsReleased(Parent.Repository.Time, id => unlockedSkinMasterIds.Contains(id)));

		/// <summary>
		/// An explicit cast, so it throws InvalidCastException if Parent.Api does not implement
		/// ITroopsApi.
		/// </summary>
		private ITroopsApi Api => (ITroopsApi)Parent.Api;
		public Task ChangeTroopsSkinAsync(int troopsSkinMasterId)
		{
			return Api.ChangeTroopsSkinAsync(troopsSkinMasterId);
		}

		public Task<GetAvailableTroopsSkinsResponse> GetAvailableTroopsSkinsAsync()
		{
			return Api.GetAvailableTroopsSkinsAsync();
		}
	}
}
