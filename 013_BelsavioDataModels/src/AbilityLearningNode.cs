/*
 * Models one learnable node of an ability tree, built from its master data, where the node's
 * current grade decides its upgrade info, prerequisites and costs. Grades count from 1, and grade
 * 0 means the node is not learned. GetAbilityGradeMaster maps a grade to a master entry and clamps
 * it, so lookups past the last grade reuse the final entry. Resolve turns the master's
 * prerequisite conditions into references to sibling nodes. GetRequirementsInternal lists what the
 * next grade needs, and GetAbilityUpgradeInfo combines both with timing and rewards for display.
 */
using System.Collections.Generic;
using System.Linq;

namespace Belsavio.DataModels
{
    public class AbilityLearningNode : AbilityLearningNodeBase
    {
        public override bool IsAndNode => false;

        public override Position Layout => Master.Layout;

        internal AbilityNodeMaster Master => Info.Master;

        public override AbilityUpgradeInfo GetAbilityUpgradeInfo()
        {
            var currentAbility = GetAbilities();
            var nextAbility = GetNextAbilities();
            var lastGradeAbility = Master.Grades.Last().Abilities;
            var abilities = AbilityUpgradeItem.Create(currentAbility, nextAbility, lastGradeAbility, Masters);
            // Rewards come from the next grade's entry. At max grade the clamp returns the last
            // entry, e.g. 3 grades with Grade 3 asks for grade 4, which gives index 3, clamped to
            // 2.
            var rewards = GetAbilityGradeMaster(Grade + 1).Rewards;
            return new AbilityUpgradeInfo(abilities, RequiredSeconds, OriginalRequiredSeconds, Requirements, rewards);
        }

        private AbilityGradeMaster GetAbilityGradeMaster(int grade)
        {
            // Converts a 1-based grade to an array index, then clamps it to the valid range. Grade
            // 0 and grade 1 both read Grades[0].
            var i = grade - 1;
            if (i < 0) i = 0;
            if (i >= Master.Grades.Length) i = Master.Grades.Length - 1;
            return Master.Grades[i];
        }

        internal AbilityIndexedValue[] GetAbilities()
        {
            return GetAbilities(Grade);
        }

        AbilityIndexedValue[] GetNextAbilities()
        {
            return GetAbilities(Grade + 1);
        }

        AbilityIndexedValue[] GetAbilities(int grade)
        {
            // An unlearned node has no abilities, so the current list is empty at grade 0. The
            // next list is never empty, because grade 1 is read.
            if (grade == 0) return new AbilityIndexedValue[] { };
            return GetAbilityGradeMaster(grade).Abilities;
        }

        internal AbilityLearningNode(AbilityLearningTree parent, AbilityNodeMaster master)
            : base(parent, master)
        {
        }
        
        /// <summary>
        /// This is a lazy iterator, so RequiredNodes is set only once the caller enumerates it to
        /// the end. Each RequiredConditions entry adds at most one item to RequiredNodes: either a
        /// node or a new AND node.
        /// </summary>
        internal IEnumerable<AbilityLearningAndNode> Resolve(IEnumerable<AbilityLearningNode> nodes)
        {
            var tmp = new List<AbilityLearningNodeBase>();
            if (Master.RequiredConditions == null)
            {
                RequiredNodes = tmp;
                yield break;
            }

            foreach (var condition in Master.RequiredConditions)
            {
                // Only ability-node conditions count. Each is matched by NodeId against the given
                // nodes, unmatched ones are dropped, and a node named twice is kept once.
                var conditions = condition.AndConditions
                    .OfType<ConditionAbilityNode>().Where(r => !r.TreeId.HasValue || r.TreeId == Info.TreeId) // 他の木は条件にならない
                    .Select(r => new { Condition = r, Node = nodes.FirstOrDefault(x => x.Info.NodeId == r.NodeId) })
                    .Where(a => a.Node != null)
                    .Select(a => a.Node)
                    .Distinct()
                    .ToArray();

                // A condition whose nodes all fall outside this tree or are unknown adds no
                // prerequisite.
                if (conditions.Length == 0) continue;

                // A single prerequisite node is referenced directly. Two or more become an
                // AbilityLearningAndNode, which is also yielded so the caller receives the extra
                // nodes this creates.
                if (conditions.Length == 1)
                {
                    var one = conditions[0];
                    tmp.Add(one);
                }
                else
                {
                    var andNode = new AbilityLearningAndNode(this, condition, conditions);
                    tmp.Add(andNode);
                    yield return andNode;
                }
            }

            RequiredNodes = tmp;
        }

