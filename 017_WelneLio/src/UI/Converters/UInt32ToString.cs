/*
 * Converts a uint to text and back using the current culture. Text that cannot be parsed gives 0.
 */
using System;

namespace WelneLio.UI.Converters
{
    public static class UInt32ToString
    {
        public static string Convert(uint source) => source.ToString();

        public static uint ConvertBack(string target) => uint.TryParse(target, out var value) ? value : 0;
    }
}
