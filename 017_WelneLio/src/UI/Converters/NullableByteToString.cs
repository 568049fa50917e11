/*
 * Converts a nullable byte to text and back. Null stays null, and null or unparsable text gives
 * null.
 */
using System;

namespace WelneLio.UI.Converters
{
    public static class NullableByteToString
    {
        public static string Convert(byte? source) => source?.ToString();

        public static byte? ConvertBack(string target)
            => (byte.TryParse(target, out var value)) ? value : default(byte?);
    }
}
