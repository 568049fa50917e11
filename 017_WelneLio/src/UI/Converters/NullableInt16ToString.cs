/*
 * Converts a nullable short to text and back. Null stays null, and null or unparsable text gives
 * null.
 */
using System;

namespace WelneLio.UI.Converters
{
    public static class NullableInt16ToString
    {
        public static string Convert(short? source) => source?.ToString();

        public static short? ConvertBack(string target)
            => (short.TryParse(target, out var value)) ? value : default(short?);
    }
}
