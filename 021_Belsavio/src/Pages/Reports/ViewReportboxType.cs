namespace Belsavio.Pages.Reports
{
	/// <summary>
	/// The boxes that the report page shows: the report boxes of ReportboxType, with the same values, then the protected
	/// reports and the reports shared in chat.
	/// </summary>
	public enum ViewReportboxType
	{
		Report = 0,
		ReceivedMail = 1,
		SentMail = 2,
		Notice = 3,
		Protected = 4,
		SharedReport = 5,
	}
}
