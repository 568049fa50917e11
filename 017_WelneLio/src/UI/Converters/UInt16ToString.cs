/*
 * Converts a ushort to text and back using the current culture. Text that cannot be parsed gives
 * 0.
 */
using System;

namespace WelneLio.UI.Converters
{
    public static class UInt16ToString
    {
        public static string Convert(ushort source) => source.ToString();

        public static ushort ConvertBack(string target) => ushort.TryParse(target, out var value) ? value : (ushort)0;
    }
}
