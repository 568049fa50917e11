using System;
using System.Collections.Generic;
using System.Linq;

namespace WelneLio.Graphs
{
    /// <summary>
    /// Represents an A-star path finding algorithm.
    /// </summary>
    /// 
    /// <remarks>
    /// <para>
    /// This is an implemenation of <see cref="https://en.wikipedia.org/wiki/A*_search_algorithm"/>
    /// </para>
    /// </remarks>
    public class AStarPathFinder
    {
        /// <summary>
        /// 4-neighborhood absolute positions relative to the origin.
        /// </summary>
        private static Position[] _4neighbors = new Position[]
        {
            new Position(-1, 0),
            new Position(0, -1),
            new Position(1, 0),
            new Position(0, 1),
        };

        /// <summary>
        /// 8-neighborhood absolute positions relative to the origin.
        /// </summary>
        private static Position[] _8neighbors = new Position[]
        {
            new Position(-1, -1),
            new Position(-1, 0),
            new Position(-1, 1),
            new Position(0, -1),
            new Position(0, 1),
            new Position(1, -1),
            new Position(1, 0),
            new Position(1, 1),
        };

        /// <summary>
        /// The maximum number of trial to find the minimum path.
        /// </summary>
        private int _maxTrial;

        /// <summary>
        /// If true, this path finder can find path via diagonal moves.
        /// </summary>
        private bool _isDiagonalMoveAllowed;

        /// <summary>
        /// A collection of already-opened nodes.
        /// </summary>
        private SortedArray _openedNodes = SortedArray.New(128);

        /// <summary>
        /// A collection of already-closed nodes.
        /// </summary>
        private List<Node> _closedNodes = new List<Node>();

        /// <summary>
        /// A collection that represents opened position flags.
        /// </summary>
        private BitArray2D _openedNodePositions;

        /// <summary>
        /// A pool of nodes. Use this to avoid gc allocations.
        /// </summary>
        private Stack<Node> _nodePool = new Stack<Node>();

        /// <summary>
        /// Initializes a new instnace of the <see cref="AStarPathFinder"/> class.
        /// </summary>
        /// <param name="maxTrial">The max trials to find the minimum path.</param>
        /// <param name="isDiagonalMoveAllowed">If true, this path finder can find path via diagonal moves.</param>
        /// <param name="initialNodePoolSize">The initial node pool size.</param>
        public AStarPathFinder(int maxTrial, bool isDiagonalMoveAllowed, int initialNodePoolSize = 100)
        {
            // Each instance keeps its own open and closed sets and node pool, so a single instance
            // must not run two searches at once.
            _maxTrial = maxTrial;
            _isDiagonalMoveAllowed = isDiagonalMoveAllowed;
            // WARN: ObjectPoolBase から継承しないのは、複数スレッドからの呼び出しを想定していないから。
            for (int i = 0; i < initialNodePoolSize; i++)
            {
                // Pre-filling the pool lets the first searches reuse nodes instead of allocating
                // them.
                _nodePool.Push(new Node());
            }
        }

        /// <summary>
        /// Reserts status of this path finder for reuestiong the shortest path.
        /// </summary>
        private void Reset()
        {
            // recycle nodes.
            foreach (var n in _openedNodes.Values)
            {
                // Each open-set slot holds a chain of nodes sharing one score, so every node in
                // the chain is returned to the pool.
                foreach (var m in n.GetSiblings())
                {
                    m.Reset();
                    _nodePool.Push(m);
                }
            }
            foreach (var n in _closedNodes)
            {
                n.Reset();
                _nodePool.Push(n);
            }

            // The node chains must be recycled before this, because Clear only resets Count and
            // the chains are reached through Values.
            _openedNodes.Clear();
            _closedNodes.Clear();
            _openedNodePositions.Clear();
        }

