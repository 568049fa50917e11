/*
 * Lets a channel be captured and replayed without knowing its message type, so a message holding a
 * nested channel can drive it.
 */
using System.Threading;
using System.Threading.Tasks;

namespace TaskInteraction
{
    public interface IChannel
    {
        ReplicationData GetReplicationData();
        void SetReplicationData(ReplicationData replication, bool isAuto);
        Task ExecuteAsync(ReplicationData replication, CancellationToken ct);
    }

    public interface IChannelSource
    {
        IChannel Channel { get; }
    }
}
