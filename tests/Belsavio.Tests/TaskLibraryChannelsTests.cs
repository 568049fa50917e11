/*
 * Checks two channels from TaskLibrary.Channels. A HookableChannel answers through its one handler
 * and then calls its subscribers with the sequence number, the message and the response; a call
 * that was cancelled reaches no subscriber. A DistributiveChannel wraps an inner channel of Holder
 * arrays and answers each element from the handler set for that element's Address.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TaskLibrary.Channels;
using WelneLio;
using Xunit;

namespace Belsavio.Tests
{
    public class TaskLibraryChannelsTests
    {
        private class Addressed : IDistributiveMessage
        {
            public int Address { get; set; }
        }

        [Fact]
        public async Task ChannelAnswersThenRunsPostHandlersAndStopsOnCancel()
        {
            var channel = new HookableChannel<string, int>();
            var seen = new List<string>();
            // A "wait" message never finishes by itself, so only the token can end it; other
            // messages are answered with their length.
            channel.SetHandler(async (m, ct) => { await Task.Delay(m == "wait" ? Timeout.Infinite : 0, ct); return m.Length; });
            channel.Subscribe(async (r, ct) => seen.Add($"{r.SequenceNumber}:{r.Message}={r.Response}"));

            Assert.Equal(5, await channel.Receive("hello", CancellationToken.None));
            var cts = new CancellationTokenSource();
            var waiting = channel.Receive("wait", cts.Token);
            cts.Cancel();
            await Assert.ThrowsAnyAsync<OperationCanceledException>(() => waiting);
            // Only the first call reached the subscribers, numbered 1; the cancelled call added
            // nothing.
            Assert.Equal(new[] { "1:hello=5" }, seen);
        }

        [Fact]
        public async Task DistributiveChannelAnswersEachElementFromItsAddress()
        {
            var inner = new Channel<Holder<Addressed>, Holder<int>>();
            var channel = new DistributiveChannel<Addressed, int>(inner);
            // One handler is set through the address and one through GetChannel, and both take
            // effect.
            channel.SetHandler(1, async (m, ct) => 10);
            channel.GetChannel(2).SetHandler(async (m, ct) => 20);

            var messages = new[] { new Addressed { Address = 2 }, new Addressed { Address = 1 }, new Addressed { Address = 3 } };
            var res = await inner.Receive(new Holder<Addressed>(messages), CancellationToken.None);
            // Addresses 2, 1 and 3 give 20, 10 and 0: address 3 has no handler, so its element
            // keeps the default.
            Assert.Equal(new[] { 20, 10, 0 }, res.Array);
        }
    }
}