        /// <summary>
        /// Gets minimum reversal path from <paramref name="startPosition"/>(start) to <paramref name="goalPosition"/>(goal).
        /// </summary>
        /// <param name="startPosition">The absolute position of the start.</param>
        /// <param name="goalPosition">The absolute position of the goal.</param>
        /// <param name="map">The map information the start and goal exists.</param>
        /// <param name="onProgress">The handler to be called per trial.</param>
        /// <returns>
        /// The array of absolutely positions from start(first) to goal(last).
        /// This satisifies that travelling cost from start to goal is minmized.
        /// </returns>
        public Position[] GetReversalPath(Position startPosition, Position goalPosition, IMap map, Action<Progress> onProgress = null)
        {
            if (map == null)
            {
                throw new ArgumentNullException(nameof(map));
            }

            // The bit array is reallocated only when the map has more cells than the array already
            // holds.
            _openedNodePositions.Initialize(map.Width, map.Height);

            // A-start algorithm proceeds from start to goal.

            // open start node.
            TryOpenNode(startPosition, goalPosition, 0, null, map);

            int numTrial = 0;
            Node modelSolution = null;
            // Each trial expands one node. If the search hits _maxTrial before reaching the goal,
            // the result is null.
            for (; numTrial < _maxTrial; ++numTrial)
            {
                // A null node means the open set is empty and the goal cannot be reached from the
                // start.
                var primaryNode = GetPrimaryNode();
                if (primaryNode == null)
                {
                    // Could not get any nodes;
                    break;
                }

                modelSolution = OpenNextNodesAndTryGetGoal(primaryNode, map);
                if (modelSolution != null)
                {
                    break;
                }

                // Progress is reported only after an expansion that did not reach the goal. The
                // goal itself is reported once, below.
                onProgress?.Invoke(new Progress(primaryNode.Position, _openedNodePositions, _closedNodes.Count, numTrial));
            }

            // The result stays null when no path was found.
            Position[] reversalPath = null;
            // The goal node was opened.
            if (modelSolution != null && numTrial < _maxTrial)
            {
                // The path runs from the goal back to the start, following Parent links.
                reversalPath = modelSolution.GetReversalPath().ToArray();

                onProgress?.Invoke(new Progress(goalPosition, _openedNodePositions, _closedNodes.Count, numTrial));
            }

            // Runs whether or not a path was found, so every node returns to the pool for the next
            // call.
            Reset();
            return reversalPath;
        }

        private Node TryOpenNode(Position position, Position goalPosition, float cost, Node parent, IMap map)
        {
            // The start node has no parent and skips both the already-opened check and the move
            // check.
            if (parent != null)
            {
                // Check if this node was already opened.
                if (_openedNodePositions[position])
                {
                    // This was already opened. A still-open node takes the cheaper route when one is found.
                    var openedNode = _openedNodes.Values.SelectMany(n => n.GetSiblings()).FirstOrDefault(n => n.Position == position);
                    if (openedNode == null || cost >= openedNode.Cost || map.CanMove(parent.Position, position) != MoveTargetType.CanMove)
                    {
                        return null;
                    }

                    RemoveOpenedNode(openedNode);
                    openedNode.Reset();
                    openedNode.Open(position, goalPosition, cost, parent, _isDiagonalMoveAllowed);
                    Node.AddSibling(ref _openedNodes.ValueRef(openedNode.Score), openedNode);
                    return openedNode;
                }

                // Check if we can move from parent's position to this position.
                switch (map.CanMove(parent.Position, position))
                {
                    // The target is rejected from this parent only. It stays unmarked, so another
                    // neighbour can still open it later.
                    case MoveTargetType.CanNotMoveFromThisPosition:
                        return null;
                    // The target is blocked for good. Marking it stops any later neighbour from
                    // asking the map again.
                    case MoveTargetType.CanNotMove:
                        _openedNodePositions[position] = true;
                        return null;
                }
            }

            var nextNode = GetNode();
            nextNode.Open(position, goalPosition, cost, parent, _isDiagonalMoveAllowed);
            // ValueRef inserts an empty slot for a new score. AddSibling then appends the node to
            // that score's chain, so nodes with equal scores share one key.
            Node.AddSibling(ref _openedNodes.ValueRef(nextNode.Score), nextNode);
            // Positions outside the map are never marked, because the bit array ignores
            // out-of-range writes.
            _openedNodePositions[nextNode.Position] = true;
            return nextNode;
        }

