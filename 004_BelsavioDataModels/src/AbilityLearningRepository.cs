/*
 * Builds one AbilityLearningTree for each tree the learner exposes and indexes the trees by id. It
 * keeps their nodes in step by subscribing to the learner's learnings inventory. Added and updated
 * learnings go to their tree's UpdateNode and removals are ignored. A clear either zeroes every
 * node or reapplies the items it carries. Dispose ends the subscription.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WelneLio;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    public class AbilityLearningRepository : IDisposable
    {
        /// <summary>
        /// ToDictionary throws on a repeated key, so the learner's trees must have distinct ids.
        /// </summary>
        Dictionary<int, AbilityLearningTree> _treesMap;

        System.IDisposable _subscription;

        public IEnumerable<AbilityLearningTree> Trees { get; }

        internal AbilityLearningRepository(IAbilityLearner learner)
        {
            Learner = learner;
            // ToArray builds the trees once, so the map and Trees share the same instances that
            // receive updates.
            Trees = learner.Trees.Select(x => new AbilityLearningTree(x.Id, learner, this)).ToArray();
            _treesMap = Trees.ToDictionary(x => x.TreeId);

            // The subscription starts only after the map exists, so the handler can always look
            // trees up.
            _subscription = Learner.Learnings.Changed.Subscribe(arg =>
           {
               switch (arg.Action)
               {
                   //  Learning が追加となるのは新しくスキルを習得するとき
                   case InventoryItemChangedAction.Added:
                   {
                       var learning = arg.Item;
                       // A learning for a tree this repository does not know is dropped silently
                       // by the null-conditional call.
                       var tree = _treesMap.GetValueOrDefault(learning.TreeId);
                       tree?.UpdateNode(learning);
                       break;
                   }
                   case InventoryItemChangedAction.Removed:
                   {
                       // A removal leaves node grades as they are.
                       break;
                   }
                   case InventoryItemChangedAction.Updated:
                   {
                       var learning = arg.Item;
                       var tree = _treesMap.GetValueOrDefault(learning.TreeId);
                       tree?.UpdateNode(learning);
                       break;
                   }
                   case InventoryItemChangedAction.Clear:
                   {
                       //  全てのはずであるが安全のため AllItems のチェックを行う
                       if (arg.AllItems == null || !arg.AllItems.Any())
                       {
                           // When the clear carries no items, every node of every tree is reset to
                           // grade 0.
                           foreach (var tree in _treesMap.Values)
                           {
                               foreach (var node in tree.Nodes)
                                   node.Info.Update(0);
                           }
                       }
                       else
                       {
                           // Otherwise the clear carries the full set, and each learning is
                           // reapplied to its tree.
                           foreach (var learning in arg.AllItems)
                           {
                               var tree = _treesMap.GetValueOrDefault(learning.TreeId);
                               tree?.UpdateNode(learning);
                           }
                       }
                       break;
                   }
               }
           });
        }

        public IAbilityLearner Learner { get; }

        public void Dispose()
        {
            // Without this call the handler keeps updating these trees after the caller is done
            // with them.
            _subscription.Dispose();
        }

        public AbilityLearningNode GetNode(int treeId, int nodeId)
        {
            // An unknown tree id gives a null tree, which then comes out as a null node.
            var tree = GetTree(treeId);
            var node = tree?.GetNode(nodeId);

            return node;
        }

        public AbilityLearningTree GetTree(int treeId)
            => _treesMap.GetValueOrDefault(treeId);
    }
}
