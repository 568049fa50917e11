/*
 * Converts a nullable decimal to text and back. Null stays null, and null or unparsable text gives
 * null.
 */
using System;

namespace WelneLio.UI.Converters
{
    public static class NullableDecimalToString
    {
        public static string Convert(decimal? source) => source?.ToString();

        public static decimal? ConvertBack(string target)
            => (decimal.TryParse(target, out var value)) ? value : default(decimal?);
    }
}
