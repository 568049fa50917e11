/*
 * Builds the data behind the battle detail view from one of two report shapes. Each constructor
 * sets the mode and only the panel models for that mode, leaving the others null so the view hides
 * them.
 */
using GeneratedCommon.Data;
using Belsavio.DataModels;

namespace Belsavio.Pages.Reports
{
    public class ReportBattleDetailViewModel : BindableBase
    {                
        public ReportBattleDetailViewModel (BattleReportDetail reportDetail)
        {
            this.Mode = BattleReportDetailMode.Detail;
            this.OwnDetail = new ReportBattleDetailContentModel(reportDetail.OwnDetail);
            this.OpponentDetail = new ReportBattleDetailContentModel(reportDetail.OpponentDetail);
        }
        public ReportBattleDetailViewModel (BattleReportStandbySoldierDetail standbyDetail)
        {
            this.Mode = BattleReportDetailMode.StandbySoldierDetail;
            this.StandbyDetail = new ReportBattleDetailStandbyContentModel(standbyDetail);
        }

        /// <summary>
        /// Set only by the constructors: Detail pairs with OwnDetail and OpponentDetail, and
        /// StandbySoldierDetail pairs with StandbyDetail.
        /// </summary>
        public BattleReportDetailMode Mode { get; private set; }
        public ReportBattleDetailContentModel OwnDetail { get; private set; }
        public ReportBattleDetailContentModel OpponentDetail { get; private set; }
        public ReportBattleDetailStandbyContentModel StandbyDetail { get; private set; }
    }
}
