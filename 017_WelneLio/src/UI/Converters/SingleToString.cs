/*
 * Converts a float to text and back using the current culture. Text that cannot be parsed gives 0.
 */
using System;

namespace WelneLio.UI.Converters
{
    public static class SingleToString
    {
        public static string Convert(float source) => source.ToString();

        public static float ConvertBack(string target) => float.TryParse(target, out var value) ? value : 0;
    }
}
