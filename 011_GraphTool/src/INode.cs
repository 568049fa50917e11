/*
 * Input node contract: an identifier, neighbour identifiers and a terminal flag.
 */
using System.Collections.Generic;

namespace GraphTool {
    public interface INode
    {
        int Id { get; }
        IEnumerable<int> NextIds { get; }
        bool IsTerminal { get; }
    }
}
