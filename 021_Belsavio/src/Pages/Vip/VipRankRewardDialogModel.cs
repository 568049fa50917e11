/*
 * Data for the rank reward dialog. The rank and state are fixed at construction, while the
 * description and rewards are read from the reward master on each access. Result is the dialog's
 * outcome.
 */
using System.ComponentModel;
using System.Collections;
using WelneLio;
using WelneLio.ComponentModel;
using WelneLio.Inventories;
using Belsavio.DataModels;

namespace Belsavio.Pages.Vip
{
    public class VipRankRewardDialogModel : DisposeOnDetachingBindableBase
    {
        /// <summary>
        /// Close comes from the close button and Receive from the receive button.
        /// </summary>
        public enum Result
        {
            Close, Receive,
        }

        private readonly VipRankRewardMaster _master;
        private readonly int _rank;
        private readonly VipRankRewardContentModel.ContentType _type;

        public VipRankRewardDialogModel(int rank, VipRankRewardMaster master, VipRankRewardContentModel.ContentType type)
        {
            _rank = rank;
            _master = master;
            _type = type;
        }

        public int Rank
        {
            get { return _rank; }
        }

        public string Description
        {
            // Reads the master's Description, whereas the list row shows its Outline.
            get { return _master.Description; }
        }

        public RewardPlan[] Rewards
        {
            get { return _master.Rewards; }
        }

        public IList IndexedContents
        {
            get;
            private set;
        }

        public VipRankRewardContentModel.ContentType Type
        {
            get { return _type; }
        }
    }
}
