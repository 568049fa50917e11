/*
 * Builds one ItemizedGainContentModel per detail display type chosen by the soldier master's Type
 * and Tier, each wrapping the model's itemized gain for that type.
 */
using Belsavio.DataModels;
using Belsavio.Models;
using System.Linq;

namespace Belsavio
{
	public static class ItemizedGainContentModelExtensions
	{
		public static System.Collections.Generic.IEnumerable<ItemizedGainContentModel> ToItemizedGainContentModels( this SoldierMaster soldierMaster , SoldierModel model )
		{
			// Select is lazy, so GetItemizedGain runs once per type only when the result is
			// enumerated, and again on each re-enumeration.
			return AbilityDisplayConstants.GetSoldierDetailDisplayTypes(soldierMaster.Type , soldierMaster.Tier).Select( x => 
				new ItemizedGainContentModel( model.GetItemizedGain( x, true)));
		}
	}
}
