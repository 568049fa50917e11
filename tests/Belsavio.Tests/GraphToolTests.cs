/*
 * Builds small TestNode graphs and checks PathCollection: routes between terminal nodes are
 * grouped by their start node, and a repeated node id makes creation throw
 * InvalidOperationException.
 */
using System.Linq;
using GraphTool;
using GraphTool.Layout;
using Xunit;

namespace Belsavio.Tests
{
    public class GraphToolTests
    {
        /// <summary>
        /// Serves both as graph input and as a layout node; Position is never set here.
        /// </summary>
        private class TestNode : INode, IViewNode
        {
            public int Id { get; set; }
            public System.Collections.Generic.IEnumerable<int> NextIds { get; set; }
            public bool IsTerminal { get; set; }
            public NodePosition Position { get; set; }
        }

        [Fact]
        public void RoutesBetweenTerminalsAreGroupedByStart()
        {
            // A chain 1, 2, 3 with both ends terminal, so the only routes run from 1 to 3 and from
            // 3 back to 1.
            var nodes = new[]
            {
                new TestNode { Id = 1, NextIds = new[] { 2 }, IsTerminal = true },
                new TestNode { Id = 2, NextIds = new[] { 1, 3 } },
                new TestNode { Id = 3, NextIds = new[] { 2 }, IsTerminal = true },
            };
            var collection = PathCollection.Create(nodes, 3);
            Assert.Equal(new[] { 1, 3 }, collection.Groups.Select(g => g.InitialId));
            // Group 1 holds exactly one path, and it ends at terminal 3.
            Assert.Equal(3, collection.GetGroup(1).Paths.Single().TerminalId);
        }

        [Fact]
        public void DuplicatedIdsAreRefused()
        {
            var nodes = new[] { new TestNode { Id = 1 }, new TestNode { Id = 1 } };
            // Two nodes share id 1, so creation throws.
            Assert.Throws<System.InvalidOperationException>(() => PathCollection.Create(nodes, 1));
        }
    }
}
