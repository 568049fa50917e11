using System;
using System.Collections.Generic;
using System.Linq;

namespace Belsavio.DataModels
{
    /// <summary>
    /// Builds one tree per learner tree and keeps node grades in step with the learner's learning
    /// inventory until disposed.
    /// </summary>
    public class AbilityLearningRepository : IDisposable
    {
        private IDictionary<int, AbilityLearningTree> _treesMap;

        private IDisposable _subscription;

        public AbilityLearningRepository(IAbilityLearner learner)
        {
            Learner = learner;

            Trees = learner.Trees.Select(x => new AbilityLearningTree(x.Id, learner, this)).ToArray();
            _treesMap = Trees.ToDictionary(x => x.TreeId);

            // Inventory events can name trees unknown here, so lookups yield null and those events
            // are skipped.
            _subscription = ((WelneLio.Inventories.INotifyItemChanged<AbilityLearning>)learner.Learnings).Changed.Subscribe(arg =>
            {
                switch (arg.Action)
                {
                    case WelneLio.Inventories.InventoryItemChangedAction.Add:
                    case WelneLio.Inventories.InventoryItemChangedAction.Modify:
                        var learning = arg.Item;
                        var tree = _treesMap.GetValueOrDefault(learning.TreeId);
                        tree?.UpdateNode(learning);
                        break;
                    case WelneLio.Inventories.InventoryItemChangedAction.ReloadAll:
                        // An empty reload means nothing is learned, so every node returns to grade
                        // 0.
                        if (arg.AllItems == null || !arg.AllItems.Any())
                        {
                            foreach (var x in _treesMap.Values)
                            {
                                foreach (var node in x.Nodes) node.Info.Update(0);
                            }
                        }
                        else
                        {
                            // A non-empty reload only updates the nodes it lists; nodes it leaves
                            // out keep their current grade.
                            foreach (var x in arg.AllItems)
                            {
                                var itemTree = _treesMap.GetValueOrDefault(x.TreeId);
                                itemTree?.UpdateNode(x);
                            }
                        }

                        break;
                }
            });
        }

        public IEnumerable<AbilityLearningTree> Trees { get; }

        public IAbilityLearner Learner { get; }

        /// <summary>
        /// Ends the inventory subscription; without it the learner keeps this repository alive and
        /// keeps updating it.
        /// </summary>
        public void Dispose()
        {
            _subscription.Dispose();
        }

        /// <summary>
        /// Returns null if either the tree or the node is unknown.
        /// </summary>
        public AbilityLearningNode GetNode(int treeId, int nodeId) => GetTree(treeId)?.GetNode(nodeId);

        public AbilityLearningTree GetTree(int treeId) => _treesMap.GetValueOrDefault(treeId);
    }
}
