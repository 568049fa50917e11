/*
 * Wraps one battle report detail item for display. The header is a localized attack or defense
 * term chosen by the item's offensive flag, and the item's users are exposed as row models in a
 * fixed display order.
 */
using Belsavio.DataModels;
using WelneLio;
using System.Collections.Generic;
using System.Linq;


namespace Belsavio.Pages.Reports
{
    public class ReportBattleDetailContentModel : GeneratedCommon.Data.BindableBase
    {
        private BattleReportDetailItem _detailItem;

        public ReportBattleDetailContentModel(BattleReportDetailItem detailItem)
        {
            _detailItem = detailItem;
        }

        public IEnumerable<ReportBattleDetailUserContentModel> Users
        {
            get 
            {
                // The query is deferred, so every enumeration re-sorts the item's users and
                // creates new row models. Entries with no User come first, then the user whose
                // Relationship is Self, then the rest by DecimatedSoldiers descending and finally
                // by Id ascending; for two other users with 9 and 5 decimated soldiers, the one
                // with 9 comes first.
                return _detailItem.Users
                    .OrderBy(user => user, new DelegateComparer<BattleAssistedUser>((x, y) =>
                    {
                        if (x.User == null)
                        {
                            return -1;
                        }
                        else if(y.User == null)
                        {
                            return 1;
                        }

                        if (x.User.Relationship == UserRelationship.Self)
                        {
                            return -1;
                        }
                        else if (y.User.Relationship == UserRelationship.Self)
                        {
                            return 1;
                        }

                        var c = y.DecimatedSoldiers.CompareTo(x.DecimatedSoldiers);
                        if(c != 0)
                        {
                            return c;
                        }
                        return x.User.Id.CompareTo(y.User.Id);
                    }))
                    .Select(user => new ReportBattleDetailUserContentModel(user));
            }
        }

        public string HeaderText
        {
            get { return _detailItem.IsOffensive ? I2.Loc.ScriptLocalization.TermDefinition_Common.Attack : I2.Loc.ScriptLocalization.TermDefinition_ReportBattleDetailContent.Defense; }
        }
    }
}
