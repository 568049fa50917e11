/*
 * Client-side binding for lobby operations. JoinAsync sends a JoinToken and returns the server's
 * JoinResult. Two event handlers registered in the constructor react to NotifyMemberJoined,
 * passing the address to an abstract handler, and to NotifyRoomReady, completing the RoomReady
 * task. DelegateLobbyApi supplies the member-joined handler from a delegate.
 */
using System;
using System.Threading.Tasks;
using GeneratedCommon.Rts;
using GeneratedCommon.Rts.Channels;

namespace GeneratedCommon.RtsClient.Channels
{
    public abstract class LobbyApi<TRoomCreationInfo> : RtsApiClientBase
    {
        static readonly LobbyCodes OpCode = OpCodes.LobbyCodes;

        /// <summary>
        /// Completed by the first NotifyRoomReady; later notifications are ignored because
        /// TrySetResult does nothing on an already completed source.
        /// </summary>
        TaskCompletionSource<Null> _roomReady = new TaskCompletionSource<Null>();

        public LobbyApi(NetworkClient client)
            : base(client)
        {
            Disposables.Add(client.AddEventReceivedHandler<int>(OpCode.NotifyMemberJoined, address => MemberJoinedHandler(address)));
            Disposables.Add(client.AddEventReceivedHandler(OpCode.NotifyRoomReady, () => _roomReady.TrySetResult(null)));
        }

        public Task<JoinResult<TRoomCreationInfo>> JoinAsync(JoinToken token)
        {
            return Client.SendAsync<JoinToken, JoinResult<TRoomCreationInfo>>(OpCode.Join, token);
        }

        /// <summary>
        /// Callers may await this before or after the notification arrives, since a completed task
        /// stays completed.
        /// </summary>
        public Task RoomReady { get { return _roomReady.Task; } }

        protected abstract void MemberJoinedHandler(int address);
    }

    public class DelegateLobbyApi<TRoomCreationInfo> : LobbyApi<TRoomCreationInfo>
    {
        readonly Action<int> _memberJoined;

        public DelegateLobbyApi(NetworkClient client, Action<int> memberJoined)
            : base(client)
        {
            _memberJoined = memberJoined;
        }

        protected override void MemberJoinedHandler(int address)
        {
            _memberJoined(address);
        }
    }
}
