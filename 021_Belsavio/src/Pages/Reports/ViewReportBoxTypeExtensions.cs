/*
 * Converts by casting the numeric value, so matching members must share numbers.
 */
using Belsavio.DataModels;

namespace Belsavio.Pages.Reports
{
	public static class ViewReportBoxTypeExtensions
	{
		public static ReportboxType ToReportBoxType(this ViewReportboxType viewType)
		{
			return (ReportboxType)viewType;
		}
	}
}
