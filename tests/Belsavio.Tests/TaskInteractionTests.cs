/*
 * Checks that a channel's recorded answers can be replayed. A first channel's handler answers two
 * Asks with 1 and 2. A second channel, with no handler, is given the first one's replication data
 * and must give the same answers in the same order and report Replication mode.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TaskInteraction;
using Xunit;

namespace Belsavio.Tests
{
    public class TaskInteractionTests
    {
        private class Ask : IResponsiveMessage<int>, IResponsiveMessage
        {
            public int Response { get; set; }
            object IResponsiveMessage.Response { get => Response; set => Response = (int)value; }
        }

        [Fact]
        public async Task ReplayGivesTheRecordedAnswersWithoutHandlers()
        {
            var first = new[] { new Ask(), new Ask() }.ToChannel();
            var n = 0;
            // The counter gives 1 and then 2, so the assertion also checks the order of the
            // replay.
            first.AddHandler<Ask>(a => a.Response = ++n);
            await first.ExecuteAsync(CancellationToken.None);

            var asks = new[] { new Ask(), new Ask() };
            var replay = asks.ToChannel();
            await replay.ExecuteAsync(first.GetReplicationData(), CancellationToken.None);
            Assert.Equal(new[] { 1, 2 }, asks.Select(a => a.Response));
            Assert.Equal(Channel<Ask>.ExecutionMode.Replication, replay.Mode);
        }
    }
}
