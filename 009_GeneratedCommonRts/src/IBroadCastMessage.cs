/*
 * Pairs a message object with the long id of a peer.
 */
namespace GeneratedCommon.Rts
{
    public interface IBroadCastMessage {
        long PeerId { get; }
        object Message { get; }
    }
}
