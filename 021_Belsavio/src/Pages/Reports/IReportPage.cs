using System.Threading;
using System.Threading.Tasks;
using Belsavio.DataModels;

namespace Belsavio.Pages.Reports
{
	/// <summary>
	/// A page of the report group: it shows a shared report in its own group.
	/// </summary>
	public interface IReportPage
	{
		Task NavigateToDetailAsync(ReportReferenceKey key, Report report, CancellationToken ct);
	}
}
