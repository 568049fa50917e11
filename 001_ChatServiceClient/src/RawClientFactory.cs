using System;
using System.Net.Sockets;
using System.Threading.Tasks;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Reactive.Disposables;
using LibMrs;
using ChatService.Shared;

namespace ChatService.Client
{
    /// <summary>
    /// Creates clients connected to a chat server.
    /// </summary>
    internal class RawClientFactory
    {
        readonly string _serverAddress;
        readonly ushort _serverPort;

        /// <summary>
        /// Both values are only stored; CreateAsync is static and takes its own address and port.
        /// </summary>
        public RawClientFactory(string serverAddress = "", ushort serverPort = default)
        {
            _serverAddress = serverAddress;
            _serverPort = serverPort;
        }

        // NOTE: Call .Dispose to close [RawClient].
        //       If the connection fails, this Task will return null.
        /// <summary>
        /// Try connect asynchronously, and return [RawClient] instance
        /// when your token was accepted.
        /// </summary>
        /// <returns>[null] when the connection was not established</returns>
        /// <exception cref="InvalidOperationException">Thrown when not started yet</exception>
        internal static async Task<RawClient> CreateAsync(
            string serverAddress,
            ushort serverPort,
            string token,
            TimeSpan connectTimeOut,
            Action<ChatMessage[]> onMessageReceived,
            uint? readBufferMaxSize = null,
            MrsConnectionType connectionType = MrsConnectionType.TCP,
            MrsCipherType cipherType = MrsCipherType.ECDH)
        {
            // Connecting requires the shared Manager to be running; the check runs before any
            // client is created.
            var manager = Manager.Instance;
            if (!manager.IsRunning) throw new InvalidOperationException(
                $"Require {nameof(Manager.Start)}");

            // The client is created before the connection attempt so ConnectAsync has an instance
            // to run on; it is never returned unconnected.
            var core = manager.CreateClient<object>(null);
            var client = new RawClient(core, onMessageReceived);

            var success = await client.ConnectAsync(
                serverAddress,
                serverPort,
                token,
                connectTimeOut,
                readBufferMaxSize,
                connectionType,
                cipherType);

            // A failed connection disposes the client here, so callers only ever get a connected
            // client or null.
            if (!success)
            {
                client.Dispose();
                return null;
            }
            return client;
        }
    }
}
