/*
 * Describes how the redraw-ability report dialog ended, as one of three outcomes. The constructor
 * is private, so the static factories are the only way to make one. Only Retry carries a
 * SmithyInfo, and for Close and GoToCity Info stays null.
 */
using System;
using Belsavio.DataModels;

namespace Belsavio.Pages.Smithy
{
	public class SmithyRedrawInstanceAbilityReportDialogResult
	{
		public enum ResultType
		{
			Close,
			Retry,
			GoToCity
		}

		private SmithyRedrawInstanceAbilityReportDialogResult()
		{
		}

		public ResultType Type { get; private set; }
		public SmithyInfo Info { get; private set; }

		public static SmithyRedrawInstanceAbilityReportDialogResult Close()
		{
			return new SmithyRedrawInstanceAbilityReportDialogResult {
				Type = ResultType.Close,
			};
		}

		public static SmithyRedrawInstanceAbilityReportDialogResult Retry(SmithyInfo info)
		{
			return new SmithyRedrawInstanceAbilityReportDialogResult {
				Type = ResultType.Retry,
				Info = info,
			};
		}

		public static SmithyRedrawInstanceAbilityReportDialogResult GoToCity()
		{
			return new SmithyRedrawInstanceAbilityReportDialogResult {
				Type = ResultType.GoToCity,
			};
		}
	}
}