        private void CloseNode(Node node)
        {
            // A node was closed once.
            // Hence remove the node from opend nodes cache.
            RemoveOpenedNode(node);

            // Closed nodes are kept so that Reset can return them to the pool.
            _closedNodes.Add(node);
        }

        private void RemoveOpenedNode(Node node)
        {
            if(_openedNodes.TryGetValue(node.Score, out var head))
            {
                // Removing the chain head replaces it with its sibling. When the chain becomes
                // empty, the sibling is null and the key is removed.
                if(head == node)
                {
                    _openedNodes.UpdateOrRemove(node.Score, head.Sibling);
                }
                else
                {
                    head.RemoveSibling(node);
                }
            }
        }

        private Node GetPrimaryNode()
        {
            // 次にオープンするノードを決める。
            // 最終的にゴールへの最小距離と[（最終的な経路上の）スタートからの距離 + ゴールへの直線距離 = 通過確定の最小距離]を比較したいが、
            // 最終的な経路の距離は確定していないため、[スタートからの距離 + ゴールへの直線距離]が最小のノードを選ぶ。

            if (_openedNodes.Count <= 0)
            {
                return null;
            }

            // compare squared distants from the goal to the open position
            var head = _openedNodes.Values.First();
            // Keys are sorted ascending, so the first chain holds the lowest score. Within it, the
            // node with the smallest squared distance to the goal wins, and `<=` makes later nodes
            // win ties.
            Node primary = null;
            foreach (var node in head.GetSiblings())
            {
                // choose first node
                if (primary == null)
                {
                    primary = node;
                    continue;
                }

                if (node.SubScore <= primary.SubScore)
                {
                    primary = node;
                }
            }

            return primary;
        }

        private Node OpenNextNodesAndTryGetGoal(Node node, IMap map)
        {
            int x = node.Position.X, y = node.Position.Y;
            // Every step, diagonal steps included, costs 1. This matches the Chebyshev heuristic
            // used when diagonal moves are allowed.
            float nextCost = node.Cost + 1;
            Node goalNode = null;
            foreach (var neighbor in (_isDiagonalMoveAllowed ? _8neighbors : _4neighbors))
            {
                // open neighborhood space.
                var nx = x + neighbor.X;
                var ny = y + neighbor.Y;
                goalNode = OpenNodeAndTryGetGoal(nx, ny, nextCost, node, map);
                if (goalNode != null)
                {
                    // Once the goal opens, the remaining neighbours are skipped. The expanded node
                    // is still closed below.
                    break;
                }
            }

            CloseNode(node);
            return goalNode;
        }

        private Node OpenNodeAndTryGetGoal(int nextX, int nextY, float nextCost, Node parent, IMap map)
        {
            var candidate = TryOpenNode(new Position(nextX, nextY), parent.GoalPosition, nextCost, parent, map);
            // Null means the neighbour was not opened, or it opened but is not the goal.
            return candidate?.IsGoal == true ? candidate : null;
        }

        private Node GetNode()
        {
            // Reuses a pooled node when one is available and allocates a new one otherwise.
            if (_nodePool.Count > 0)
            {
                return _nodePool.Pop();
            }
            return new Node();
        }

        /// <summary>
        /// A mutable struct held in a field, so its methods change the path finder's own copy. The
        /// IMap must accept CanMove calls for positions outside the map, because out-of-range reads
        /// here return false.
        /// </summary>
        private struct BitArray2D : IBitArray
        {
            private System.Collections.BitArray _chips;

            public int Width { get; private set; }

            public int Height { get; private set; }

            public void Initialize(int width, int height)
            {
                Width = width;
                Height = height;
                var size = width * height;
                // The existing array is kept when it is large enough, so its length may exceed
                // width × height. Clear still resets every bit.
                if (_chips == null || size > _chips.Length)
                {
                    _chips = new System.Collections.BitArray(size);
                }
            }

