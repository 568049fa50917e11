/*
 * Builds a row for every rank master once, at construction, marking ranks above the current one as
 * locked. Selecting a row writes its rank to the group's SelectedDetailRank, which is the rank a
 * new VipDetailPageModel opens on.
 */
using System.Collections;
using System.Linq;

namespace Belsavio.Pages.Vip
{
    public class VipRankListPageModel
    {
        public VipRankListPageModel(VipGroupModel groupModel)
        {
            GroupModel = groupModel;

            // The current rank is captured once, so the locked flags do not change if the rank
            // rises later.
            var currentRank = CurrentRank;
            RankListContents = GroupModel.Repository.VipRankMasters
                .Select(x => new VipRankListContentModel(x, x.Rank > currentRank))
                .ToArray();
        }

        private VipGroupModel GroupModel
        {
            get;
            set;
        }

        private int CurrentRank
        {
            get { return GroupModel.Repository.CurrentVipRankMaster.Rank; }
        }

        public IList RankListContents
        {
            get;
            private set;
        }

        public void SelectItem(VipRankListContentModel item)
        {
            GroupModel.SelectedDetailRank = item.Rank;
        }
    }
}
