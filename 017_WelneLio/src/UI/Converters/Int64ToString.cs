/*
 * Converts a long to text and back using the current culture. Text that cannot be parsed gives 0.
 */
using System;

namespace WelneLio.UI.Converters
{
    public static class Int64ToString
    {
        public static string Convert(long source) => source.ToString();

        public static long ConvertBack(string target) => long.TryParse(target, out var value) ? value : 0L;
    }
}