        /// <summary>
        /// The academy building, prerequisite-node and world-age checks are produced only while the
        /// node is at grade 0. Resource and consumable costs apply to every grade below the
        /// maximum.
        /// </summary>
        protected override IEnumerable<Requirement> GetRequirementsInternal()
        {
            RequirementWorldAge requirementWorldAge = null;

            // Requirement for Node
            if (Grade == 0)
            {
                if (Master.RequiredGrade != null)
                {
                    var academyId = Parent.Learner.GetBuildingMasterId();
                    var rBuilding = new RequirementBuilding(new ConditionBuilding(academyId, Master.RequiredGrade.Value));
                    yield return rBuilding;
                }

                if (Master.RequiredConditions != null && Master.RequiredConditions.Any())
                {
                    if (Master.RequiredConditions.Length == 1)
                    {
                        var condition = Master.RequiredConditions[0];
                        // A lone condition with no AND parts produces no node requirement. Several
                        // conditions are always combined with Or, even if some are empty.
                        if (condition.AndConditions.Any())
                        {
                            yield return RequirementCompositeAbilityNode.And(condition, Parent);
                        }
                    }
                    else
                    {
                        yield return RequirementCompositeAbilityNode.Or(Master.RequiredConditions, Parent);
                    }
                }

                if (Master.RequiredWorldAgeMasterId.HasValue)
                {
                    // The world-age check is held back rather than yielded here, so that each
                    // resource requirement can carry it.
                    requirementWorldAge = new RequirementWorldAge(Master.RequiredWorldAgeMasterId.Value);
                }
            }

            // Requirement for Grade..
            if (Info.IsMaxGrade) yield break;
            // Because grades are 1-based, Grades[Grade] is the entry for the next grade, e.g.
            // Grade 0 reads grade 1's costs. The max-grade exit above keeps the index in range.
            var grade = Master.Grades[Grade];
            if (grade.RequiredResources != null)
            {
                foreach (var resource in grade.RequiredResources)
                {
                    if (requirementWorldAge == null)
                    {
                        var rResource = new RequirementResource(resource);
                        yield return rResource;
                    }
                    else
                    {
                        var r = new RequirementResourceWithWorldAge(resource, requirementWorldAge);
                        yield return r;
                    }
                }
            }

            if (grade.RequiredConsumables != null)
            {
                foreach (var consumable in grade.RequiredConsumables)
                {
                    var rConsumable = new RequirementConsumable(consumable);
                    yield return rConsumable;
                }
            }

            if (requirementWorldAge != null)
            {
                yield return requirementWorldAge; // show last world age icon in requirement view
            }
        }

        /// <summary>
        /// The base time is divided by the boost ratio and rounded, e.g. 600 seconds with a ratio
        /// of 1.5 gives 400.
        /// </summary>
        private int RequiredSeconds => (int) System.Math.Round(OriginalRequiredSeconds / Parent.ResearchSpeedBoostedGain.GainToRatio());

        /// <summary>
        /// The time is 0 at max grade, or when the next grade sets no time.
        /// </summary>
        private int OriginalRequiredSeconds => Info.IsMaxGrade ? 0 : Master.Grades[Grade].RequiredSeconds ?? 0;
    }
}
