/*
 * Converts a nullable long to text and back. Null stays null, and null or unparsable text gives
 * null.
 */
using System;

namespace WelneLio.UI.Converters
{
    public static class NullableInt64ToString
    {
        public static string Convert(long? source) => source?.ToString();

        public static long? ConvertBack(string target) => (long.TryParse(target, out var value)) ? value : default(long?);
    }
}
