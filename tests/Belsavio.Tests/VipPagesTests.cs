using System.Linq;
using System.Threading.Tasks;
using Belsavio.Pages.Vip;
using Xunit;

namespace Belsavio.Tests
{
    [Collection("GameModel")]
    public class VipPagesTests
    {
        // Ranks above the player's are locked; a rank picked in the list opens its detail, which
        // steps to the neighbouring ranks while there are some.
        [Fact]
        public Task PicksARankAndStepsThroughItsNeighbours() => GameModelTests.Run(game =>
        {
            var group = new VipGroupModel(game);
            var current = game.Repository.VipRepository.CurrentVipRankMaster.Rank;
            var rows = group.GetVipRankList().RankListContents.Cast<VipRankListContentModel>().ToArray();
            Assert.All(rows, x => Assert.Equal(x.Rank > current, x.IsLocked));

            group.GetVipRankList().SelectItem(rows.Last());
            var detail = group.GetVipDetail();
            Assert.Equal(rows.Last().Rank, detail.Rank);
            Assert.False(detail.HasNextData);
            Assert.True(detail.HasPreviousData);
            detail.MovePrevious();
            Assert.Equal(rows[rows.Length - 2].Rank, group.SelectedDetailRank);
            Assert.True(detail.HasNextData);
            return Task.CompletedTask;
        });
    }
}
