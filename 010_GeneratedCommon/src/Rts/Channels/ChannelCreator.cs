/*
 * Joins a lobby with a join token and then opens typed message channels in the joined room.
 * CreateAsync performs the join, builds the room object from the lobby's creation info with the
 * caller's factory, and stores the address, room id, members and a shout API in a fixed instance.
 * StartChannelAsync is called on that instance afterwards. It waits for the lobby's RoomReady
 * signal, builds a ChannelAdapter on the stored client and shout API, starts the caller's executer
 * on the room and channel, and then starts the adapter. Both steps use the same lobby, client and
 * logger.
 */
using System;
using System.Threading.Tasks;
using GeneratedCommon.Logging;
using GeneratedCommon.RtsClient.Channels;
using WelneLio;
using SystemAsync;
using TaskLibrary.Channels;

namespace GeneratedCommon.Rts.Channels
{
    public class ChannelCreator<TRoomCreationInfo, TRoom>
    {
        readonly LobbyApi<TRoomCreationInfo> _lobby;

        public TRoom Room { get; }
        public int Address { get; }
        public int RoomId { get; }
        public int[] Members { get; }
        public ShoutMessageApi Shout { get; }

        readonly NetworkClient _client;
        readonly ILogger _logger;

        private ChannelCreator(LobbyApi<TRoomCreationInfo> lobby, ShoutMessageApi shout, TRoom room, int addresss,
            int roomId, NetworkClient client, int[] members, ILogger logger)
        {
            _lobby = lobby;
            _client = client;
            _logger = logger;
            Room = room;
            Address = addresss;
            RoomId = roomId;
            Members = members;
            Shout = shout;
        }

        /// <summary>
        /// Returns null instead of throwing when the lobby join reports an error, so callers must
        /// check the result before using it.
        /// </summary>
        public static async Task<ChannelCreator<TRoomCreationInfo, TRoom>> CreateAsync(JoinToken token,
            NetworkClient client, Func<TRoomCreationInfo, TRoom> createRoom, Action<int> memberJoined,
            ILogger logger = null)
        {
            // Yields once so that the rest of the method runs asynchronously, and
            // ConfigureAwait(false) lets it continue on a thread-pool thread.
            await Task.Delay(1).ConfigureAwait(false);
            logger?.Trace($"{client.SessionToken}lbapi ({client.SessionToken}) start join" +
                System.Threading.Thread.CurrentThread.ManagedThreadId);
            var lobby = new DelegateLobbyApi<TRoomCreationInfo>(client, memberJoined);

            var result = await lobby.JoinAsync(token).ConfigureAwait(false);

            if (result.Error != null)
            {
                logger?.Trace($"{client.SessionToken}lbapi ({client.SessionToken}) join error {result.Error}");
                return null;
            }

            logger?.Trace($"{client.SessionToken}lbapi ({client.SessionToken}) joined" +
                System.Threading.Thread.CurrentThread.ManagedThreadId);
            var custom = result.Room;
            var room = createRoom(custom);
            // These values are unwrapped only after the error check above.
            var address = result.Address.Value;
            var roomId = result.RoomId.Value;
            ShoutMessageApi shoutApi = new ShoutMessageApi(client);

            return new ChannelCreator<TRoomCreationInfo, TRoom>(lobby, shoutApi,
                room, address, roomId, client, result.Members, logger);
        }

        public async Task<ChannelAdapter<TMessage, TResponse>> StartChannelAsync<TMessage, TResponse>(
            IReceiver<Holder<TMessage>, OptionalHolder<TResponse>> receiver,
            AsyncAction<TRoom, IReceiver<Holder<TMessage>, OptionalHolder<TResponse>>> executer,
            System.Threading.CancellationToken ct)
        {
            _logger?.Trace($"{_client.SessionToken}lbapi ({_client.SessionToken}) waiting for RoomReady " +
                System.Threading.Thread.CurrentThread.ManagedThreadId);
            // The adapter is not built until the lobby reports the room ready, so every channel
            // starts against a ready room.
            await _lobby.RoomReady.ConfigureAwait(false);
            _logger?.Trace($"{_client.SessionToken}lbapi ({_client.SessionToken}) RoomReady " +
                System.Threading.Thread.CurrentThread.ManagedThreadId);

            var adapter = new ChannelAdapter<TMessage, TResponse>(Address, RoomId, _client, receiver, Shout,
                _logger);
            // The executer receives the room and the adapter's channel before the adapter itself
            // is started.
            var task = executer(Room, adapter.Channel, ct);
            await adapter.StartChannelAsync();
            return adapter;
        }
    }
}
