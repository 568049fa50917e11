/*
 * Formats numbers as strings with .NET standard and custom format strings, and adds lazy integer
 * Range sequences. There is one overload per built-in numeric type, so any of them can be passed
 * directly. Each formatter is a single ToString call using the current culture, so group
 * separators, decimal points and percent signs follow that culture. The methods share no state and
 * can be called in any order.
 */
using System;
using System.Collections.Generic;

namespace WelneLio
{
	public static class NumberExtensions
	{
		#region ToSeparateString

		/// <summary>
		/// N0 adds the culture's group separators and rounds away any fraction: 1234567 gives
		/// "1,234,567" under en-US, and 1234.6 gives "1,235".
		/// </summary>
		public static string ToSeparateString(this byte self) => self.ToString("N0");

		public static string ToSeparateString(this short self) => self.ToString("N0");

		public static string ToSeparateString(this ushort self) => self.ToString("N0");

		public static string ToSeparateString(this int self) => self.ToString("N0");

		public static string ToSeparateString(this uint self) => self.ToString("N0");

		public static string ToSeparateString(this long self) => self.ToString("N0");

		public static string ToSeparateString(this ulong self) => self.ToString("N0");

		public static string ToSeparateString(this float self) => self.ToString("N0");

		public static string ToSeparateString(this double self) => self.ToString("N0");

		public static string ToSeparateString(this decimal self) => self.ToString("N0");

		#endregion


		#region ToPercent

		/// <summary>
		/// P multiplies by 100 and appends the culture's percent sign, and the count sets how many
		/// digits follow the decimal point: 0.1234 with 2 gives 12.34 with a percent sign.
		/// </summary>
		public static string ToPercentage(this byte self, int significantFigures) => self.ToString($"P{significantFigures}");

		public static string ToPercentage(this short self, int significantFigures) => self.ToString($"P{significantFigures}");

		public static string ToPercentage(this ushort self, int significantFigures) => self.ToString($"P{significantFigures}");

		/// <summary>
		/// Integers are scaled the same way, so 5 with 0 gives 500 with a percent sign, not 5.
		/// </summary>
		public static string ToPercentage(this int self, int significantFigures) => self.ToString($"P{significantFigures}");

		public static string ToPercentage(this uint self, int significantFigures) => self.ToString($"P{significantFigures}");

		public static string ToPercentage(this long self, int significantFigures) => self.ToString($"P{significantFigures}");

		public static string ToPercentage(this ulong self, int significantFigures) => self.ToString($"P{significantFigures}");

		public static string ToPercentage(this float self, int significantFigures) => self.ToString($"P{significantFigures}");

		public static string ToPercentage(this double self, int significantFigures) => self.ToString($"P{significantFigures}");

		public static string ToPercentage(this decimal self, int significantFigures) => self.ToString($"P{significantFigures}");

		#endregion


		#region ToDecimalString

		/// <summary>
		/// The format "0." followed by n '#' keeps at least one integer digit and up to n fraction
		/// digits, dropping trailing zeros: 3.14159 with 2 gives "3.14", 3.10 gives "3.1", and
		/// 0.004 gives "0".
		/// </summary>
		public static string ToDecimalString(this byte self, int significantFigures) => self.ToString("0." + new string('#', significantFigures));

		public static string ToDecimalString(this short self, int significantFigures) => self.ToString("0." + new string('#', significantFigures));

		public static string ToDecimalString(this ushort self, int significantFigures) => self.ToString("0." + new string('#', significantFigures));

		/// <summary>
		/// Integer types have no fraction, so 42 with 3 gives "42" and nothing more.
		/// </summary>
		public static string ToDecimalString(this int self, int significantFigures) => self.ToString("0." + new string('#', significantFigures));

		public static string ToDecimalString(this uint self, int significantFigures) => self.ToString("0." + new string('#', significantFigures));

		public static string ToDecimalString(this long self, int significantFigures) => self.ToString("0." + new string('#', significantFigures));

		public static string ToDecimalString(this ulong self, int significantFigures) => self.ToString("0." + new string('#', significantFigures));

		public static string ToDecimalString(this float self, int significantFigures) => self.ToString("0." + new string('#', significantFigures));

		public static string ToDecimalString(this double self, int significantFigures) => self.ToString("0." + new string('#', significantFigures));

		public static string ToDecimalString(this decimal self, int significantFigures) => self.ToString("0." + new string('#', significantFigures));

		#endregion


		#region ToZeroPadding

		/// <summary>
		/// Pads with leading zeros to at least n digits and never truncates: 42 with 5 gives
		/// "00042", and 123456 with 3 gives "123456". An n of 0 makes an empty format, which gives
		/// default ToString output. A negative n throws ArgumentOutOfRangeException from the string
		/// constructor. An int or short with no n gets five digits, the width of asset ids.
		/// </summary>
		public static string ToZeroPadding(this byte self, int significantFigures) => self.ToString(new string('0', significantFigures));

		public static string ToZeroPadding(this short self, int significantFigures = 5) => self.ToString(new string('0', significantFigures));

