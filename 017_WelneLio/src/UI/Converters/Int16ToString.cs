/*
 * Converts a short to text and back using the current culture. Text that cannot be parsed gives 0.
 */
using System;

namespace WelneLio.UI.Converters
{
    public static class Int16ToString
    {
        public static string Convert(short source) => source.ToString();

        public static short ConvertBack(string target) => short.TryParse(target, out var value) ? value : (short)0;
    }
}
