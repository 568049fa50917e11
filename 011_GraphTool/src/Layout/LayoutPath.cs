/*
 * Converts the searcher's terminal-to-terminal paths into position lists for layout.
 * PathCollection.Create builds the searcher graph, groups the found paths by start node id, drops
 * those below minLength and wraps each remaining group in a PathGroup of position-only Path
 * objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GraphTool.Searcher;

namespace GraphTool.Layout
{
    public class Path
    {
        public IEnumerable<NodePosition> Positions { get; }
        public int TerminalId { get; }
        private Path(IEnumerable<NodePosition> positions, int terminalId)
        {
            // ToArray snapshots the positions, so later reads do not re-run the query over the
            // searcher nodes.
            Positions = positions.ToArray();
            TerminalId = terminalId;
        }

        internal static Path Create<TNode>(Searcher.Path<TNode> path)
            where TNode : INode, IViewNode
            => new Path(path.Nodes.Select(n => n.Original.Position), path.TerminalId);
    }

    public class PathCollection
    {
        /// <summary>
        /// Keyed by start node id; SortedList makes Groups enumerate in ascending id order.
        /// </summary>
        private SortedList<int, PathGroup> _groups = new SortedList<int, PathGroup>();

        /// <summary>
        /// Throws KeyNotFoundException for an id that has no kept paths.
        /// </summary>
        public PathGroup GetGroup(int initialId) => _groups[initialId];

        public IEnumerable<PathGroup> Groups => _groups.Values;

        public static PathCollection Create<TNode>(IEnumerable<TNode> nodes, int minLength)
            where TNode : INode, IViewNode
        {
            var original = Node.Create(nodes);
            var terminalPaths = Searcher.Path.SearchTerminal(original);
            var initialPathsGroups = terminalPaths.GroupBy(p => p.InitialId);
            var collection = new PathCollection();
            foreach (var initialPathsGroup in initialPathsGroups)
            {
                var paths = initialPathsGroup
                    .Where(p => p.Nodes.Count() >= minLength).ToArray();
                if (paths.Any())
                {
                    collection._groups[initialPathsGroup.Key] = PathGroup.Create<TNode>(initialPathsGroup.Key, paths);
                }
            }
            return collection;
        }
    }

    public class PathGroup
    {
        public int InitialId { get; }
        public IEnumerable<Path> Paths { get; }

        private PathGroup(int initialId, IEnumerable<Path> paths)
        {
            InitialId = initialId;
            Paths = paths;
        }

        internal static PathGroup Create<TNode>(int initialId, IEnumerable<Searcher.Path<TNode>> paths)
            where TNode : INode, IViewNode
            => new PathGroup(initialId, paths.Select(p => Path.Create(p)));
    }
}
