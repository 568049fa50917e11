/*
 * Wraps a polling reply whose first four bytes hold the next delay in milliseconds; any remaining
 * bytes hold serialized chat messages.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using static ChatService.SerializeHelper;

namespace ChatService.Shared;

public readonly struct HttpPollingResponse(byte[] data)
{
    public TimeSpan GetNextDelay() => TimeSpan.FromMilliseconds(GetInt32(Data, 0));
    public ChatMessage[]? GetMessages()
    {
        var d = Data;
        // A four-byte reply carries only the delay, so there are no messages.
        if (d.Length == 4) return null;
        return ChatMessage.DeserializeArrayFrom(d, sizeof(int));
    }

    public byte[] Data { get; } = data;
}
