namespace Belsavio.Pages.Reports
{
	/// <summary>
	/// A row of the experience that a field boss report lists: an alliance or a valiant.
	/// </summary>
	public interface IReportDetailFieldBossExpContentModel
	{
	}
}