            public bool this[Position p]
            {
                get => this[p.X, p.Y];
                set => this[p.X, p.Y] = value;
            }

            public bool this[int x, int y]
            {
                get
                {
                    // Reads outside the grid return false. The cell index is x + y × Width, so (2,
                    // 1) on a width-5 grid maps to 7.
                    return !OutOfRange(x, y) && _chips[x + y * Width];
                }
                set
                {
                    if (OutOfRange(x, y))
                    {
                        return;
                    }

                    _chips[x + y * Width] = value;
                }
            }

            public bool InRange(int x, int y)
            {
                // Casting to uint turns negative coordinates into large values, so one comparison
                // covers both bounds.
                return (uint)x < (uint)Width && (uint)y < (uint)Height;
            }

            public bool OutOfRange(int x, int y)
            {
                return !InRange(x, y);
            }

            public void Clear()
            {
                _chips.SetAll(false);
            }
        }

        /// <summary>
        /// A search node. Siblings form a singly linked chain of open nodes that share the same
        /// score.
        /// </summary>
        private class Node
        {
            private Node _sibling;

            internal Position Position { get; private set; }

            internal Position GoalPosition { get; private set; }

            internal float HeuristicCost { get; private set; }

            internal float Cost { get; private set; }

            internal Node Parent { get; private set; }

            internal Node Sibling => _sibling;

            internal float Score => HeuristicCost + Cost;

            internal bool IsGoal => Position == GoalPosition;

            internal bool IsRoot => Parent == null;

            internal double SubScore { get; private set; }

            internal Node()
            {
                Reset();
            }

            internal void Reset()
            {
                Position = default;
                GoalPosition = default;
                HeuristicCost = 0;
                Cost = 0;
                Parent = null;
                _sibling = null;
                SubScore = 0;
            }

            internal void Open(Position position, Position goalPosition, float cost, Node parent, bool isDiagonalMoveAllowed)
            {
                Position = position;
                GoalPosition = goalPosition;
                // Position and GoalPosition must be assigned before this call, because the
                // heuristic reads them.
                HeuristicCost = GetHeuristicCost(isDiagonalMoveAllowed);
                Cost = cost;
                Parent = parent;
                // The tie-breaker is the squared straight-line distance. A goal 3 across and 4
                // down gives 25.
                SubScore = Position.LengthSquared(GoalPosition, Position);
            }

            private float GetHeuristicCost(bool isDiagonalMoveAllowed)
            {
                var dx = Math.Abs(GoalPosition.X - Position.X);
                var dy = Math.Abs(GoalPosition.Y - Position.Y);
                if (isDiagonalMoveAllowed)
                {
                    // Chebyshev distance when diagonal moves are allowed, Manhattan otherwise. For
                    // dx = 3 and dy = 5 that is 5 or 8.
                    return Math.Max(dx, dy);
                }
                else
                {
                    return dx + dy;
                }
            }

            internal IEnumerable<Position> GetReversalPath()
            {
                yield return Position;
                var t = this;
                while (!t.IsRoot)
                {
                    t = t.Parent;
                    yield return t.Position;
                }
            }

            /// <summary>
            /// Walks to the end of the chain, so appending takes time proportional to the chain
            /// length.
            /// </summary>
            internal void AddSibling(Node node)
            {
                GetLastSibling()._sibling = node;
            }

            internal static void AddSibling(ref Node root, Node node)
            {
                if (root == null)
                {
                    root = node;
                    return;
                }

                root.AddSibling(node);
            }

            /// <summary>
            /// Searches recursively from the next node and does nothing if the node is absent. The
            /// head itself is never removed here; RemoveOpenedNode handles that case.
            /// </summary>
            internal void RemoveSibling(Node node)
            {
                if(Sibling == node)
                {
                    _sibling = Sibling.Sibling;
                    return;
                }

                Sibling?.RemoveSibling(node);
            }

            private Node GetLastSibling()
            {
                var t = this;
                while(t.Sibling != null)
                {
                    t = t.Sibling;
                }
                return t;
            }

            internal NodeSiblingEnumerable GetSiblings()
            {
                return new NodeSiblingEnumerable(this);
            }