		public static string ToZeroPadding(this ushort self, int significantFigures) => self.ToString(new string('0', significantFigures));

		/// <summary>
		/// The sign goes before the zeros: -42 with the default 5 gives "-00042".
		/// </summary>
		public static string ToZeroPadding(this int self, int significantFigures = 5) => self.ToString(new string('0', significantFigures));

		public static string ToZeroPadding(this uint self, int significantFigures) => self.ToString(new string('0', significantFigures));

		public static string ToZeroPadding(this long self, int significantFigures) => self.ToString(new string('0', significantFigures));

		public static string ToZeroPadding(this ulong self, int significantFigures) => self.ToString(new string('0', significantFigures));

		/// <summary>
		/// For float, double and decimal the format has no fraction part, so the value is rounded
		/// first: 3.6 with 3 gives "004".
		/// </summary>
		public static string ToZeroPadding(this float self, int significantFigures) => self.ToString(new string('0', significantFigures));

		public static string ToZeroPadding(this double self, int significantFigures) => self.ToString(new string('0', significantFigures));

		public static string ToZeroPadding(this decimal self, int significantFigures) => self.ToString(new string('0', significantFigures));

		#endregion


		#region ToIntegerString

		/// <summary>
		/// Each '#' prints only a significant digit, so no zeros are added and the count never
		/// limits length: 42 with 5 gives "42" and 123456 with 3 gives "123456". A zero value
		/// prints as an empty string, while a count of 0 falls back to default ToString output.
		/// </summary>
		public static string ToIntegerString(this byte self, int significantFigures) => self.ToString(new string('#', significantFigures));

		public static string ToIntegerString(this short self, int significantFigures) => self.ToString(new string('#', significantFigures));

		public static string ToIntegerString(this ushort self, int significantFigures) => self.ToString(new string('#', significantFigures));

		public static string ToIntegerString(this int self, int significantFigures) => self.ToString(new string('#', significantFigures));

		public static string ToIntegerString(this uint self, int significantFigures) => self.ToString(new string('#', significantFigures));

		public static string ToIntegerString(this long self, int significantFigures) => self.ToString(new string('#', significantFigures));

		public static string ToIntegerString(this ulong self, int significantFigures) => self.ToString(new string('#', significantFigures));

		/// <summary>
		/// Fractions are rounded: 12.7 with 3 gives "13", and 0.4 gives an empty string.
		/// </summary>
		public static string ToIntegerString(this float self, int significantFigures) => self.ToString(new string('#', significantFigures));

		public static string ToIntegerString(this double self, int significantFigures) => self.ToString(new string('#', significantFigures));

		public static string ToIntegerString(this decimal self, int significantFigures) => self.ToString(new string('#', significantFigures));
		#endregion

		#region ToHex

		/// <summary>
		/// X0 writes uppercase hex with no padding, and negative signed values print their
		/// two's-complement bits at the type's width: 255 gives "FF" and (short)-1 gives "FFFF".
		/// </summary>
		public static string ToHex(this short self) => self.ToString("X0");

		public static string ToHex(this ushort self) => self.ToString("X0");

		/// <summary>
		/// The count is a minimum digit count filled with leading zeros: 255 with 4 gives "00FF".
		/// </summary>
		public static string ToHex(this short self, int significantFigures) => self.ToString($"X{significantFigures}");

		public static string ToHex(this ushort self, int significantFigures) => self.ToString($"X{significantFigures}");

		/// <summary>
		/// Yields count consecutive values from start, lazily as the result is enumerated: Range(3,
		/// 4) yields 3, 4, 5, 6, and a count of zero or less yields nothing.
		/// </summary>
		public static IEnumerable<short> Range(short start, short count) { for (short i = start; i < start + count; ++i) yield return i; }

		/// <summary>
		/// For int, -1 gives "FFFFFFFF", the full 32-bit width.
		/// </summary>
		public static string ToHex(this int self) => self.ToString("X0");

		public static string ToHex(this uint self) => self.ToString("X0");

		/// <summary>
		/// Padding never truncates: 0x12345 with 2 gives "12345".
		/// </summary>
		public static string ToHex(this int self, int significantFigures) => self.ToString($"X{significantFigures}");

		public static string ToHex(this uint self, int significantFigures) => self.ToString($"X{significantFigures}");

		public static IEnumerable<int> Range(int start, int count) { for (int i = start; i < start + count; ++i) yield return i; }

		public static string ToHex(this long self) => self.ToString("X0");

		public static string ToHex(this ulong self) => self.ToString("X0");

		public static string ToHex(this long self, int significantFigures) => self.ToString($"X{significantFigures}");

		public static string ToHex(this ulong self, int significantFigures) => self.ToString($"X{significantFigures}");

		/// <summary>
		/// Each new enumeration restarts from start: Range(0L, 2L) yields 0 and 1 every time.
		/// </summary>
		public static IEnumerable<long> Range(long start, long count) { for (long i = start; i < start + count; ++i) yield return i; }
		#endregion
	}
}
