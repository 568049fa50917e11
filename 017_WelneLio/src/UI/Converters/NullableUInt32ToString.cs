/*
 * Converts a nullable uint to text and back. Null stays null, and null or unparsable text gives
 * null.
 */
using System;

namespace WelneLio.UI.Converters
{
    public static class NullableUInt32ToString
    {
        public static string Convert(uint? source) => source?.ToString();

        public static uint? ConvertBack(string target)
            => (uint.TryParse(target, out var value)) ? value : default(uint?);
    }
}
