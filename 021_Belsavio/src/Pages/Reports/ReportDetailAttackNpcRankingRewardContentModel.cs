/*
 * Turns an attack NPC ranking reward report into display values. The rewards array is passed
 * through as is, and each ranking is wrapped in a RankingContentModel.
 */
using System.Linq;
using Belsavio.DataModels;
using Belsavio.Views.Ranking;

namespace Belsavio.Pages.Reports
{
    public class ReportDetailAttackNpcRankingRewardContentModel : IReportDetailContentModel
    {                
        public ReportDetailAttackNpcRankingRewardContentModel (ReportAttackNpcRankingReward model)
        {
            this.Body = model.Body;
            this.RewardContents = model.Items;

            // The as cast yields null when MyRanking is not an IRanking. The own row is never
            // flagged as self, while rows in the list take their flag from IsSelf.
            this.MyRank = new RankingContentModel(model.MyRanking as IRanking, false);
            this.Rankings = model.Rankings
                .Cast<IRanking>()
                .Select(r => new RankingContentModel(r, r.IsSelf))
                .ToArray();
        }

        public string Body { get; private set; }
        public RewardPlan[] RewardContents { get; private set; }
        public RankingContentModel MyRank { get; private set; }
        public RankingContentModel[] Rankings { get; private set; }
    }
}
