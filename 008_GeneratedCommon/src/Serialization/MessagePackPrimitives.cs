/*
 * Maps the tree's five scalar kinds one to one onto MessagePack nil, boolean, int64, float64 and
 * string. Anything else makes both methods throw NotSupportedException.
 */
using System;
using MessagePack;

namespace GeneratedCommon.Serialization
{
    /// <summary>
    /// The scalars of a RecordTree in MessagePack: nil, bool, integers, floats and strings.
    /// </summary>
    public static class MessagePackPrimitives
    {
        public static void Write(ref MessagePackWriter writer, object value)
        {
            // The type checks are exact: a boxed int or float matches nothing here and throws.
            // Values must first pass through RecordTree.ToTree, which turns them into long or
            // double.
            if (value == null) { writer.WriteNil(); }
            else if (value is bool) { writer.Write((bool)value); }
            else if (value is long) { writer.Write((long)value); }
            else if (value is double) { writer.Write((double)value); }
            else if (value is string) { writer.Write((string)value); }
            else { throw new NotSupportedException("Not a MessagePack scalar: " + value.GetType().FullName); }
        }

        public static object Read(ref MessagePackReader reader)
        {
            switch (reader.NextMessagePackType)
            {
                // The nil is consumed before returning, so the reader moves on to the next value.
                case MessagePackType.Nil: reader.ReadNil(); return null;
                case MessagePackType.Boolean: return reader.ReadBoolean();
                // Integers of every width are read as long.
                case MessagePackType.Integer: return reader.ReadInt64();
                // Both float32 and float64 are read back as double.
                case MessagePackType.Float: return reader.ReadDouble();
                case MessagePackType.String: return reader.ReadString();
                default: throw new NotSupportedException("Unexpected MessagePack type: " + reader.NextMessagePackType);
            }
        }
    }
}
