/*
 * Builds five-digit icon names from a parameter code and a two-value variation, using the same
 * formula as ParameterIcon but its own enum.
 */
using Belsavio.DataModels;

using DataModels = Belsavio.DataModels;

namespace Belsavio
{
	public static class BoostCategoryIcon
	{
        public static string FormatIconName(this ParameterCode code, IconVariation variation)
        {
			return (code.Value * 10 + (int)variation).ToString().PadLeft(5, '0');
        }

        public enum IconVariation
        {
            Normal,
            Alliance
        }
	}
}
