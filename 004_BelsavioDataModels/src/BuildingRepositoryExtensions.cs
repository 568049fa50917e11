/*
 * Lookup helpers over a BuildingRepository. Buildings are filtered from BuildingOutlines by
 * MasterId or listed through the sortable inventory's GetItems, and the building speed gain is
 * read from CityAbility.
 */
using System.Collections.Generic;
using System.Linq;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    public static class BuildingRepositoryExtensions
    {
        public static IEnumerable<BuildingOutline> GetBuildings(this IInventory<BuildingOutline> i, int masterId)
            => i.Items.Where(x => x.MasterId == masterId);
        public static IEnumerable<BuildingOutline> GetBuildings(this BuildingRepository r, int masterId)
            => r.BuildingOutlines.GetBuildings(masterId);

        public static IEnumerable<BuildingOutline> GetBuildings(this ISortableInventory<BuildingOutline> i)
            => i.GetItems();
        public static IEnumerable<BuildingOutline> GetBuildings(this BuildingRepository r)
            => r.BuildingOutlines.GetBuildings();

        /// <summary>
        /// Returns the first outline with this master id, in Items order, or null when there is
        /// none.
        /// </summary>
        public static BuildingOutline GetBuilding(this IInventory<BuildingOutline> i, int masterId)
            => i.GetBuildings(masterId).FirstOrDefault();
        public static BuildingOutline GetBuilding(this BuildingRepository r, int masterId)
            => r.BuildingOutlines.GetBuilding(masterId);

        public static int BuildingSpeedGain(this BuildingRepository r)
            => r.CityAbility.BuildingSpeedGain;
    }
}
