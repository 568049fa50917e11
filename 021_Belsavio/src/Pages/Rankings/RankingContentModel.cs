/*
 * Carries one ranking entry and whether its self badge may show. Both values are fixed at
 * construction because the setters are private.
 */
using Belsavio.DataModels;

namespace Belsavio.Pages.Rankings
{
    public class RankingContentModel
    {
        public RankingContentModel(IRanking ranking, bool badgeVisible)
        {
            Ranking = ranking;
            BadgeVisible = badgeVisible;
        }

        public IRanking Ranking { get; private set; }

        public bool BadgeVisible { get; private set; }
    }
}