            /// <summary>
            /// Returns a string that represents the current node.
            /// </summary>
            /// <returns>The string that represents the current node.</returns>
            public override string ToString()
            {
                var format = "{0}, cost:{1} score:{2} isGoal:{3} parentPosition:{4}";
                var objects = new object[] {
                    Position, Cost, Score, IsGoal, Parent?.Position.ToString() ?? "root"
                };
                return string.Format(format, objects);
            }

            internal struct NodeSiblingEnumerable : IEnumerable<Node>
            {
                private Node _node;

                public NodeSiblingEnumerable(Node node)
                {
                    _node = node;
                }

                public NodeSiblingEnumerator GetEnumerator()
                {
                    return new NodeSiblingEnumerator(_node);
                }
                IEnumerator<Node> IEnumerable<Node>.GetEnumerator() => GetEnumerator();
                System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
            }

            internal struct NodeSiblingEnumerator : IEnumerator<Node>
            {
                private bool _first;
                private Node _node;

                public NodeSiblingEnumerator(Node node)
                {
                    _first = true;
                    _node = node;
                }

                /// <summary>
                /// Advances the enumerator to the next item. If there is no next item, this method
                /// returns false.
                /// </summary>
                /// <returns>true if the enumerator was successfully
                /// advanced to the next item; false if the enumerator has passed the end of the collection.
                /// </returns>
                public bool MoveNext()
                {
                    // The first MoveNext yields the starting node itself and does not advance.
                    if (_first)
                    {
                        _first = false;
                    }
                    else
                    {
                        _node = _node.Sibling;
                    }

                    return _node != null;
                }

                /// <summary>
                /// Gets the element in the collection at the current position of the enumerator.
                /// </summary>
                /// <returns>
                /// The element in the collection at the current position of the enumerator.
                /// </returns>
                public Node Current => _node;
                object System.Collections.IEnumerator.Current => Current;

                /// <summary>
                /// The enumerator only moves forward and cannot restart.
                /// </summary>
                void System.Collections.IEnumerator.Reset() => throw new NotSupportedException();

                void IDisposable.Dispose() { }
            }
        }

        /// <summary>
        /// Represents an interface which can be position accessed.
        /// </summary>
        public interface IBitArray
        {
            /// <summary>
            /// Gets bool value which indicates existence of an element at a given absolute position.
            /// </summary>
            /// <param name="p">The absolute position.</param>
            /// <returns>If true, the element at the <paramref name="p"/> exists.</returns>
            bool this[Position p] { get; }
        }

        /// <summary>
        /// Provides informations for this path finding.
        /// </summary>
        public interface IMap
        {
            /// <summary>
            /// Gets the width of a map.
            /// </summary>
            int Width { get; }

            /// <summary>
            /// Gets the height of a map.
            /// </summary>
            int Height { get; }

            /// <summary>
            /// Gets the result of whether a given position can findMove to a target within a map.
            /// </summary>
            /// <param name="from">The base position where this checks whether next can access.</param>
            /// <param name="to">The target position where this checks whether from can access.</param>
            /// <returns>The type that indicates whether from can access the to.</returns>
            MoveTargetType CanMove(Position from, Position to);
        }

        /// <summary>
        /// Represents types of a position within a map.
        /// </summary>
        public enum MoveTargetType
        {
            /// <summary>
            /// This type indicates there is no element in a position and we may move to the position.
            /// </summary>
            CanMove,
            /// <summary>
            /// This type indicates there is no element in a position but we wil not move to the position.
            /// </summary>
            CanNotMoveFromThisPosition,
            /// <summary>
            /// This type indicates there is an element in a position.
            /// </summary>
            CanNotMove,
        }

        /// <summary>
        /// Represents a progress of path finding.
        /// </summary>
        public struct Progress
        {
            /// <summary>
            /// Gets the current pointer of a path finder.
            /// </summary>
            public Position PrimaryPosition { get; }

            /// <summary>
            /// Gets the all opened positions.
            /// </summary>
            public IBitArray OpenedNodePositions { get; }

