/*
 * Fixed row data pairing an AllianceOutline with an exp amount. Both values are set by the
 * constructor and exposed through private setters.
 */
namespace Belsavio.Pages.Reports
{
	using Belsavio.DataModels;
	//////////////////////////////////////////////////////////////////////////////

	public class ReportDetailFieldBossExpAllianceContentModel : IReportDetailFieldBossExpContentModel
	{
		public ReportDetailFieldBossExpAllianceContentModel(AllianceOutline alliance, int exp)
		{
			this.Alliance = alliance;
			this.Exp = exp;
		}

		public AllianceOutline Alliance
		{
			get;
			private set;
		}

		public int Exp
		{
			get;
			private set;
		}
	}
}
