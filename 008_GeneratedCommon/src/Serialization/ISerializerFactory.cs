/*
 * Defines a format as two operations, writing a value to a stream and making a deserializer over
 * bytes. The helpers build the byte-array and typed forms for any format out of those two, so a
 * format only has to provide the two operations and the text pair.
 */
using System;
using System.IO;

namespace GeneratedCommon.Serialization
{
    /// <summary>
    /// One serialization format: writes values to a stream and reads them back from bytes or text.
    /// </summary>
    public interface ISerializerFactory
    {
        void Serialize(object value, Stream stream);
        IDeserializer GetDeserializer(ArraySegment<byte> data);
        string SerializeToString(object value);
        object DeserializeFromString(string text, Type type);
    }

    /// <summary>
    /// It is disposable so that callers can wrap it in using; the helpers below do so.
    /// </summary>
    public interface IDeserializer : IDisposable
    {
        object Deserialize(Type type);
    }

    public static class SerializerFactoryExtensions
    {
        public static byte[] SerializeToBytes(this ISerializerFactory factory, object value)
        {
            using (var stream = new MemoryStream())
            {
                factory.Serialize(value, stream);
                // ToArray copies everything written so far. The copy is taken before the stream is
                // disposed.
                return stream.ToArray();
            }
        }

        public static object DeserializeFromBytes(this ISerializerFactory factory, byte[] data, Type type)
        {
            // Wraps the whole array as one segment. The deserializer is disposed after its single
            // Deserialize call, also when that call throws.
            using (var de = factory.GetDeserializer(new ArraySegment<byte>(data)))
            {
                return de.Deserialize(type);
            }
        }

        public static T DeserializeFromBytes<T>(this ISerializerFactory factory, byte[] data)
        {
            // The cast throws InvalidCastException when the result is not a T.
            return (T)factory.DeserializeFromBytes(data, typeof(T));
        }

        public static T DeserializeFromString<T>(this ISerializerFactory factory, string text)
        {
            return (T)factory.DeserializeFromString(text, typeof(T));
        }
    }
}
