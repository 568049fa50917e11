/*
 * Converts a byte to text and back using the current culture. Text that cannot be parsed gives 0.
 */
using System;

namespace WelneLio.UI.Converters
{
    public static class ByteToString
    {
        public static string Convert(byte source) => source.ToString();

        public static byte ConvertBack(string target) => byte.TryParse(target, out var value) ? value : (byte)0;
    }
}
