/*
 * Fixed row data wrapping one BattleReportValiantItem. It is set once in the constructor and
 * exposed through a private setter.
 */
namespace Belsavio.Pages.Reports
{
	using Belsavio.DataModels;
	//////////////////////////////////////////////////////////////////////////////

	public class ReportDetailFieldBossExpValiantContentModel : IReportDetailFieldBossExpContentModel
	{
		public ReportDetailFieldBossExpValiantContentModel(BattleReportValiantItem item)
		{
			this.BattleReportValiantItem = item;
		}

		public BattleReportValiantItem BattleReportValiantItem
		{
			get;
			private set;
		}
	}
}
