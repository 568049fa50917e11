/*
 * Sends a lobby join request through the network client, tagged with an opcode fixed at
 * construction, and returns the reply as a nullable integer.
 */
using System.Threading;
using System.Threading.Tasks;

namespace GeneratedCommon.Rts.Channels
{
    public class LobbyApi : RtsApiClientBase
    {
        readonly Codes OpCode;
        public LobbyApi(byte startingOpCode, NetworkClient client) : base(client)
        {
            OpCode = new Codes(startingOpCode);
        }
        public Task<int?> JoinAsync(JoinToken token) => Client.SendAsync<JoinToken, int?>(OpCode.Join, token, default(CancellationToken), null);
        
        struct Codes
        {
            public readonly byte Join;

            public Codes(byte startingCode)
            {
                // Join uses the starting opcode itself, so the first code in the block is the join
                // request.
                Join = startingCode;
            }
        }
    }
}
