/*
 * Combines ability node requirements into an OR of AND groups. Or builds one AND group per term,
 * and And wraps each of a term's conditions in a RequirementAbilityNode. Sufficiency folds the
 * children's results with the And or Or extension.
 */
using System.Collections.Generic;
using System.Linq;

namespace Belsavio.DataModels
{
    public class RequirementCompositeAbilityNode : Requirement
    {
        public IEnumerable<Requirement> Conditions { get; }
        public bool IsOr { get; }
        internal static RequirementCompositeAbilityNode Or(IEnumerable<TermCondition> terms, AbilityLearningTree tree)
        {
            var conditions = terms.Select(x => And(x, tree)).ToArray();
            return new RequirementCompositeAbilityNode(conditions, true);
        }
        internal static RequirementCompositeAbilityNode And(TermCondition term, AbilityLearningTree tree)
        {
            // ToArray runs the iterator once here, so the TreeId defaulting below happens at
            // construction and the array's element type is Requirement.
            var conditions = CreateRequirementAbilityNodes(term, tree).ToArray<Requirement>();
            return new RequirementCompositeAbilityNode(conditions, false);
        }
        private RequirementCompositeAbilityNode(IEnumerable<Requirement> conditions, bool isOr)
        {
            Conditions = conditions;
            IsOr = isOr;
        }
        private static IEnumerable<Requirement> CreateRequirementAbilityNodes(TermCondition term, AbilityLearningTree tree)
        {
            var conditions = term.AndConditions;
            for (int i = 0; i < conditions.Length; i++)
            {
                var conditionAbilityNode = conditions[i];
                // Changes the condition object in place, keeping an explicit TreeId and otherwise
                // using the tree's, so the later name lookup has a tree id.
                conditionAbilityNode.TreeId = conditionAbilityNode.TreeId ?? tree.TreeId;
                yield return new RequirementAbilityNode(conditionAbilityNode, tree);
            }
        }
        internal override RequirementSufficiency CheckSufficiency(RequiredRepository repository)
        {
            // For example, groups [A and B] and [C], with A Enough, B Lack and C Enough, give Lack
            // for the first group and Enough overall.
            var sufficiency = Conditions.Select(c => c.CheckSufficiency(repository));
            return IsOr ? sufficiency.Or() : sufficiency.And();
        }
        protected override string GetName(MasterRepository masters) => "";
    }
}
