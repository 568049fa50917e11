using Belsavio.DataModels;
using static I2.Loc.ScriptLocalization;

namespace Belsavio.Views.Ranking
{
    /// <summary>
    /// The kinds of ranking a ranking dialog can show, and their titles.
    /// </summary>
    public static class RankingDialogTypeUtility
    {
        public const string AdjustWarTrace = nameof(AdjustWarTrace);

        public const string DefeatNpcEmpire = nameof(DefeatNpcEmpire);

        /// <summary>
        /// Both display types are weekly: "Ranking" with the weekly label.
        /// </summary>
        public static string GetTitle(this IRanking ranking, RankingDisplayType type)
        {
            return TermDefinition_Common.Ranking + TermDefinition_RankingView.WeeklyWithBrackets;
        }
    }
}
