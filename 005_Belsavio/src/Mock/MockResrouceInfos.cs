/*
 * Supplies a fixed list of resource records, each with a Name and a Description, by deserializing
 * an embedded JSON array into ResourceInfo objects whenever the property is read.
 */
using UniRx;
using Belsavio.DataModels;

namespace Belsavio.Mock
{
        internal static partial class MockResrouceInfos
        {

                /// <summary>
                /// Holds 13 entries in document order; the Name and Description keys are what the
                /// deserializer reads into each ResourceInfo.
                /// </summary>
                private static string json =
@"[
  {
    ""Name"": ""coin"",
    ""Description"": ""と""
  },
  {
    ""Name"": ""candle"",
    ""Description"": ""ろうそく""
  },
  {
    ""Name"": ""key"",
    ""Description"": ""かぎ""
  },
  {
    ""Name"": ""cherry"",
    ""Description"": ""さくらぐみ""
  },
  {
    ""Name"": ""apple"",
    ""Description"": ""ゆきぐみ""
  },
  {
    ""Name"": ""eggpan"",
    ""Description"": ""たんぽぽぐみ""
  },
  {
    ""Name"": ""icecream"",
    ""Description"": ""ひまわりぐみ""
  },
  {
    ""Name"": ""cheese"",
    ""Description"": ""おれんじぐみ""
  },
  {
    ""Name"": ""bread"",
    ""Description"": ""せんせい""
  },
  {
    ""Name"": ""eraser"",
    ""Description"": ""けしごむ""
  },
  {
    ""Name"": ""pen2"",
    ""Description"": ""ふでばこ""
  },
  {
    ""Name"": ""pen1"",
    ""Description"": ""えんぴつ""
  },
  {
    ""Name"": ""book"",
    ""Description"": ""じてんしゃ""
  }
]";

                internal static ResourceInfo[] ResourceInfos
                {
                        get
                        {
                                // Nothing is cached here, so every read parses the whole string
                                // again.
                                return GeneratedCommon.Serialization.Json.JsonSerializerFactory.Deserialize<ResourceInfo[]>(json);
                        }

                }

        }

}
