/*
 * Converts a nullable ulong to text and back. Null stays null, and null or unparsable text gives
 * null.
 */
using System;

namespace WelneLio.UI.Converters
{
    public static class NullableUInt64ToString
    {
        public static string Convert(ulong? source) => source?.ToString();

        public static ulong? ConvertBack(string target)
            => (ulong.TryParse(target, out var value)) ? value : default(ulong?);
    }
}
