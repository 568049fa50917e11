/*
 * Builds the fixed data for a field boss report from a ReportFieldBoss. It copies the body, boss
 * and reward items, and it turns each valiant battle item into an exp row model. All properties
 * have private setters, so the values cannot change after construction and no change notifications
 * are raised.
 */
namespace Belsavio.Pages.Reports
{
	using System.Collections.Generic;
	using System.Linq;
	using WelneLio.UI.Controls;
	using Belsavio.DataModels;
	//////////////////////////////////////////////////////////////////////////////

	public class ReportDetailFieldBossContentModel : IReportDetailContentModel
	{
		public ReportDetailFieldBossContentModel(ReportFieldBoss report)
		{
			this.Body = report.Body;
			this.FieldBoss = report.Boss;
			// ToArray runs the lazy iterator once, so the exp list view gets a stable array.
			this.FieldBossExpContents = ToContentModels(report.BattleReportValiantItems, report.AllianceExp).ToArray();
			this.RewardContents = report.Items;
		}

		public string Body
		{
			get;
			private set;
		}

		public FieldBoss FieldBoss
		{
			get;
			private set;
		}

		public IReportDetailFieldBossExpContentModel[] FieldBossExpContents
		{
			get;
			private set;
		}

		public RewardPlan[] RewardContents
		{
			get;
			private set;
		}

		/// <summary>
		/// Yields one valiant row model per item, in source order, only when the sequence is
		/// enumerated.
		/// </summary>
		IEnumerable<IReportDetailFieldBossExpContentModel> ToContentModels(IEnumerable<BattleReportValiantItem> items, int? allianceExp)
		{
			foreach (var v in items)
			{
				yield return new ReportDetailFieldBossExpValiantContentModel(v);
			}
		}
	}
}
