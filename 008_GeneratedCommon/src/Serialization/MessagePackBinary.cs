/*
 * Walks the tree recursively. Each map or list writes a header with its entry count and then its
 * entries in order, so the reader can rebuild the nesting from the headers alone. Any other node
 * is written as a single scalar.
 */
using System.Collections;
using System.Collections.Generic;
using MessagePack;

namespace GeneratedCommon.Serialization
{
    /// <summary>
    /// Writes and reads a RecordTree in the MessagePack format: records as maps keyed by field
    /// name, lists as arrays, scalars through MessagePackPrimitives.
    /// </summary>
    public static class MessagePackBinary
    {
        public static void WriteTree(ref MessagePackWriter writer, object node)
        {
            // Only a dictionary keyed by string is written as a map. Any other dictionary falls
            // through to the checks below.
            var map = node as IDictionary<string, object>;
            if (map != null)
            {
                writer.WriteMapHeader(map.Count);
                foreach (var x in map)
                {
                    writer.Write(x.Key);
                    WriteTree(ref writer, x.Value);
                }
                return;
            }
            var list = node as IList;
            if (list != null)
            {
                writer.WriteArrayHeader(list.Count);
                // The header count comes from list.Count. The writer expects exactly that many
                // entries to follow.
                foreach (var x in list) { WriteTree(ref writer, x); }
                return;
            }
            MessagePackPrimitives.Write(ref writer, node);
        }

        public static object ReadTree(ref MessagePackReader reader)
        {
            switch (reader.NextMessagePackType)
            {
                case MessagePackType.Map:
                    var count = reader.ReadMapHeader();
                    // The capacity is taken from the header, which avoids regrowing the
                    // dictionary.
                    var map = new Dictionary<string, object>(count);
                    for (var i = 0; i < count; i++)
                    {
                        var key = reader.ReadString();
                        // If a key appears twice, the later value replaces the earlier one.
                        map[key] = ReadTree(ref reader);
                    }
                    return map;
                case MessagePackType.Array:
                    var length = reader.ReadArrayHeader();
                    var list = new List<object>(length);
                    for (var i = 0; i < length; i++) { list.Add(ReadTree(ref reader)); }
                    return list;
                default:
                    // Nil and every scalar land here; types the primitives do not handle make Read
                    // throw.
                    return MessagePackPrimitives.Read(ref reader);
            }
        }
    }
}
