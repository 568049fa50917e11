/*
 * Converts a nullable int to text and back. Null stays null, and null or unparsable text gives
 * null.
 */
using System;

namespace WelneLio.UI.Converters
{
    public static class NullableInt32ToString
    {
        public static string Convert(int? source) => source?.ToString();

        public static int? ConvertBack(string target) => (int.TryParse(target, out var value)) ? value : default(int?);
    }
}
