using System;

namespace GeneratedCommon.Serialization.Json
{
    /// <summary>
    /// A JSON text that could not be read as the record type asked for.
    /// </summary>
    public class JsonDeserializerException : Exception
    {
        public JsonDeserializerException(string message, Exception innerException) : base(message, innerException) { }
    }
}
