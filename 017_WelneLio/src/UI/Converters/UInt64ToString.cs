/*
 * Converts a ulong to text and back using the current culture. Text that cannot be parsed gives 0.
 */
using System;

namespace WelneLio.UI.Converters
{
    public static class UInt64ToString
    {
        public static string Convert(ulong source) => source.ToString();

        public static ulong ConvertBack(string target) => ulong.TryParse(target, out var value) ? value : 0L;
    }
}
