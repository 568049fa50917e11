/*
 * Converts an sbyte to text and back using the current culture. Text that cannot be parsed gives
 * 0.
 */
using System;

namespace WelneLio.UI.Converters
{
    public static class SByteToString
    {
        public static string Convert(sbyte source) => source.ToString();

        public static sbyte ConvertBack(string target) => sbyte.TryParse(target, out var value) ? value : (sbyte)0;
    }
}