            /// <summary>
            /// Gets the count of all closed nodes.
            /// </summary>
            public int ClosedNodeCount { get; }

            /// <summary>
            /// Gets the count of tried node openings.
            /// </summary>
            public int NumTrial { get; }

            internal Progress(Position primaryPosition, IBitArray openedNodePositions, int closedNodeCount, int trial)
            {
                // Assigning default first lets a struct constructor set auto-properties under
                // older C# rules.
                this = default(Progress);
                PrimaryPosition = primaryPosition;
                OpenedNodePositions = openedNodePositions;
                ClosedNodeCount = closedNodeCount;
                NumTrial = trial;
            }
        }

        /// <summary>
        /// Parallel key and value arrays with keys kept in ascending order. Only the first Count
        /// slots are valid. It is a struct held in a field, so a copy would not share Count with
        /// the original.
        /// </summary>
        private struct SortedArray
        {
            private float[] _keys;
            private Node[] _values;

            public int Count { get; private set; }

            private SortedArray(int initialCapacity)
            {
                _keys = new float[initialCapacity];
                _values = new Node[initialCapacity];
                Count = 0;
            }

            public static SortedArray New(int initialCapacity = 128)
            {
                return new SortedArray(initialCapacity);
            }

            public IEnumerable<float> Keys => _keys.Take(Count);

            public IEnumerable<Node> Values => _values.Take(Count);

            public bool TryGetValue(float key, out Node value)
            {
                int index = BinarySearch(key);
                if (index < 0)
                {
                    value = null;
                    return false;
                }
                value = _values[index];
                return true;
            }

            public void AddOrUpdate(float key, Node value)
            {
                int index = BinarySearch(key);
                if (index < 0)
                {
                    index = ~index;
                    InsertAt(index, key, value);
                }
                else
                {
                    _values[index] = value;
                }
            }
            
            public void UpdateOrRemove(float key, Node n)
            {
                if(n == null)
                {
                    Remove(key);
                    return;
                }

                AddOrUpdate(key, n);
            }

            public bool Remove(float key)
            {
                int index = BinarySearch(key);
                if (index < 0)
                {
                    return false;
                }
                RemoveAt(index);
                return true;
            }

            private void InsertAt(int index, float key, Node value)
            {
                var len = Count;
                // Grows when the array is full, or when the insert index equals the capacity.
                // Math.Max(2 × len, 32) turns 0 into 32 and 128 into 256.
                if (len == this._keys.Length || index == this._keys.Length)
                {
                    var capacity = Math.Max(2 * len, 32);
                    Array.Resize(ref this._keys, capacity);
                    Array.Resize(ref this._values, capacity);
                }

                // Shifts entries right starting from the back, so nothing is overwritten before it
                // is moved.
                for (var i = len - 1; i >= index; i--)
                {
                    this._keys[i + 1] = this._keys[i];
                    this._values[i + 1] = this._values[i];
                }

                this._keys[index] = key;
                this._values[index] = value;
                Count++;
            }

            private void RemoveAt(int index)
            {
                var len = Count;
                // The last old slot keeps a stale reference until it is overwritten.
                for (var i = index; i < len - 1; i++)
                {
                    this._keys[i] = this._keys[i + 1];
                    this._values[i] = this._values[i + 1];
                }

                Count--;
            }

            /// <summary>
            /// The returned reference points into _values. A later insert that resizes the array
            /// leaves it pointing at the old array.
            /// </summary>
            public ref Node ValueRef(float key)
            {
                int index = BinarySearch(key);
                if (index < 0)
                {
                    index = ~index;
                    InsertAt(index, key, null);
                }
                return ref _values[index];
            }

            private int BinarySearch(float key)
            {
                // Keys match only on exact float equality, so scores that differ slightly get
                // separate entries.
                return Array.BinarySearch<float>(_keys, 0, Count, key);
            }

            /// <summary>
            /// Only Count is reset. The arrays keep their old references until those slots are
            /// overwritten.
            /// </summary>
            public void Clear() => Count = 0;
        }
    }
}
