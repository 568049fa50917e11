/*
 * Models one node of an ability learning tree, as a base that subclasses fill in with layout,
 * AND/OR behaviour and raw requirements. The node's Info is built from the parent tree's id, a
 * node master and the tree's learner. Requirements come from the subclass and are combined with
 * the learner's master data and repository, then cached on first read. GetActivity gives an
 * observable item whose value is recomputed whenever a watched node's grade changes.
 */
using System.Collections.Generic;
using System.Linq;

using GeneratedCommon;
using WelneLio.Inventories;
using System.Reactive.Linq;
using WelneLio;

namespace Belsavio.DataModels
{
    public abstract class AbilityLearningNodeBase : IHasRequirement
    {
        public abstract bool IsAndNode { get; }

        public abstract Position Layout { get; }

        public abstract AbilityUpgradeInfo GetAbilityUpgradeInfo();
        protected abstract IEnumerable<Requirement> GetRequirementsInternal();

        protected AbilityLearningNodeBase(AbilityLearningTree parent, AbilityNodeMaster master)
        {
            Parent = parent;
            Info = new AbilityLearningNodeInfo(Parent.TreeId, master, parent.Learner);
        }

        /// <summary>
        /// Shares the owner's Info object rather than building a new one, so grade changes are seen
        /// through both nodes.
        /// </summary>
        protected AbilityLearningNodeBase(AbilityLearningNodeBase owner)
        {
            Parent = owner.Parent;
            Info = owner.Info;
        }

        public IAbilityLearner Learner
        {
            get { return Parent.Learner; }
        }

        public AbilityLearningTree Parent { get; private set; }

        public AbilityLearningNodeInfo Info { get; private set; }

        public IEnumerable<AbilityLearningNodeBase> RequiredNodes { get; protected set; }

        public IEnumerable<Requirement> GetRequirements()
        {
            return GetRequirementsInternal().With(Masters, Parent.Learner.GetRequiredRepository());
        }

        protected MasterRepository Masters
        {
            get { return Parent.Learner.MasterRepository; }
        }

        /// <summary>
        /// Filled on the first read of Requirements and never cleared in this class, so later calls
        /// reuse the first result.
        /// </summary>
        IEnumerable<Requirement> _requirements;

        public IEnumerable<Requirement> Requirements
        {
            get { return _requirements ?? (_requirements = GetRequirements()); }
        }

        protected int Grade
        {
            get { return Info.Grade.Item; }
        }

        bool IsMaxGrade
        {
            // An AND node counts as maxed only when every required node is maxed; an empty
            // RequiredNodes gives true, because All is true on an empty sequence.
            get { return IsAndNode ? RequiredNodes.All((n) => n.Info.IsMaxGrade) : Info.IsMaxGrade; }
        }

        public INotifyItemChangedItem<NodeActivity> GetActivity(AbilityLearningNodeBase requiredNode)
        {
            return new SimpleItemHolder<NodeActivity>(() =>
            {
                // The checks run in order: an unmaxed required node gives Inactive, then grade 0
                // gives NewlyActive, and anything else gives Active.
                if (!requiredNode.IsMaxGrade) return NodeActivity.Inactive;
                if (Info.Grade.Item == 0) return NodeActivity.NewlyActive;
                return NodeActivity.Active;
            },
            new[] { this, requiredNode }.Concat(requiredNode.RequiredNodes.Select(x => x)).Select(n => ((INotifyItemChanged<int>)n.Info.Grade).Changed).Merge().Select(x => (Null)null));
        }
    }
}
