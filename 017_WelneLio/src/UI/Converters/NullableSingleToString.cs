/*
 * Converts a nullable float to text and back. Null stays null, and null or unparsable text gives
 * null.
 */
using System;

namespace WelneLio.UI.Converters
{
    public static class NullableSingleToString
    {
        public static string Convert(float? source) => source?.ToString();

        public static float? ConvertBack(string target) => (float.TryParse(target, out var value)) ? value : default(float?);
    }
}
