
/*
 * Checks whether an ability node condition is met in a learning tree, and finds the node's master
 * data to supply its name.
 */
namespace Belsavio.DataModels
{
    public class RequirementAbilityNode : Requirement
    {
        ConditionAbilityNode _requirement;
        AbilityLearningTree _tree;
        internal RequirementAbilityNode(ConditionAbilityNode requirement, AbilityLearningTree tree)
        {
            _requirement = requirement;
            _tree = tree;
        }
        /// <summary>
        /// Resolves the node through the extension below, which needs the condition's TreeId to be
        /// set.
        /// </summary>
        protected override string GetName(MasterRepository masters)
        {
            var nodeMaster = masters.GetAbilityNodeMaster(_requirement);
            return nodeMaster.Name;
        }
        /// <summary>
        /// Uses the tree captured at construction; the repository argument is not consulted, so a
        /// null repository does not change the result.
        /// </summary>
        internal override RequirementSufficiency CheckSufficiency(RequiredRepository repository)
            => _requirement.IsEnough(_tree) ? RequirementSufficiency.Enough : RequirementSufficiency.Lack;
    }
    public static class ConditionExtensions
    {
        /// <summary>
        /// TreeId.Value throws InvalidOperationException when TreeId is null;
        /// RequirementCompositeAbilityNode fills it from its tree before it creates these
        /// requirements.
        /// </summary>
        public static AbilityNodeMaster GetAbilityNodeMaster(this MasterRepository repository, ConditionAbilityNode req)
            => repository.GetAbilityNodeMaster(req.TreeId.Value, req.NodeId);
        public static AbilityNodeMaster GetAbilityNodeMaster(this MasterRepository repository, int treeId, int nodeId)
            => repository.GetAcademyAbility().GetNode(treeId, nodeId);
    }
}
