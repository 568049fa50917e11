/*
 * Exposes one soldier detail for display, reading type, tier and name from its master data on
 * every access.
 */
using Belsavio.DataModels;
using WelneLio;


namespace Belsavio.Pages.Reports
{
    public class ReportBattleDetailSoldierContentModel : GeneratedCommon.Data.BindableBase
    {
        private BattleReportSoldierDetail _soldierDetail;

        public ReportBattleDetailSoldierContentModel(BattleReportSoldierDetail soldierDetail)
        {
            _soldierDetail = soldierDetail;

            var wounded = _soldierDetail.Wounded;
            var killed = _soldierDetail.Killed;
            var alive = _soldierDetail.Living;
            var embedded = _soldierDetail.Embeded;

            // The order embedded, wounded, killed, alive decides which label shows each count in
            // the soldier view. The array is built once here, so later changes to the detail are
            // not reflected.
            Quantities = new[] { embedded, wounded, killed, alive };
        }

        public SoldierType Type
        {
            get { return _soldierDetail.SoldierMaster.Type; }
        }

        public int Tier
        {
            get { return _soldierDetail.SoldierMaster.Tier; }
        }

        public string Name
        {
            get { return _soldierDetail.SoldierMaster.Name; }
        }

        public int[] Quantities { get; private set; }
    }
}
