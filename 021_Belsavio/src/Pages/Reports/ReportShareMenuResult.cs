using System;
using LibMrs;

namespace Belsavio.Pages.Reports
{
	public class ReportShareMenuResult
	{
		/// <summary>
		/// AllianceChat is the only share target so far.
		/// </summary>
		public enum ShareReportType
		{
			AllianceChat
		}


		public ReportShareMenuResult(ShareReportType type) {
			this.Type = type;
		}

		public ShareReportType Type { get; private set; }
	}
}
