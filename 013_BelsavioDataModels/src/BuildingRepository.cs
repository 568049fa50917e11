/*
 * Exposes the building side of a shared SyncRepository: its properties forward to the parent's
 * building inventory and city ability, and CreateBuilding builds a new BuildingOutline and hands
 * it the parent's masters and the parent itself before returning it. The extension methods look
 * buildings up by master id, either as a lazily filtered sequence or as the first match, and can
 * be called on a raw inventory or on the repository.
 */
using System.Linq;
using GeneratedCommon;
using WelneLio.Inventories;
using System.Collections.Generic;
using GeneratedCommon.Dependency;

namespace Belsavio.DataModels
{
    public class BuildingRepository
    {
        private readonly SyncRepository _parent;
        private MasterRepository Masters => _parent.Masters;
        
        internal BuildingRepository(SyncRepository parent)
        {
            _parent = parent;
        }

        public CityAbility CityAbility => _parent.CityAbility;
        
        public INotifyItemChangedInventory<BuildingOutline> BuildingOutlines => _parent.BuildingOutlines;
        private IChangeable<BuildingOutline> _BuildingOutlines => _parent._BuildingOutlines;

        public BuildingOutline CreateBuilding(int masterId, int placeId = 0)
        {
            var building = new BuildingOutline(masterId, placeId);
            // The new outline gets the master data first and then the owning repository, both
            // before the caller receives it.
            building.With(_parent.Masters);
            building.With(_parent);
            return building;
        }

        /// <summary>
        /// Goes through the parent's BuildingRepository rather than this instance, and yields the
        /// first building whose MasterId is the stronghold master id, or default when none exists.
        /// </summary>
        public BuildingOutline Stronghold => _parent.BuildingRepository.GetBuilding(MasterRepository.StrongholdMasterId);
    }

    public static class BuildingRepositoryExtensions
    {
        /// <summary>
        /// The filter is deferred, so each enumeration reads the inventory's current Items; an
        /// unknown master id gives an empty sequence.
        /// </summary>
        public static IEnumerable<BuildingOutline> GetBuildings(this IInventory<BuildingOutline> i, int masterId) =>
            i.Items.Where(x => x.MasterId == masterId);

        public static IEnumerable<BuildingOutline> GetBuildings(this BuildingRepository r, int masterId) =>
            r.BuildingOutlines.GetBuildings(masterId);
        
        /// <summary>
        /// Returns whatever the sortable inventory's GetItems yields for argument 0, without
        /// further filtering.
        /// </summary>
        public static IEnumerable<BuildingOutline> GetBuildings(this ISortableInventory<BuildingOutline> i) =>
            i.GetItems(0);

        public static IEnumerable<BuildingOutline> GetBuildings(this BuildingRepository r) =>
            r.BuildingOutlines.GetBuildings();

        /// <summary>
        /// Takes the first match in the inventory's Items order, so with duplicates of one master
        /// id the rest are ignored; with no match the result is default.
        /// </summary>
        public static BuildingOutline GetBuilding(this IInventory<BuildingOutline> i, int masterId) =>
            i.GetBuildings(masterId).FirstOrDefault();

        public static BuildingOutline GetBuilding(this BuildingRepository r, int masterId) =>
            r.BuildingOutlines.GetBuilding(masterId);
                
        public static int BuildingSpeedGain(this BuildingRepository r) => r.CityAbility.BuildingSpeedGain;
    }
}
