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

		/// <summary>
		/// Sharing into the alliance chat, the row the share menu offers; a pick of that row returns this instance.
		/// </summary>
		public static readonly ReportShareMenuResult Chat = new ReportShareMenuResult(ShareReportType.AllianceChat);
	}
}
