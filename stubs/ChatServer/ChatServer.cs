// Stand-in for the game's chat server: on 127.0.0.1 it takes MRS connections, answers a Join query with 1 for a known
// token (0 otherwise), and relays each ChatMessage posted by a joined client to the joined clients of its group.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using ChatService;
using ChatService.Shared;
using LibMrs;
using LibMrs.Extensions;
using Utf8Utils.Text;

namespace ChatServerStub
{
    public sealed class ChatServer : IDisposable
    {
        const string Address = "127.0.0.1";

        class Member
        {
            public string[] Groups;
        }

        readonly IReadOnlyDictionary<string, string[]> _groupsByToken;
        readonly List<ConnectionHandle> _connections = new List<ConnectionHandle>();
        readonly Server<Member> _server;

        ChatServer(ushort port, IReadOnlyDictionary<string, string[]> groupsByToken)
        {
            _groupsByToken = groupsByToken;
            _server = Manager.Instance.CreateServer(Address, port, 16, h =>
            {
                _connections.Add(h);
                return new Member();
            });
            _server.RecordReceived.Subscribe(OnRecord);
        }

        IEnumerable<ServerConnection<Member>> Connections => _connections.Select(_server.GetClient).Where(c => c != null);

        /// <summary>Starts the Manager if needed and serves on 127.0.0.1:port; groupsByToken gives each token's groups.</summary>
        public static Task<ChatServer> StartAsync(ushort port, IReadOnlyDictionary<string, string[]> groupsByToken)
        {
            Manager.Instance.Start();
            return Manager.Instance.PostIfNotCurrentAsync(() => new ChatServer(port, groupsByToken));
        }

        void OnRecord(RecordEvent<Member> e)
        {
            var (sender, _, _, type, payload) = e;
            var data = payload.GetByteArray();
            switch ((OperationCode)type.OperationCode)
            {
                case OperationCode.Join:
                    var accepted = _groupsByToken.TryGetValue(Encoding.UTF8.GetString(data), out sender.Data.Groups);
                    sender.Write(type.Value, new ManagedSpan(new[] { (byte)(accepted ? 1 : 0) }, 0, 1));
                    break;
                case OperationCode.PostMessage when sender.Data.Groups != null:
                    var message = ChatMessage.Deserialize(data);
                    message.MakeId();
                    var group = message.GroupId.ToString();
                    var records = ChatMessage.SerializeArray(new[] { message });
                    _connections.RemoveAll(h => _server.GetClient(h) == null);
                    foreach (var member in Connections.Where(c => c.Data.Groups?.Contains(group) == true))
                        member.Write(type.Value, new ManagedSpan(records, 0, records.Length));
                    break;
            }
        }

        /// <summary>Posts a message as the holder of token: connects, joins, posts and closes.</summary>
        public static async Task PostAsync(ushort port, string token, string groupId, string message)
        {
            using var client = Manager.Instance.CreateClient<object>(null);
            await client.ConnectAsync(Address, port);
            var join = Encoding.UTF8.GetBytes(token);
            await client.QueryAsync((byte)OperationCode.Join, new ManagedSpan(join, 0, join.Length));
            var data = new ChatMessage { GroupId = (Utf8ArraySegment)new Utf8Array(groupId), Message = (Utf8ArraySegment)new Utf8Array(message) }.Serialize();
            await client.WriteAsync(new PayloadTypeFactory().Create((byte)OperationCode.PostMessage).Value, new ManagedSpan(data, 0, data.Length));
        }

        /// <summary>Stops listening and drops every client.</summary>
        public void Dispose() => Manager.Instance.PostIfNotCurrent(server =>
        {
            foreach (var c in Connections.ToList()) c.Dispose();
            server.Dispose();
        }, _server);
    }
}
