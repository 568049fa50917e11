/*
 * Immutable value holding a node's X and Y coordinates together with an integer Order.
 */
namespace GraphTool.Layout {
    public struct NodePosition {
        public float X { get; }
        public float Y { get; }
        public int Order { get; }

        public NodePosition(float x, float y, int order)
        {
            X = x;
            Y = y;
            Order = order;
        }
    }
}
