/*
 * Models an ability-tree node that unlocks only when several other nodes are all learned. It is
 * built from an owning node, a combined condition and the nodes it needs. The constructor fixes
 * its layout position and its required-node list. Its requirements are produced lazily from the
 * owner's master data and from each part of the combined condition.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    /// <summary> それより前に2つ以上のスキルが習得されているとき、それに開放されるスキル。 </summary>
    public class AbilityLearningAndNode : AbilityLearningNodeBase
    {
        private Position _layout;

        private readonly AbilityLearningNode _owner;
        private readonly TermCondition _andCondition;

        public override bool IsAndNode
        {
            get { return true; }
        }
        public override Position Layout
        {
            get { return _layout; }
        }

        /// <summary>
        /// An AND node carries no upgrade information of its own, so callers receive null.
        /// </summary>
        public override AbilityUpgradeInfo GetAbilityUpgradeInfo()
        {
            return null;
        }

        internal AbilityLearningNode Owner { get { return _owner; } }
        public int TreeId { get { return _owner.Info.TreeId; } }

        internal AbilityLearningAndNode(AbilityLearningNode owner, TermCondition andCondition, IEnumerable<AbilityLearningNode> requiredNodes)
            : base(owner)
        {
            _owner = owner;
            _andCondition = andCondition;
            _layout = GetCenter(owner.Layout, requiredNodes.Select(x => x.Layout));

            RequiredNodes = requiredNodes.Cast<AbilityLearningNodeBase>().ToArray();
        }

        /// <summary>
        /// Returns the midpoint between the owner and the average of the other positions: n times
        /// the owner plus the sum, divided by 2n. Example: owner (0,0) with others (4,0) and (0,4)
        /// gives (4,4)/4 = (1,1).
        /// </summary>
        private static Position GetCenter(Position ownerPosition, IEnumerable<Position> positions)
        {
            var length = positions.Count();

            var layout = length * ownerPosition;
            foreach (var p in positions)
            {
                layout += p;
            }

            var position = layout / (2 * length);
            return position;
        }

        protected override IEnumerable<Requirement> GetRequirementsInternal()
        {
            // Requirements exist only at grade 0, and any higher grade yields an empty sequence.
            // As an iterator, this body runs only when the result is enumerated, and it runs again
            // on each enumeration.
            if (this.Grade == 0)
            {
                var master = _owner.Master;
                if (master.RequiredGrade != null)
                {
                    var masterId = _owner.Parent.Learner.GetBuildingMasterId();
                    yield return new RequirementBuilding(new ConditionBuilding(masterId, master.RequiredGrade.Value));
                }

                foreach (var c in _andCondition.AndConditions)
                {
                    var condition = c;
                    var conditionAbilityNode = condition as ConditionAbilityNode;
                    if (conditionAbilityNode != null)
                    {
                        // A missing tree id is filled with this node's tree. The value is written
                        // into the shared condition object, so it stays set for later
                        // enumerations.
                        conditionAbilityNode.TreeId = conditionAbilityNode.TreeId ?? this.TreeId;
                    }
                    yield return new RequirementAbilityNode(condition, _owner.Parent);
                }
            }
        }
    }
}
