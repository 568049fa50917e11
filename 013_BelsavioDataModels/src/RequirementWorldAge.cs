
/*
 * Requires the current world age to have reached a given world-age master, and takes its name from
 * that master.
 */
namespace Belsavio.DataModels
{
    public class RequirementWorldAge : Requirement
    {
        private int _worldAgeMasterId;
        internal RequirementWorldAge(int worldAgeMasterId)
        {
            this._worldAgeMasterId = worldAgeMasterId;
        }
        protected override string GetName(MasterRepository masters)
        {
            var worldAgeMaster = masters.GetWorldAge(this._worldAgeMasterId);
            return worldAgeMaster.Name;
        }
        /// <summary>
        /// Treats a higher master id as a later age: current id 4 against a required 3 gives
        /// Enough, and 2 gives Lack. A null repository throws.
        /// </summary>
        internal override RequirementSufficiency CheckSufficiency(RequiredRepository repository)
            => repository.CurrentWorldAgeMaster.Id >= this._worldAgeMasterId ? RequirementSufficiency.Enough : RequirementSufficiency.Lack;
    }
}
