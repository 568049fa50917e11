/*
 * Connects RecordTree to MessagePack. On writing, a value becomes a plain tree, the tree is
 * written into a growing buffer, and the written bytes are copied to the stream. On reading, a
 * tree is read from the given bytes and rebuilt as the asked type.
 */
using System;
using System.Buffers;
using System.IO;
using MessagePack;

namespace GeneratedCommon.Serialization.Binary
{
    /// <summary>
    /// Records in the MessagePack format; as text, the bytes in Base64.
    /// </summary>
    public class MessagePackSerializerFactory : ISerializerFactory
    {
        public static readonly MessagePackSerializerFactory Instance = new MessagePackSerializerFactory();

        public void Serialize(object value, Stream stream)
        {
            var buffer = new ArrayBufferWriter<byte>();
            var writer = new MessagePackWriter(buffer);
            MessagePackBinary.WriteTree(ref writer, RecordTree.ToTree(value));
            // The writer holds bytes back until Flush. Without this call, WrittenSpan would miss
            // the tail of the output.
            writer.Flush();
            stream.Write(buffer.WrittenSpan);
        }

        public IDeserializer GetDeserializer(ArraySegment<byte> data)
        {
            return new Deserializer(data);
        }

        public string SerializeToString(object value) => Convert.ToBase64String(this.SerializeToBytes(value));

        public object DeserializeFromString(string text, Type type) => this.DeserializeFromBytes(Convert.FromBase64String(text), type);

        class Deserializer : IDeserializer
        {
            readonly ArraySegment<byte> _data;
            public Deserializer(ArraySegment<byte> data) { _data = data; }

            public object Deserialize(Type type)
            {
                // Each call starts a new reader at the start of the segment, so calling it twice
                // reads the same value again.
                var reader = new MessagePackReader(_data.AsMemory());
                return RecordTree.FromTree(MessagePackBinary.ReadTree(ref reader), type);
            }

            /// <summary>
            /// There is nothing to release; the segment is only read.
            /// </summary>
            public void Dispose() { }
        }
    }
}
