/*
 * Exposes a node's layout position, which layout paths copy for each visited node.
 */
namespace GraphTool.Layout {
    public interface IViewNode
    {
        NodePosition Position { get; }
    }
}
