/*
 * Writes values as JSON by turning them into RecordTree's plain tree and letting Json.NET print
 * it. Reading runs the other way: the text is parsed into a JToken, ToTree turns that token into
 * the same plain tree of dictionaries, lists and scalars, and RecordTree rebuilds the asked type.
 * The byte forms are the UTF-8 encoding of the text forms.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace GeneratedCommon.Serialization.Json
{
    /// <summary>
    /// Records as JSON objects keyed by their field names, in UTF-8.
    /// </summary>
    public class JsonSerializerFactory : ISerializerFactory
    {
        public static readonly JsonSerializerFactory Instance = new JsonSerializerFactory();

        public static string Serialize(object value)
        {
            return JsonConvert.SerializeObject(RecordTree.ToTree(value));
        }

        public static T Deserialize<T>(string json)
        {
            return (T)Deserialize(json, typeof(T));
        }

        static object Deserialize(string json, Type type)
        {
            // With DateParseHandling.None, date-like strings stay strings, so RecordTree's own
            // DateTime and DateTimeOffset parsing gets the original text.
            using (var reader = new JsonTextReader(new StringReader(json)) { DateParseHandling = DateParseHandling.None })
            {
                try { return RecordTree.FromTree(ToTree(JToken.ReadFrom(reader)), type); }
                catch (JsonException ex) { throw new JsonDeserializerException(ex.Message, ex); }
            }
        }

        static object ToTree(JToken token)
        {
            switch (token.Type)
            {
                case JTokenType.Object: return ((JObject)token).Properties().ToDictionary(x => x.Name, x => ToTree(x.Value));
                case JTokenType.Array: return token.Select(ToTree).ToList();
                case JTokenType.Null: case JTokenType.Undefined: return null;
                // By Json.NET's defaults, integers come back as long when they fit and floats as
                // double, which matches the scalar kinds RecordTree writes.
                default: return ((JValue)token).Value;
            }
        }

        public void Serialize(object value, Stream stream)
        {
            var bytes = Encoding.UTF8.GetBytes(Serialize(value));
            stream.Write(bytes, 0, bytes.Length);
        }

        public IDeserializer GetDeserializer(ArraySegment<byte> data)
        {
            // Decodes only the segment's own range of the array, not the whole array.
            return new Deserializer(Encoding.UTF8.GetString(data.Array, data.Offset, data.Count));
        }

        public string SerializeToString(object value) => Serialize(value);

        public object DeserializeFromString(string text, Type type) => Deserialize(text, type);

        class Deserializer : IDeserializer
        {
            readonly string _json;
            public Deserializer(string json) { _json = json; }
            public object Deserialize(Type type) => JsonSerializerFactory.Deserialize(_json, type);
            public void Dispose() { }
        }
    }

    public static class JsonExtensions
    {
        /// <summary>
        /// Available on any object; it gives the same text as SerializeToString.
        /// </summary>
        public static string ToJson(this object value) => JsonSerializerFactory.Serialize(value);
    }
}
