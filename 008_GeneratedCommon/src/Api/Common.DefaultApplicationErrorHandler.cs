/*
 * Frames application errors as four zero bytes followed by a serialized ApplicationError.
 * Serialize writes that frame, HasError checks a response for the marker, and ToException
 * deserializes the rest through the injected serializer factory into an ApplicationException.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using GeneratedCommon.Serialization;

namespace GeneratedCommon.Api
{
    public class DefaultApplicationErrorHandler : ApplicationErrorHandler
    {
        private readonly ISerializerFactory _factory;

        public DefaultApplicationErrorHandler(ISerializerFactory factory, Func<ConfirmRetryArg, Task<bool>> confirmRetryAsync)
            : base(null, null, confirmRetryAsync)
        {
            _factory = factory;
        }

        public void Serialize(ApplicationError error, Stream writeStream)
        {
            Serialize(error, _factory, writeStream);
        }

        public static void Serialize(ApplicationError error, ISerializerFactory factory, Stream writeStream)
        {
            // ToException skips exactly four bytes, so the payload must follow the marker
            // directly.
            writeStream.WriteByte(0);
            writeStream.WriteByte(0);
            writeStream.WriteByte(0);
            writeStream.WriteByte(0);
            factory.Serialize(error, writeStream);
        }

        public override bool HasError(byte[] response)
        {
            return response.Length >= 4
                && response[0] == 0
                && response[1] == 0
                && response[2] == 0
                && response[3] == 0;
        }

        public override Exception ToException(byte[] error)
        {
            if (error == null) { return null; }
            // Skips the four-byte marker; an array shorter than four makes the count negative, and
            // the ArraySegment constructor throws ArgumentOutOfRangeException.
            using (var de = _factory.GetDeserializer(new ArraySegment<byte>(error, 4, error.Length - 4)))
            {
                return ((ApplicationError)de.Deserialize(typeof(ApplicationError))).ToException();
            }
        }
    }
}
