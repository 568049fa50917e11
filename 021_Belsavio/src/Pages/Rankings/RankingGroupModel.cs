/*
 * Shared state for the ranking pages: the chosen target, period, ranking id and top-N count, plus
 * pass-through calls to GameModel's ranking and field services. GetRankingOutlinesAsync records
 * the target and period it is asked for. SelectedRankingId has a public setter so the navigator
 * can store the chosen ranking before the detail page opens.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Belsavio.Models;
using Belsavio.DataModels;

namespace Belsavio.Pages.Rankings
{
    public class RankingGroupModel
    {
        GameModel _game;

        public RankingGroupModel(
            GameModel game,
            RankingTarget rankingType = RankingTarget.User,
            PeriodType periodType = PeriodType.Weekly)
        {
            _game = game;
            SelectedRankingTarget = rankingType;
            SelectedPeriodType = periodType;
            // DetailViewQuantity is fixed at construction. AllianceMember rankings get 100 for the
            // alliance leader and 30 for others, and any other target gets 100. A later target
            // change through GetRankingOutlinesAsync does not recompute it.
            if(rankingType == RankingTarget.AllianceMember)
            {
                DetailViewQuantity = Player.IsAllianceLeader ? 100 : 30;
            }
            else
            {
                DetailViewQuantity = 100;
            }
        }

        public RankingTarget SelectedRankingTarget { get; private set; }
        public PeriodType SelectedPeriodType { get; private set; }

        public int SelectedRankingId { get; set; }

        public int DetailViewQuantity { get; private set; }

        /// <summary>
        /// Reads the repository's current user on every access.
        /// </summary>
        public User Player { 
            get { return _game.Repository.User.Item; }
        }

        public RankingDetailViewModel CreateRankingDetailViewModel()
        {
            return new RankingDetailViewModel(this);
        }

        public Task<IEnumerable<RankingOutline>> GetRankingOutlinesAsync(
            RankingTarget rankingType,
            PeriodType periodType)
        {
            // The choice is recorded before the request, so it stays recorded even if the request
            // fails.
            SelectedRankingTarget = rankingType;
            SelectedPeriodType = periodType;
            return _game.Ranking.GetRankingOutlinesAsync(rankingType, periodType);
        }

        public Task<GetFieldBossAttackRankingsResponse> GetFieldBossAttackRankingsAsync(
            int worldId,
            int bossId,
            RankingTarget type)
        {
            return _game.Field.GetFieldBossAttackRankingsAsync(worldId, bossId, type);
        }

        public Task<RankingDetail> GetRankingDetail(int id)
        {
            return _game.Ranking.GetRankingDetail(id);
        }
    }
}
