/*
 * Builds an in-memory adjacency graph from input nodes for path searching. Create rejects
 * duplicate ids, wraps each input in a Node<TNode>, then links the neighbours listed in NextIds.
 * Links are added in both directions, so the result behaves as an undirected graph even when only
 * one side lists the other.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace GraphTool.Searcher
{
    public static class Node
    {
        public static IEnumerable<Node<TNode>> Create<TNode>(IEnumerable<TNode> originalNodes)
            where TNode : INode
            => Node<TNode>.Create(originalNodes);
    }
    public class Node<TNode>
        where TNode : INode
    {
        public IEnumerable<Node<TNode>> NextNodes => _nextNodes;
        public TNode Original { get; }
        private readonly List<Node<TNode>> _nextNodes = new List<Node<TNode>>();

        private Node(TNode original)
        {
            Original = original;
        }

        private void AddNextNode(Node<TNode> n)
        {
            // The reference check keeps each neighbour once, so a link listed by both ends, or
            // listed twice, is not duplicated.
            if (_nextNodes.Any(x => ReferenceEquals(x, n))) return;
            _nextNodes.Add(n);
        }

        public static IEnumerable<Node<TNode>> Create(IEnumerable<TNode> originalNodes)
        {
            var groups = originalNodes.GroupBy(n => n.Id);
            var duplicatedGroups = groups.Where(x => x.Count() > 1).ToArray();
            if (duplicatedGroups.Any())
            {
                var sb = new StringBuilder();
                sb.AppendLine("以下の重複があります:");
                foreach (var g in duplicatedGroups)
                {
                    // Only the first element of each duplicate group is reported, using its
                    // ToString.
                    sb.AppendLine(g.First().ToString());
                }
                throw new System.InvalidOperationException(sb.ToString());
            }
            var dic = new Dictionary<int, Node<TNode>>();
            foreach (var n in originalNodes)
            {
                dic[n.Id] = new Node<TNode>(n);
            }
            foreach (var n in originalNodes)
            {
                var searcherNode = dic[n.Id];
                if (n.NextIds == null) continue;
                foreach (var nextId in n.NextIds)
                {
                    if (dic.TryGetValue(nextId, out var nextSearcherNode))
                    {
                        searcherNode.AddNextNode(nextSearcherNode);
                        nextSearcherNode.AddNextNode(searcherNode);
                    }
                }
            }
            return dic.Values.ToArray();
        }
    }
}
