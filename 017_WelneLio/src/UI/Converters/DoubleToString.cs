/*
 * Converts a double to text and back using the current culture. Text that cannot be parsed gives
 * 0.
 */
using System;

namespace WelneLio.UI.Converters
{
    public static class DoubleToString
    {
        public static string Convert(double source) => source.ToString();

        public static double ConvertBack(string target) => double.TryParse(target, out var value) ? value : 0D;
    }
}
