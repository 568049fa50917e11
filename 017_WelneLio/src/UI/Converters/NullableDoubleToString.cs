/*
 * Converts a nullable double to text and back. Null stays null, and null or unparsable text gives
 * null.
 */
using System;

namespace WelneLio.UI.Converters
{
    public static class NullableDoubleToString
    {
        public static string Convert(double? source) => source?.ToString();

        public static double? ConvertBack(string target) => (double.TryParse(target, out var value)) ? value : default(double?);
    }
}
