/*
 * Gives a Valiant inventory an extension that returns a notifying holder for its hero.
 */
using WelneLio.Inventories;

namespace Belsavio.DataModels{
	static class ActiveHero {
		public static INotifyItemChangedItem<ValiantHero> GetActiveHero(
			this INotifyItemChangedInventory<Valiant> valiants
		  ) =>
			valiants.GetItemHolder(
				v => v.IsHero,
				v => { var vh = (ValiantHero)v; return vh.IsMissing ? null : vh; }
			);
	}
}
