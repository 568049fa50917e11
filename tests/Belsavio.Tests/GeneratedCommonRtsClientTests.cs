/*
 * Exercises the HTTP polling realtime client against LoopbackHttp, an in-process server that
 * unpacks each posted ClientMessage and answers it directly. Connect builds the client with 10 to
 * 30 ms intervals so pushes arrive quickly, and Until checks a condition every 10 ms for up to 500
 * rounds, about five seconds, before asserting it. Tests queue pushes on the server, then wait for
 * the client to deliver them to handlers or to post answers back; each test disposes the client so
 * its polling stops.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Api;
using GeneratedCommon.Rts;
using GeneratedCommon.Rts.Channels;
using GeneratedCommon.Serialization;
using GeneratedCommon.Serialization.Json;
using TaskLibrary.Channels;
using WelneLio;
using Xunit;

namespace Belsavio.Tests
{
    public class GeneratedCommonRtsClientTests
    {
        static readonly ISerializerFactory Json = JsonSerializerFactory.Instance;

        /// <summary>
        /// The realtime server behind HTTP, in process: a join gets token 42, a send gets Answer's reply, a poll gets the
        /// queued pushes as a new packet, else the last packet again; the first FailedPolls polls fail.
        /// </summary>
        class LoopbackHttp : HttpClientBase
        {
            /// <summary>
            /// Every message that is not a poll, joins included, in order; the roundtrip test reads
            /// its second entry as the reply.
            /// </summary>
            public readonly List<ClientMessage> Sent = new List<ClientMessage>();
            /// <summary>
            /// Queued pushes, drained into one packet by the next poll.
            /// </summary>
            public readonly List<PushMessage> Pushes = new List<PushMessage>();
            /// <summary>
            /// Builds the reply to a send other than a join; the default null suits tests that only
            /// join.
            /// </summary>
            public Func<ClientMessage, object> Answer = m => null;
            /// <summary>
            /// The number of polls still to fail with HttpClientException.
            /// </summary>
            public int FailedPolls;
            /// <summary>
            /// One byte until the first packet is built; afterwards the last packet, sent again on
            /// polls with nothing new.
            /// </summary>
            byte[] _last = new byte[1];
            /// <summary>
            /// Raised before each new packet, so the first packet has id 1 and a repeated packet
            /// keeps its id; the delivery test relies on the client not delivering a repeat twice.
            /// </summary>
            ushort _packetId;

            /// <summary>
            /// The lock keeps a push from racing a poll; Answer runs inside the same lock on the
            /// same thread, and C# locks are reentrant, so Answer may push too.
            /// </summary>
            public void Push(byte op, object message) { lock (this) Pushes.Add(new PushMessage(op, Json.SerializeToBytes(message))); }

            /// <summary>
            /// GET throws, so any GET request by the client would fail the test.
            /// </summary>
            public override Task<byte[]> GetAsync(string url, Dictionary<string, string> headers, CancellationToken ct, IProgress<float> progress) => throw new NotSupportedException();

            public override Task<byte[]> PostAsync(string url, byte[] content, Dictionary<string, string> headers, CancellationToken ct, IProgress<float> progress)
            {
                var m = ClientMessage.Unpack(content);
                lock (this)
                {
                    if (!m.IsPolling)
                    {
                        Sent.Add(m);
                        // Session token 0 marks a join, answered with the token 42; any other send
                        // gets Answer's result serialized as JSON.
                        return Task.FromResult(m.SessionToken == 0 ? StreamExtensions.ToBytes(42L) : Json.SerializeToBytes(Answer(m)));
                    }
                    if (FailedPolls > 0)
                    {
                        // Decrementing before the throw makes exactly FailedPolls polls fail.
                        FailedPolls--;
                        throw new HttpClientException("unreachable", url);
                    }
                    if (Pushes.Count > 0)
                    {
                        var s = new MemoryStream();
                        // The queue is copied by ToArray before Clear, so the packet keeps its
                        // messages.
                        new PushPacket(++_packetId, Pushes.ToArray()).Pack(s);
                        Pushes.Clear();
                        _last = s.ToArray();
                    }
                    return Task.FromResult(_last);
                }
            }
        }

        /// <summary>
        /// The three spans are the start, the step added per increment and the maximum, so any
        /// back-off stays at or below 30 ms.
        /// </summary>
        static HttpPollingNetworkClient Connect(LoopbackHttp http) =>
            new HttpPollingNetworkClient("http://rts", http, Json, new AdaptiveInterval(TimeSpan.FromMilliseconds(10), TimeSpan.FromMilliseconds(10), TimeSpan.FromMilliseconds(30)));

        static async Task Until(Func<bool> done)
        {
            for (var i = 0; i < 500 && !done(); i++) await Task.Delay(10);
            Assert.True(done());
        }

        [Fact]
        public void IntervalBacksOffByTheAdditiveUpToTheMaximumAndResets()
        {
            // Starting at 1 s, one increment adds 2 s to reach 3 s; the next would reach 5 s but
            // is capped at 4 s; Reset returns to the starting 1 s.
            var interval = new AdaptiveInterval(TimeSpan.FromSeconds(1), TimeSpan.FromSeconds(2), TimeSpan.FromSeconds(4));
            interval.Increment();
            Assert.Equal(TimeSpan.FromSeconds(3), interval.Current);
            interval.Increment();
            Assert.Equal(TimeSpan.FromSeconds(4), interval.Current);
            interval.Reset();
            Assert.Equal(TimeSpan.FromSeconds(1), interval.Current);
        }

        [Fact]
        public async Task PollingClientJoinsDeliversEachPushOnceAndSends()
        {
            // Answer adds one to the sent integer, so sending 20 must return 21.
            var http = new LoopbackHttp { Answer = m => Json.DeserializeFromBytes<int>(m.Body) + 1 };
            var client = Connect(http);
            var received = new List<int>();
            // Handles push op 7; the lock guards the list against the polling thread.
            client.AddEventReceivedHandler<int>(7, x => { lock (received) received.Add(x); });

            await client.Join(new byte[] { 1 });
            Assert.Equal(42L, (long)client.SessionToken);
            // Pushed before the send, so the push and the reply are both pending at once.
            http.Push(7, 5);
            Assert.Equal(21, await client.SendAsync<int, int>(9, 20));
            // More than twenty polls mostly return the same packet again, so a single entry shows
            // a repeated packet is not delivered twice.
            await Until(() => received.Count == 1 && client.PollingCount > 20);
            Assert.Equal(new[] { 5 }, received.ToArray());
            await client.DisposeAsync();
        }

        // The client is made on a thread with a synchronization context, as on the engine's main thread, so an error of the
        // polling thread reaches the observers through a post; the observer's choice still holds.
        [Fact]
        public async Task PollingGoesOnAfterAnErrorTheObserverIgnores()
        {
            // One failing poll, which the observer below ignores.
            var http = new LoopbackHttp { FailedPolls = 1 };
            HttpPollingNetworkClient client;
            // The scope installs a synchronization context only while the client is built, and is
            // undone when the using ends.
            using (new SynchronizationContextScope(new SynchronizationContext()))
                client = Connect(http);
            client.Error.Subscribe(e => e.HandlingMethod = NetworkClient.ErrorHandlingMethod.Ignore);
            await client.Join(new byte[0]);
            // Waiting for more than twenty polls after the failure shows that Ignore let polling
            // go on.
            await Until(() => http.FailedPolls == 0 && client.PollingCount > 20);
            await client.DisposeAsync();
        }

        [Fact]
        public async Task RoundtripHandlerAnswersAPushedRequestOnItsCode()
        {
            var http = new LoopbackHttp();
            var client = Connect(http);
            // The handler doubles the pushed value, so a push of 3 on op 5 is answered by a send
            // of 6 on op 5.
            client.AddRoundtripHandler<int, int>(5, x => Task.FromResult(x * 2));
            await client.Join(new byte[0]);
            http.Push(5, 3);
            // Sent holds the join first, so a second entry is the handler's reply.
            await Until(() => http.Sent.Count == 2);
            Assert.Equal((5, 6), (http.Sent[1].OpCode, Json.DeserializeFromBytes<int>(http.Sent[1].Body)));
            await client.DisposeAsync();
        }

        [Fact]
        public async Task ChannelCreatorJoinsTheLobbyAndPassesChannelMessagesToTheReceiver()
        {
            var http = new LoopbackHttp();
            // A join queues "member 2 joined" and "room ready" before replying, so both pushes
            // wait for the first poll after the join result returns.
            http.Answer = m =>
            {
                // Any other op is answered with 0.
                if (m.OpCode != OpCodes.LobbyCodes.Join) return 0;
                http.Push(OpCodes.LobbyCodes.NotifyMemberJoined, 2);
                http.Push(OpCodes.LobbyCodes.NotifyRoomReady, null);
                // Room id 3, address 1, members { 1 } and room map, as the creator's properties
                // report below.
                return new JoinResult<string>(3, 1, new[] { 1 }, "map");
            };
            var client = Connect(http);
            await client.Join(new byte[0]);
            var joined = new List<int>();
            // The room passes through the converter, so map becomes map!, and each joined member
            // id goes to the joined list.
            var creator = await ChannelCreator<string, string>.CreateAsync(new JoinToken(3, 42), client, info => info + "!", joined.Add);
            Assert.Equal(("map!", 1, 3), (creator.Room, creator.Address, creator.RoomId));

            var receiver = new Channel<Holder<string>, OptionalHolder<int>>();
            var got = new List<string>();
            // Records each message's first element and leaves the reply at its default.
            receiver.SetHandler((m, ct) => { got.Add(m.FirstElement); return Task.FromResult(default(OptionalHolder<int>)); });
            await creator.StartChannelAsync<string, int>(receiver, (room, channel, ct) => channel.Receive(room, ct), CancellationToken.None);
            await Until(() => got.Count == 1);
            // The receiver got the converted room, and member 2 reached the joined list from the
            // pushed notice.
            Assert.Equal(("map!", 2), (got[0], joined[0]));
            await client.DisposeAsync();
        }
    }
}
