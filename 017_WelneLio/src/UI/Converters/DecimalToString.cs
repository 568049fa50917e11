/*
 * Converts a decimal to text and back using the current culture. Text that cannot be parsed gives
 * 0.
 */
using System;

namespace WelneLio.UI.Converters
{
    public static class DecimalToString
    {
        public static string Convert(decimal source) => source.ToString();

        public static decimal ConvertBack(string target) => decimal.TryParse(target, out var value) ? value : 0;
    }
}
