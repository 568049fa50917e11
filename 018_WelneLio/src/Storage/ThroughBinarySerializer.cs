/*
 * Identity serializer for byte arrays: both directions return the given array unchanged.
 */
using System;

namespace WelneLio.Storage
{
    public class ThroughBinarySerializer : IBinarySerializer<Byte[]>
    {
        public Byte[] Serialize(Byte[] value) => value;

        public Byte[] Deserialize(Byte[] value) => value;
    }
}
