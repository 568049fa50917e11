/*
 * Shared state for the VIP page group. Each Get method builds a new page model around this same
 * instance. The properties read the VIP model, repository and point counter from the game model on
 * every access, so they always reflect what the game model holds at that moment.
 */
using Belsavio.DataModels;
using Belsavio.Models;
using WelneLio.Inventories;

namespace Belsavio.Pages.Vip
{
    public class VipGroupModel
    {
        public VipGroupModel(GameModel game)
        {
            _game = game;
        }

        public VipPageModel GetVip()
        {
            return new VipPageModel(this);
        }

        public VipDetailPageModel GetVipDetail()
        {
            return new VipDetailPageModel(this);
        }

        public VipRankListPageModel GetVipRankList()
        {
            return new VipRankListPageModel(this);
        }

        public VipRankRewardPageModel GetVipRankReward()
        {
            return new VipRankRewardPageModel(this);
        }

        public VipModel Model => _game.VipModel;

        public VipRepository Repository => _game.Repository.VipRepository;

        public INotifyItemChangedItem<long> VipPoint => _game.Repository.VipPoint;

        /// <summary>
        /// Page models receive this instance, so a rank set here is visible to any page model
        /// created afterwards.
        /// </summary>
        public int SelectedDetailRank { get; set; }

        private GameModel _game;
    }
}
