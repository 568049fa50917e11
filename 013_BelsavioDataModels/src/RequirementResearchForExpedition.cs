
/*
 * Checks an ability node condition against the research state in the required repository rather
 * than against a learning tree.
 */
namespace Belsavio.DataModels
{
    public class RequirementResearchForExpedition : Requirement
    {
        ConditionAbilityNode _requirement;
        internal RequirementResearchForExpedition(ConditionAbilityNode requirement)
        {
            _requirement = requirement;
        }
        /// <summary>
        /// The condition's TreeId must already be set, since nothing here fills it in.
        /// </summary>
        protected override string GetName(MasterRepository masters)
        {
            var nodeMaster = masters.GetAbilityNodeMaster(_requirement);
            return nodeMaster.Name;
        }
        protected override void SetRepository(RequiredRepository repository)
        {
            base.SetRepository(repository);
        }
        /// <summary>
        /// Needs a non-null repository, because it reads ResearchRepository directly.
        /// </summary>
        internal override RequirementSufficiency CheckSufficiency(RequiredRepository repository)
            => _requirement.IsEnough(repository.ResearchRepository) ? RequirementSufficiency.Enough : RequirementSufficiency.Lack;
    }
}
