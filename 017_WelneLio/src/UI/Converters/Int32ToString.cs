/*
 * Converts an int to text and back using the current culture. Text that cannot be parsed gives 0.
 */
using System;

namespace WelneLio.UI.Converters
{
    public static class Int32ToString
    {
        public static string Convert(int source) => source.ToString();

        public static int ConvertBack(string target) => int.TryParse(target, out var value) ? value : 0;
    }
}
