/*
 * Holds one chat message as three UTF-8 segments plus a 64-bit id, and converts it between JSON
 * input, a packed binary form and strings. The binary form is the id followed by three
 * length-prefixed fields, and arrays add a leading 32-bit count. SerializeTo and DeserializeFrom
 * advance a pointer or an offset, so calls chain across fields and across messages.
 * ChatMessageBlob holds bytes that are already serialized, and ChatMessageArrayBlob joins such
 * blobs behind the same count prefix, which gives the shape DeserializeArray reads when each blob
 * came from Serialize.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Utf8Utils.Collections;
using Utf8Utils.Json;
using Utf8Utils.Text;

namespace ChatService
{
    /// <summary>
    /// A value type, so the setters and MakeId change only the copy they are called on; a copy
    /// taken before MakeId keeps its old MessageId.
    /// </summary>
    public struct ChatMessage
    {
        public Utf8ArraySegment GroupId { get; set; } // group == @myid or @anyId or #groupid
        public Utf8ArraySegment Header { get; set; }
        public Utf8ArraySegment Message { get; set; }
        /// <summary>
        /// Zero until MakeId or a DeserializeFrom call sets it; nothing else in this struct writes
        /// it.
        /// </summary>
        public long MessageId { get; private set; }

        public void MakeId()
        {
            // ms/100 (resolution, 0.1sec) in the upper bits, hash of header within the lower 24bit
            var span = DateTime.UtcNow - new DateTime(2000, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // Tenths of a second since the fixed epoch above, truncated by the cast; for example,
            // 2.37 seconds past the epoch gives 23.
            var currentTime = (long)(span.TotalMilliseconds / 100);
            var hashId = this.Header.IsNull ? 0 : this.Header.GetHashCode();
            // The time moves up 24 bits and only the low 24 bits of the hash are kept, so a
            // negative hash cannot touch the time bits; with time 23 and hash 0x12ABCDEF the id is
            // (23 << 24) | 0xABCDEF. Two messages whose header hashes match in the same tenth of a
            // second get the same id.
            this.MessageId = (currentTime << 24) | (hashId & 0xffffff);
        }

        /// <summary>
        /// Allows tuple-style splitting into strings, with each segment passed through
        /// UnescapeToString.
        /// </summary>
        public void Deconstruct(out string groupId, out string header, out string message)
        {
            groupId = this.GroupId.UnescapeToString();
            header = this.Header.UnescapeToString();
            message = this.Message.UnescapeToString();
        }

        public int GetSerializationSize()
        {
            // The 8-byte MessageId, one 4-byte length prefix per field, then the field bytes; a
            // 5-byte group, an empty header and a 10-byte message give 8 + 12 + 15 = 35.
            return 8 + sizeof(int) * 3 + this.GroupId.Length + this.Header.Length + this.Message.Length;
        }

        public unsafe byte[] Serialize()
        {
            var data = new byte[GetSerializationSize()];
            // The array is at least 20 bytes long, so data[0] exists; pinning keeps the array in
            // place while SerializeTo writes through the pointer.
            fixed (void* p = &data[0])
            {
                this.SerializeTo((byte*)p);
            }
            return data;
        }
        /// <summary>
        /// Writes the layout DeserializeFrom reads and returns the pointer just past the last byte
        /// written; the caller must supply at least GetSerializationSize bytes, because no bound is
        /// checked here.
        /// </summary>
        public unsafe byte* SerializeTo(byte* ptr)
        {
            *(long*)ptr = this.MessageId;
            ptr += 8;

            ptr = SerializeHelper.SerializeTo(this.GroupId, ptr);
            ptr = SerializeHelper.SerializeTo(this.Header, ptr);
            ptr = SerializeHelper.SerializeTo(this.Message, ptr);

            return ptr;
        }
        public static ChatMessage Deserialize(byte[] data)
        {
            var item = new ChatMessage();
            item.DeserializeFrom(data);
            return item;
        }
        public void DeserializeFrom(byte[] data)
        {
            int offset = 0;
            this.DeserializeFrom(data, ref offset);
        }
        public void DeserializeFrom(byte[] data, ref int offset)
        {
            // Fields are read in the order SerializeTo wrote them, and each read moves offset
            // forward, so the next message in a packed array starts where this one ends.
            this.MessageId = SerializeHelper.GetInt64(data, offset);
            offset += 8;
            this.GroupId = SerializeHelper.GetString(data, ref offset);
            this.Header = SerializeHelper.GetString(data, ref offset);
            this.Message = SerializeHelper.GetString(data, ref offset);
        }

        public static int GetSerializationArraySize(IEnumerable<ChatMessage> messages)
        {
            // One 4-byte count plus the size of each message; the sequence is enumerated once
            // here.
            return sizeof(int) + messages.Sum(x => x.GetSerializationSize());
        }

        public static unsafe byte[] SerializeArray(ChatMessage[] messages)
        {
            // An empty array becomes a bare zero count of four bytes, the same bytes the general
            // path would produce.
            if (messages.Length == 0) return BitConverter.GetBytes(0);
            var data = new byte[GetSerializationArraySize(messages)];
            fixed (void* p = &data[0])
            {
                SerializeArrayTo(messages, (byte*)p);
            }
            return data;
        }

        public static unsafe byte* SerializeArrayTo(ChatMessage[] messages, byte* data)
        {
            var ptr = data;
            *((int*)ptr) = messages.Length;
            ptr += sizeof(int);
            foreach (var item in messages)
            {
                ptr = item.SerializeTo(ptr);
            }
            return ptr;
        }

        public static ChatMessage[] DeserializeArray(byte[] data) => DeserializeArrayFrom(data, 0);

        /// <summary>
        /// Copies length bytes from unmanaged memory at ptr into a new managed array; ptr must
        /// point to at least that many readable bytes.
        /// </summary>
        public static unsafe byte[] GetBytes(IntPtr ptr, int length)
        {
            var buffer = new byte[length];

            fixed (byte* dest = buffer)
            {
                var src = (byte*)ptr;
                ArraySegmentExtensions.Copy(src, dest, length);
            }

            return buffer;
        }

        public static ChatMessage[] DeserializeArrayFrom(byte[] data, int offset)
        {
            var length = SerializeHelper.GetInt32(data, offset);
            offset += sizeof(int);
            // Each message takes at least 20 bytes (an 8-byte id plus three empty length
            // prefixes), so a count above the remaining bytes divided by 20 cannot be valid and is
            // rejected before allocating; with 100 bytes left, at most 5 messages are accepted.
            if (length < 0 || length > (data.Length - offset) / (8 + sizeof(int) * 3)) throw new ArgumentOutOfRangeException(nameof(data));

            var values = new ChatMessage[length];
            for (int i = 0; i < length; i++)
            {
                // Calling DeserializeFrom on an array element fills that slot in place, because a
                // struct array element is a variable and not a copy.
                values[i].DeserializeFrom(data, ref offset);
            }
            return values;
        }

        /// <summary>
        /// Keys matched against JSON property names by both parsers; any other key is skipped.
        /// </summary>
        static Utf8Array GroupIdKey = new Utf8Array("GroupId");
        static Utf8Array HeaderKey = new Utf8Array("Header");
        static Utf8Array MessageKey = new Utf8Array("Message");

        public static ChatMessage ParseJson(byte[] utf8)
        {
            var reader = new JsonReader(new Utf8ArraySegment(utf8));
            ChatMessage result = new ChatMessage();
            // Reads tokens until the first EndObject and returns the fields found so far; if the
            // input ends first, whatever was collected is still returned. A repeated key keeps its
            // last value.
            while (reader.Read())
            {
                switch (reader.TokenType)
                {
                    case JsonTokenType.EndObject:
                        return result;
                    case JsonTokenType.PropertyName:
                        var key = reader.GetKey();
                        if (key == (Utf8ArraySegment)GroupIdKey)
                        {
                            result.GroupId = Unescape(reader.GetValue());
                        }
                        else if (key == (Utf8ArraySegment)HeaderKey)
                        {
                            result.Header = Unescape(reader.GetValue());
                        }
                        else if (key == (Utf8ArraySegment)MessageKey)
                        {
                            result.Message = Unescape(reader.GetValue());
                        }
                        break;
                }
            }
            return result;
        }

        public static IEnumerable<ChatMessage> ParseArrayJson(byte[] utf8)
        {
            var list = new List<ChatMessage>();
            var reader = new JsonReader(new Utf8ArraySegment(utf8));
            ChatMessage item = new ChatMessage();
            // Each EndObject adds the current item to the list and starts a fresh one, so every
            // object becomes one message; EndArray returns the list at once.
            while (reader.Read())
            {
                switch (reader.TokenType)
                {
                    case JsonTokenType.EndArray:
                        return list;
                    case JsonTokenType.EndObject:
                        list.Add(item);
                        item = new ChatMessage();
                        break;
                    case JsonTokenType.PropertyName:
                        var key = reader.GetKey();
                        if (key == (Utf8ArraySegment)GroupIdKey)
                        {
                            item.GroupId = Unescape(reader.GetValue());
                        }
                        else if (key == (Utf8ArraySegment)HeaderKey)
                        {
                            item.Header = Unescape(reader.GetValue());
                        }
                        else if (key == (Utf8ArraySegment)MessageKey)
                        {
                            item.Message = Unescape(reader.GetValue());
                        }
                        break;
                }
            }
            return list;
        }

        static bool HasEscapeChar(Utf8ArraySegment s)
        {
            foreach (var item in s)
            {
                if (item == '\\') return true;
            }
            return false;
        }

        static Utf8ArraySegment Unescape(Utf8ArraySegment s)
        {
            // A segment with no backslash is returned unchanged, so only values that hold an
            // escape go through Unescape.
            if (!HasEscapeChar(s)) return s;
            return s.Unescape();
        }
    }

    /// <summary>
    /// Bytes of one message already in serialized form, so they can be placed into an array without
    /// serializing again.
    /// </summary>
    public struct ChatMessageBlob
    {
        public byte[] Data { get; }

        public ChatMessageBlob(byte[] data)
        {
            this.Data = data;
        }

        public int Length => Data.Length;

        /// <summary>
        /// Copies every byte of the blob to data; the destination needs room for at least Length
        /// bytes.
        /// </summary>
        internal static unsafe void CopyTo(ChatMessageBlob span, byte* data)
        {
            fixed (void* d = span.Data)
            {
                SerializeHelper.CopyTo((byte*)d, data, span.Data.Length);
            }
        }
    }

    public struct ChatMessageArrayBlob
    {
        /// <summary>
        /// Four zero bytes: an array whose count is zero and that holds no messages.
        /// </summary>
        public static readonly ChatMessageArrayBlob Empty = new ChatMessageArrayBlob(new byte[sizeof(int)]);

        public byte[] Data { get; }

        public ChatMessageArrayBlob(byte[] data)
        {
            this.Data = data;
        }

        public static int GetSerializationSize(ArraySegment<ChatMessageBlob> messages)
        {
            var size = sizeof(int);
            for (int i = 0; i < messages.Count; i++)
            {
                // The segment's underlying array is indexed through its Offset, so only the Count
                // elements inside the segment are summed.
                size += messages.Array[messages.Offset + i].Length;
            }
            return size;
        }

        public static unsafe ChatMessageArrayBlob Serialize(ArraySegment<ChatMessageBlob> messages)
        {
            var size = GetSerializationSize(messages);
            var data = new byte[size];
            fixed (void* p = &data[0])
            {
                SerializeTo(messages, (byte*)p);
            }

            return new ChatMessageArrayBlob(data);
        }

        public static unsafe byte* SerializeTo(ArraySegment<ChatMessageBlob> messages, byte* data)
        {
            var ptr = data;
            *((int*)ptr) = messages.Count;
            ptr += sizeof(int);
            // After the count, the blobs are written back to back and the returned pointer sits
            // just past the last one.
            for (int i = 0; i < messages.Count; i++)
            {
                var item = messages.Array[messages.Offset + i];
                ChatMessageBlob.CopyTo(item, ptr);
                ptr += item.Length;
            }
            return ptr;
        }
    }
}
