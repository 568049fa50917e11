
/*
 * Wraps a building condition, exposing its grade and master id and checking it against the
 * buildings in the required repository.
 */
namespace Belsavio.DataModels
{
    public class RequirementBuilding : Requirement
    {
        ConditionBuilding _requirement;
        internal RequirementBuilding(ConditionBuilding requirement)
        {
            _requirement = requirement;
        }
        public override int Grade => _requirement.Grade;
        public int MasterId => _requirement.MasterId;
        protected override string GetName(MasterRepository masters)
        {
            var buildingMaster = masters.GetBuilding(_requirement.MasterId);
            return buildingMaster.Name;
        }
        /// <summary>
        /// This reads repository.Buildings without a null check, so it needs a non-null repository,
        /// unlike the item requirements.
        /// </summary>
        internal override RequirementSufficiency CheckSufficiency(RequiredRepository repository)
            => _requirement.IsEnough(repository.Buildings) ? RequirementSufficiency.Enough : RequirementSufficiency.Lack;
    }
}
