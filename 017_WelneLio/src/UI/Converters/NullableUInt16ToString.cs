/*
 * Converts a nullable ushort to text and back. Null stays null, and null or unparsable text gives
 * null.
 */
using System;

namespace WelneLio.UI.Converters
{
    public static class NullableUInt16ToString
    {
        public static string Convert(ushort? source) => source?.ToString();

        public static ushort? ConvertBack(string target)
            => (ushort.TryParse(target, out var value)) ? value : default(ushort?);
    }
}
