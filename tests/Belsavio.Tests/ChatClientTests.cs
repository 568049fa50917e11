/*
 * Runs the chat clients against chat server stubs, each started on its own free loopback port,
 * where the token map lets alice and bob into #lobby. Each expected event is turned into a task
 * with ToFirstTask and subscribed before the action that raises it, then awaited under Timeout, so
 * a missing event fails the test instead of hanging it. Connect builds the game's client with
 * short retry intervals and a token provider pointing at the local port. The collection tests keep
 * only a WeakReference from a separate async method, so no local variable keeps the object alive
 * when the collector runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reactive.Linq;
using System.Threading.Tasks;
using ChatServerStub;
using ChatService;
using ChatService.Client;
using ChatService.Shared;
using LibMrs;
using LibMrs.Extensions;
using Xunit;

namespace Belsavio.Tests
{
    public class ChatClientTests
    {
        /// <summary>
        /// Bounds every wait, so a lost event fails the test after ten seconds instead of blocking
        /// the run.
        /// </summary>
        static readonly TimeSpan Timeout = TimeSpan.FromSeconds(10);
        static readonly string[] Lobby = { "#lobby" };
        /// <summary>
        /// Only these two names are known to the stub, so a token such as "mallory" is refused.
        /// </summary>
        static readonly Dictionary<string, string[]> Tokens = new() { ["alice"] = Lobby, ["bob"] = Lobby };

        /// <summary>
        /// Binding to port 0 makes the system pick a free port; the listener is stopped before
        /// returning so the chat server can bind that port.
        /// </summary>
        internal static ushort FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = (ushort)((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        static MrsChatClient Connect(ushort port, string token, out Task connected)
        {
            var interval = TimeSpan.FromMilliseconds(50);
            // The 50 ms and 200 ms (50 × 4) intervals keep reconnecting fast enough that the retry
            // test sees more than one attempt within Timeout.
            var client = new MrsChatClient(new AdaptiveInterval(interval, interval, interval * 4));
            connected = client.ConnectAsync(_ => Task.FromResult(new RequestTokenResponse(
                token, FrontendSocketConnectionType.TCP, new AddressPort("127.0.0.1", port), null)));
            return client;
        }

        [Fact]
        public async Task ReceivesAMessagePostedByAnotherClient()
        {
            var port = FreePort();
            using var server = await ChatServer.StartAsync(port, Tokens);
            using var client = new ChatClient<StringChatMessage>();
            // Subscribed before connecting, so a message that arrives right after the connection
            // is still caught.
            var received = client.RaceivedMessage.ToFirstTask();
            await client.ConnectAsync(1, _ => Task.FromResult(("127.0.0.1", port, "alice")), m => (StringChatMessage)m).WaitAsync(Timeout);

            // Bob posts to #lobby, a group that Tokens also gives alice, so the message reaches
            // the connected client.
            await ChatServer.PostAsync(port, "bob", "#lobby", "hello");

            var message = (await received.WaitAsync(Timeout)).Single();
            Assert.Equal(("#lobby", "hello"), (message.GroupId, message.Message));
        }

        // Disconnect comes while the raw client is still being made: the client that comes up after it is let go, by the
        // plain client and by the game's.
        [Fact]
        public async Task DisconnectWhileConnectingLetsTheLateClientGo()
        {
            var port = FreePort();
            using var server = await ChatServer.StartAsync(port, Tokens);
            using var client = new ChatClient<StringChatMessage>();
            // Subscribed before Disconnect, so the drop it causes is not missed.
            var dropped = client.IsConnectedChanged.Where(c => !c).ToFirstTask();
            var connected = client.ConnectAsync(1, _ => Task.FromResult(("127.0.0.1", port, "alice")), m => (StringChatMessage)m);
            client.Disconnect();
            using var mrs = Connect(port, "alice", out var mrsConnected);
            var mrsDropped = mrs.IsConnectedChanged.Where(c => !c).ToFirstTask();
            mrs.Disconnect();

            // WhenAll faults if any task faults, so both connect tasks must end normally even
            // though Disconnect came first.
            await Task.WhenAll(connected, dropped, mrsConnected, mrsDropped).WaitAsync(Timeout);
            Assert.False(client.IsConnected);
            Assert.False(mrs.IsConnected);
        }

        [Fact]
        public async Task RetriesAfterTheConnectionDropsAndReconnects()
        {
            var port = FreePort();
            // Not in a using, because the test disposes the server itself to cut the connection.
            var server = await ChatServer.StartAsync(port, Tokens);
            using var client = Connect(port, "alice", out var connected);
            await connected.WaitAsync(Timeout);
            // The count must pass 1, so the test waits for at least a second retry, not just the
            // first attempt.
            var retried = client.RetryCountChanged.Where(n => n > 1).ToFirstTask();

            server.Dispose();
            await retried.WaitAsync(Timeout);
            Assert.False(client.IsConnected);

            // Subscribed before the server restarts on the same port, so an immediate reconnect is
            // seen.
            var reconnected = client.IsConnectedChanged.Where(c => c).ToFirstTask();
            using var restarted = await ChatServer.StartAsync(port, Tokens);
            await reconnected.WaitAsync(Timeout);
            var received = client.MessageReceived.ToFirstTask();
            await ChatServer.PostAsync(port, "bob", "#lobby", "again");
            Assert.Equal("again", new StringChatMessage((await received.WaitAsync(Timeout))[0]).Message);
        }

        [Fact]
        public async Task RefusedTokenIsReportedAndLeavesTheClientDisconnected()
        {
            var port = FreePort();
            using var server = await ChatServer.StartAsync(port, Tokens);
            using var client = Connect(port, "mallory", out _);
            var error = client.Error.ToFirstTask();

            Assert.IsType<InvalidOperationException>(await error.WaitAsync(Timeout));
            Assert.False(client.IsConnected);
        }

        // A connection that was connected and is disposed is no longer held for the library's callbacks: it can be
        // collected.
        [Fact]
        public async Task ADisposedConnectionCanBeCollected()
        {
            var port = FreePort();
            using var server = await ChatServer.StartAsync(port, Tokens);
            // The client is created and disposed inside the helper, so no local in this method
            // refers to it when the collector runs.
            var connection = await ConnectAndDisposeAsync(port);
            // Awaiting a posted no-op lets the work already queued on the Manager run before the
            // collection.
            await Manager.Instance.PostIfNotCurrentAsync(() => true).WaitAsync(Timeout);
            GC.Collect();
            GC.WaitForPendingFinalizers();
            Assert.False(connection.IsAlive);
        }

        static async Task<WeakReference> ConnectAndDisposeAsync(ushort port)
        {
            var client = Manager.Instance.CreateClient<object>(null);
            await client.ConnectAsync("127.0.0.1", port).WaitAsync(Timeout);
            client.Dispose();
            return new WeakReference(client);
        }

        // A server's connection that its client dropped is let go as well.
        [Fact]
        public async Task AConnectionItsClientDroppedCanBeCollectedOnTheServer()
        {
            var port = FreePort();
            Manager.Instance.Start();
            var accepted = new TaskCompletionSource<ConnectionHandle>();
            // The accept callback hands the new connection's handle to the test and returns null.
            using var server = await Manager.Instance.PostIfNotCurrentAsync(() => Manager.Instance.CreateServer<object>("127.0.0.1", port, 1, h => { accepted.SetResult(h); return null; }));
            var connection = await ConnectAndDropAsync(server, port, accepted.Task);
            await Manager.Instance.PostIfNotCurrentAsync(() => true).WaitAsync(Timeout);
            GC.Collect();
            GC.WaitForPendingFinalizers();
            Assert.False(connection.IsAlive);
        }

        static async Task<WeakReference> ConnectAndDropAsync(Server<object> server, ushort port, Task<ConnectionHandle> accepted)
        {
            var client = Manager.Instance.CreateClient<object>(null);
            await client.ConnectAsync("127.0.0.1", port).WaitAsync(Timeout);
            var handle = await accepted.WaitAsync(Timeout);
            var connection = await Manager.Instance.PostIfNotCurrentAsync(() => server.GetClient(handle));
            client.Dispose();
            // Waits for the server-side connection to report Disposed after its client has gone,
            // before only a weak reference to it is returned.
            await connection.Disposed.ToFirstTask().WaitAsync(Timeout);
            return new WeakReference(connection);
        }

        // The chat dialog pages back 5 messages at a time from the newest 12; a step that passes the oldest message ends
        // the paging.
        [Fact]
        public void ChatPagingEndsOnceAStepPassesTheOldestMessage()
        {
            // Traced with 15 empty entries: the back range covers the newest 12 and leaves 3 older
            // ones, so one step of 5 passes the oldest message and IsFrontEnd becomes true.
            var range = new Belsavio.Common.Chat.ChatMessagesRangeModel { Source = new Belsavio.DataModels.ChatContent[15] };
            range.ResetBack();
            Assert.False(range.IsFrontEnd);
            range.MoveFront();
            Assert.True(range.IsFrontEnd);
        }
    }
}
