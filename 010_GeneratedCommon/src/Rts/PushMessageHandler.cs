/*
 * Callback signature that receives a pushed message with its one-byte operation code.
 */
namespace GeneratedCommon.Rts
{
    public delegate void PushMessageHandler(byte opCode, object message);
}
