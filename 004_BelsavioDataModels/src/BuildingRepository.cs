/*
 * Builds and looks up building outlines on top of a parent SyncRepository, passing through its
 * city ability and outline inventory and resolving the stronghold from the master data's
 * stronghold id.
 */
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    public class BuildingRepository
    {
        readonly SyncRepository _parent;
        MasterRepository Masters => _parent.Masters;

        internal BuildingRepository(SyncRepository parent)
        {
            _parent = parent;
        }

        public CityAbility CityAbility => _parent.CityAbility;
        public INotifyItemChangedInventory<BuildingOutline> BuildingOutlines => _parent.BuildingOutlines;
        IChangeable<BuildingOutline> _BuildingOutlines => _parent._BuildingOutlines;

        /// <summary>
        /// The new outline gets the master data and the parent repository through With before it is
        /// returned; this method doesn't add it to BuildingOutlines itself.
        /// </summary>
        public BuildingOutline CreateBuilding(int masterId, int placeId = 0)
        {
            var ret = new BuildingOutline(masterId, placeId);
            ret.With(_parent.Masters);
            ret.With(_parent);
            return ret;
        }

        /// <summary>
        /// Resolved on every access through the parent's BuildingRepository, using the stronghold
        /// master id.
        /// </summary>
        public BuildingOutline Stronghold => this._parent.BuildingRepository.GetBuilding(this.Masters.StrongholdMasterId);
    }
}
