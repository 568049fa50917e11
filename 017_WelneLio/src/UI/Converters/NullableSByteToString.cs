/*
 * Converts a nullable sbyte to text and back. Null stays null, and null or unparsable text gives
 * null.
 */
using System;

namespace WelneLio.UI.Converters
{
    public static class NullableSByteToString
    {
        public static string Convert(sbyte? source) => source?.ToString();

        public static sbyte? ConvertBack(string target)
            => (sbyte.TryParse(target, out var value)) ? value : default(sbyte?);
    }
}
