/*
 * Logging hooks for client messages, pushed packets with an optional ack id and a retry flag, and
 * exceptions.
 */
namespace GeneratedCommon.Rts
{
    public interface IMessageLogger {
        void Log(ClientMessage message);
        void Log(SessionToken sessionToken, PushPacket packet, ushort? ackPacketId, bool retry);
        void Log(System.Exception ex);
    }
}
