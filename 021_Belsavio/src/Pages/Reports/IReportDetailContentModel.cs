namespace Belsavio.Pages.Reports
{
	/// <summary>
	/// The content model of a report detail: one class for each kind of report.
	/// </summary>
	public interface IReportDetailContentModel
	{
	}
}
