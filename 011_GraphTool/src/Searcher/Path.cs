/*
 * Enumerates simple paths through the searcher graph by depth-first recursion. Search yields every
 * partial path from a start node and stops extending a path once it reaches a terminal after the
 * start; SearchTerminal starts from each terminal and keeps only those finished paths. Path<TNode>
 * is an immutable linked chain from the last node back to the start.
 */
using System.Collections.Generic;
using System.Linq;

namespace GraphTool.Searcher
{
    public static class Path
    {
        public static IEnumerable<Path<TNode>> SearchTerminal<TNode>(IEnumerable<Node<TNode>> nodes)
            where TNode : INode
        {
            foreach (var n in nodes.Where(n => n.Original.IsTerminal))
            {
                foreach (var path in Search(n).Where(p => p.IsEnd))
                {
                    yield return path;
                }
            }
        }

        public static IEnumerable<Path<TNode>> Search<TNode>(Node<TNode> initialNode)
            where TNode : INode
            => Search(Path<TNode>.Create(initialNode));

        private static IEnumerable<Path<TNode>> Search<TNode>(Path<TNode> path)
            where TNode : INode
        {
            yield return path;
            // A path of two or more nodes ending at a terminal is not extended, so found paths
            // never pass through a terminal in the middle.
            if (path.IsEnd) yield break;
            foreach (var p in path.NextPaths)
            {
                foreach (var np in Search(p))
                {
                    yield return np;
                }
            }
        }
    }

    public class Path<TNode>
        where TNode : INode
    {
        private Path<TNode> Previous { get; }
        private Node<TNode> Last { get; }

        private Path(Path<TNode> previous, Node<TNode> last)
        {
            Previous = previous;
            Last = last;
        }

        public bool IsEnd => Previous != null && Last.Original.IsTerminal;

        public static Path<TNode> Create(Node<TNode> initialNode)
            => new Path<TNode>(null, initialNode);

        public IEnumerable<Path<TNode>> NextPaths =>
            Last.NextNodes
                .Where(n => !Nodes.Any(n2 => ReferenceEquals(n2, n)))
                .Select(n => new Path<TNode>(this, n));

        public IEnumerable<Node<TNode>> Nodes
        {
            get
            {
                if (Previous != null) foreach (var n in Previous.Nodes) yield return n;
                yield return Last;
            }
        }

        public int InitialId => Nodes.First().Original.Id;
        public int TerminalId => Last.Original.Id;
    }
}
