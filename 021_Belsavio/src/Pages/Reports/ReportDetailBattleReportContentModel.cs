/*
 * Turns a battle report into the values the summary view binds to. It works out the sign of the
 * resource total, the two user rows, which detail buttons to offer and the note shown under them.
 */
using System.Linq;
using Belsavio.DataModels;

namespace Belsavio.Pages.Reports
{
    public class ReportDetailBattleReportContentModel : IReportDetailContentModel
    {                
        public ReportDetailBattleReportContentModel (ReportBattle report)
        {
            this.Body = report.Body;

            var resources = report.Resources.EmptyIfNull();
            // Example: resource values 100 and -300 sum to -200, so IsNevative is true. Null
            // resources give an empty sum of 0, so IsNevative is false.
            this.IsNevative = resources.Select(x => x.Value).Sum() < 0;
            this.ResourceContents = resources.Select(x => new ParameterContentModel(x)).ToIndexedArray();

            this.RewardContents = report.Items;
            this.UserContents = new [] { new ReportDetailBattleReportUserContentModel(report.OwnBattleReport) }
                .ArrayConcat(new ReportDetailBattleReportUserContentModel(report.OpponentBattleReport));
            
            // The detail button needs the opponent's soldier data. The standby detail button needs
            // that as well, plus HasStandbySoldiers being true.
            this.CanShowDetail = report.OpponentBattleReport.BattleReportSoldiersItem != null;
            this.CanShowStandbySoldierDetail = this.CanShowDetail && report.HasStandbySoldiers == true;

            // With no detail, the no-survivors note is shown; with standby soldiers, the capacity
            // note is shown. Otherwise Note stays null and the view hides it.
            if (!this.CanShowDetail)
                this.Note = I2.Loc.ScriptLocalization.TermDefinition_ReportDetailBattleReportContent.SinceThereWereNoSurvivorsUnableToObtainDetailedReport;
            else if (this.CanShowStandbySoldierDetail)
                this.Note = I2.Loc.ScriptLocalization.TermDefinition_ReportDetailBattleReportContent.DefencePendingSomeSoldiersDueToOverSoldierCapacityInDefense;
        }

        public string Body { get; private set; }
        public bool IsNevative { get; private set; }
        public ParameterContentModel[] ResourceContents { get; private set; }
        public RewardPlan[] RewardContents { get; private set; }
        public ReportDetailBattleReportUserContentModel[] UserContents { get; private set; }
        public bool CanShowDetail { get; private set; }
        public bool CanShowStandbySoldierDetail { get; private set; }
        public string Note { get; private set; }
    }
}
